using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.GUI;
using Fennovel.BP.SmartBattery.MetaData;
using LibUsbDotNet.StandIn;
using Xunit;

namespace SmartBattery.Tests
{
    public class RegisterPageTests
    {
        readonly Form_SBS page;

        public RegisterPageTests()
        {
            TestStart.Start();
            page = Form_SBS.GetInstance(0);
        }

        static SBSDataListItem Item(string name) => Data.GetInstance(0).EnumSBSList().First(x => x.Name == name);

        T Control<T>(string name) => (T)typeof(Form_SBS).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);

        void Call(string handler) => typeof(Form_SBS).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, System.EventArgs.Empty });

        /// <summary>Types the text into the item's Value cell, through the page's edit check and the grid's binding; false when the cell can't be edited.</summary>
        bool TypeValue(string name, string text)
        {
            var grid = Control<DataGridView>("dataGridView_SBS");
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => r.DataBoundItem == Item(name));
            var beginEdit = new DataGridViewCellCancelEventArgs(Control<DataGridViewColumn>("column_Value").Index, row.Index);
            typeof(Form_SBS).GetMethod("dataGridView_SBS_CellBeginEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { grid, beginEdit });
            if (beginEdit.Cancel)
                return false;
            row.Cells[beginEdit.ColumnIndex].Value = text;
            return true;
        }

        [Fact]
        public void Scan_UpdatesAnItem_AndStopsWhileCanSBSScanIsFalse()
        {
            var atRate = Item("AtRate");

            TestStart.Gauge.SetWord(SH366003Gauge.CmdAtRate, 1234);
            Assert.True(TestStart.WaitFor(() => atRate.Value == "1234"));

            try
            {
                page.CanSBSScan = false;
                System.Threading.Thread.Sleep(1500);
                TestStart.Gauge.SetWord(SH366003Gauge.CmdAtRate, 4321);
                Assert.False(TestStart.WaitFor(() => atRate.Value == "4321", 3));
            }
            finally
            {
                page.CanSBSScan = true;
            }
            Assert.True(TestStart.WaitFor(() => atRate.Value == "4321"));
        }

        [Fact]
        public void ValueTyped_IsWrittenOnlyToAWritableItem()
        {
            TestStart.Gauge.SetWord(SH366003Gauge.CmdAtRate, 0);
            Assert.True(TypeValue("AtRate", "-200"));
            Assert.True(TestStart.WaitFor(() => TestStart.Gauge.GetWord(SH366003Gauge.CmdAtRate) == 0xFF38));
            Assert.True(TestStart.WaitFor(() => Item("AtRate").Value == "-200"));

            TypeValue("AtRate", "abc");
            System.Threading.Thread.Sleep(500);
            Assert.Equal(0xFF38, TestStart.Gauge.GetWord(SH366003Gauge.CmdAtRate));

            Assert.False(TypeValue("Voltage", "1"));
        }

        [Fact]
        public void ScanColumnAndButtons_ChooseWhatIsScanned()
        {
            var voltage = Item("Voltage");
            var atRate = Item("AtRate");
            try
            {
                Call("button_ClrScan_Click");
                System.Threading.Thread.Sleep(1500);
                TestStart.Gauge.SetWord(SH366003Gauge.CmdVoltage, 3111);
                Assert.False(TestStart.WaitFor(() => voltage.Value == "3111", 3));

                Call("button_ScanAll_Click");
                Assert.True(TestStart.WaitFor(() => voltage.Value == "3111"));

                voltage.IsScanEnabled = false;
                System.Threading.Thread.Sleep(1500);
                TestStart.Gauge.SetWord(SH366003Gauge.CmdVoltage, 3222);
                TestStart.Gauge.SetWord(SH366003Gauge.CmdAtRate, 7);
                Assert.True(TestStart.WaitFor(() => atRate.Value == "7"));
                Assert.Equal("3111", voltage.Value);
            }
            finally
            {
                Call("button_ScanAll_Click");
            }
        }
    }
}
