using System.Linq;
using Fennovel.BP.SmartBattery.GUI;
using Fennovel.BP.SmartBattery.MetaData;
using Xunit;

namespace SmartBattery.Tests
{
    public class RegisterPageTests
    {
        public RegisterPageTests() => TestStart.Start();

        [Fact]
        public void Scan_UpdatesAnItem_AndStopsWhileCanSBSScanIsFalse()
        {
            var atRate = Data.GetInstance(0).EnumSBSList().First(x => x.Name == "AtRate");
            var page = Form_SBS.GetInstance(0);

            TestStart.Gauge.SetWord(0x02, 1234);
            Assert.True(TestStart.WaitFor(() => atRate.Value == "1234"));

            try
            {
                page.CanSBSScan = false;
                System.Threading.Thread.Sleep(1500);
                TestStart.Gauge.SetWord(0x02, 4321);
                Assert.False(TestStart.WaitFor(() => atRate.Value == "4321", 3));
            }
            finally
            {
                page.CanSBSScan = true;
            }
            Assert.True(TestStart.WaitFor(() => atRate.Value == "4321"));
        }
    }
}
