using System.Linq;
using Fennovel.BP.SmartBattery;
using Fennovel.BP.SmartBattery.MetaData;
using LibUsbDotNet.StandIn;
using Xunit;

namespace SmartBattery.Tests
{
    public class MetaDataTests
    {
        public MetaDataTests() => TestStart.Start();

        static SBSDataListItem Item(string name) => Data.GetInstance(0).EnumSBSList().First(x => x.Name == name);

        [Fact]
        public void SH366003Model_IsMadeAtTheStart()
        {
            Assert.Equal(DEVICE_ID.SH366003, Data.GetDeviceID(0));
            Assert.NotEmpty(Data.GetInstance(0).EnumSBSList());
            Assert.Empty(Data.GetInstance(0).EnumFlashList());
        }

        [Fact]
        public void SBSItem_ReadsAndDecodesTheGaugeValue()
        {
            TestStart.Gauge.SetWord(SH366003Gauge.CmdTemperature, 2981);
            var temperature = Item("Temperature");
            Assert.True(temperature.GetListFromUSBCOM());
            Assert.Equal("25.0", temperature.Value);
        }

        [Fact]
        public void ControlBlockItems_DecodeTheWholeAnswer()
        {
            TestStart.Gauge.SetWord(SH366003Gauge.CmdVoltage, 3650);
            TestStart.Gauge.SetWord(SH366003Gauge.CmdTemperature, 2981);
            var battery = Item("BatteryVoltage");
            var ts1 = Item("TS1Temperature");
            using (TestStart.PauseScan())
            {
                Assert.True(battery.GetListFromUSBCOM());
                Assert.True(ts1.GetListFromUSBCOM());
            }
            Assert.Equal("3650", battery.Value);
            Assert.Equal("25.0", ts1.Value);
        }

        static FlashDataListItem FlashItem()
            => FlashDataListItem.Create("Design Voltage", "mV", FlashDataStruct.Create(Flash_TYPE.UInt16, 0x4016 + 2, "D", 2000, 4500, ENDIAN.Big, ACCESS.Write));

        [Fact]
        public void FlashValue_WrittenWithFlashDataListItem_ReachesTheGaugeAndReadsBack()
        {
            var item = FlashItem();
            item.Value = "3800";
            Assert.Equal(FlashUpdateStatus.Normal, item.GetUpdateStatus());
            Assert.Equal(new byte[] { 0x0E, 0xD8 }, TestStart.Gauge.GetFlash(0x16, 2, 2));

            var other = FlashItem();
            Assert.True(other.ReadFlashValueFromChip());
            Assert.Equal("3800", other.Value);

            using (TestStart.PauseScan())
            try
            {
                BSToolsAdapter.Attached = false;
                item.Value = "3900";
                Assert.Equal(FlashUpdateStatus.ValueChangeFail, item.GetUpdateStatus());
            }
            finally
            {
                BSToolsAdapter.Attached = true;
            }
        }

        [Fact]
        public void FlashValue_OutOfRange_IsRefused()
        {
            var item = FlashItem();
            item.Value = "3700";
            item.Value = "5000";
            Assert.Equal(FlashUpdateStatus.OutRange, item.GetUpdateStatus());
            Assert.Equal(new byte[] { 0x0E, 0x74 }, TestStart.Gauge.GetFlash(0x16, 2, 2));
        }
    
        [Fact]
        public void FlashValue_PackGainAndDeadband_AreWritten()
        {
            foreach (var type in new[] { Flash_TYPE.PackGain002, Flash_TYPE.PackGain003 })
            {
                var gain = FlashDataListItem.Create("Pack Gain", "-", FlashDataStruct.Create(type, 0x4029, "0.000", 0, 32767, ENDIAN.Big, ACCESS.Write));
                gain.Value = "1.5";
                Assert.Equal(FlashUpdateStatus.Normal, gain.GetUpdateStatus());
                Assert.Equal("1.500", gain.Value);
                gain.Value = "17.3";
                Assert.Equal(FlashUpdateStatus.OutRange, gain.GetUpdateStatus());
                Assert.Equal(new byte[] { 0x16, 0x44 }, TestStart.Gauge.GetFlash(0x29, 0, 2));
            }

            TestStart.Gauge.SetFlash(0x29, 3, new byte[] { 0xAB });
            var deadband = FlashDataListItem.Create("CC Deadband", "mA", FlashDataStruct.Create(Flash_TYPE.CCDandband003, 0x4029 + 2, "D", 0, 3, ENDIAN.Big, ACCESS.Write));
            deadband.Value = "5";
            Assert.Equal(FlashUpdateStatus.Normal, deadband.GetUpdateStatus());
            Assert.Equal(new byte[] { 0x01, 0xAB }, TestStart.Gauge.GetFlash(0x29, 2, 2));
            deadband.Value = "2";
            Assert.Equal(new byte[] { 0x02 }, TestStart.Gauge.GetFlash(0x29, 2, 1));
            deadband.Value = "abc";
            Assert.Equal(FlashUpdateStatus.OutRange, deadband.GetUpdateStatus());
            Assert.Equal(new byte[] { 0x02 }, TestStart.Gauge.GetFlash(0x29, 2, 1));
        }
    }
}
