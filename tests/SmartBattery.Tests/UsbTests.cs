using System.Linq;
using Fennovel.BP.SmartBattery;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM;
using Fennovel.BP.SmartBattery.USBCOM.Driver.HIDCOM;
using Fennovel.BP.SmartBattery.USBCOM.Driver.MassCOM;
using LibUsbDotNet.StandIn;
using Xunit;

namespace SmartBattery.Tests
{
    public class UsbTests
    {
        public UsbTests() => TestStart.Start();

        [Fact]
        public void Start_ConnectsChannel0ThroughTheBSToolsAdapter()
        {
            Assert.IsType<MassDriver_TWI_SH366002>(USBDriver.GetDriver(0));
            Assert.True(USBDriver.GetDriver(0).LinkDrive());
            Assert.Equal(Configure.Text.StatusBar.USB_Connected, USB.GetStatus(0));
        }

        [Fact]
        public void Word_WrittenThroughMassDriver_ReadsBack()
        {
            var usb = USB.Create(USBR_002.ReadSM, USBW_002.WriteSM);
            Assert.True(usb.Write(0, SH366003Gauge.CmdAtRate, new byte[] { 0xFC, 0x18 }));
            Assert.Equal(0xFC18, TestStart.Gauge.GetWord(SH366003Gauge.CmdAtRate));

            byte[] buf = new byte[2];
            Assert.True(usb.Read(0, SH366003Gauge.CmdAtRate, ref buf));
            Assert.Equal(new byte[] { 0xFC, 0x18 }, buf);
        }

        [Fact]
        public void FlashClass_WrittenWithWriteFlashClass_ReadsBack()
        {
            var usb = USB.Create(USBR_003.ReadFlashClass, USBW_003.WriteFlashClass);
            byte[] written = Enumerable.Range(1, 40).Select(i => (byte)(i * 3)).ToArray();
            Assert.True(usb.Write(0, 0x4016, 40, 0, written));
            Assert.Equal(written, TestStart.Gauge.GetFlash(0x16, 0, 40));

            byte[] read = new byte[40];
            Assert.True(usb.Read(0, 0x4016, 40, 0, ref read));
            Assert.Equal(written, read);
        }

        [Fact]
        public void Unplugged_DriversReportTheErrorAndNothingThrows()
        {
            var usb = USB.Create(USBR_002.ReadSM, USBW_002.WriteSM);
            byte[] buf = new byte[2];
            using (TestStart.PauseScan())
            try
            {
                BSToolsAdapter.Attached = false;
                Assert.False(usb.Read(0, SH366003Gauge.CmdVoltage, ref buf));
                Assert.Equal(Configure.Text.StatusBar.USB_Disconnected, USB.GetStatus(0));
                Assert.False(usb.Read(0, SH366003Gauge.CmdVoltage, ref buf));
                Assert.Equal(Configure.Text.StatusBar.USB_Connected_TargetERROR, USB.GetStatus(0));
                Assert.False(Communicator.ReadWord(0, SH366003Gauge.CmdVoltage, out ushort _));
            }
            finally
            {
                BSToolsAdapter.Attached = true;
            }
            Assert.True(usb.Read(0, SH366003Gauge.CmdVoltage, ref buf));
            Assert.Equal(Configure.Text.StatusBar.USB_Connected, USB.GetStatus(0));
        }

        [Fact]
        public void SetDriver_CreatesHidAndHubDrivers_WhichFailWithoutAnAdapter()
        {
            var usb = USB.Create(USBR_002.ReadSM);
            byte[] buf = new byte[2];
            try
            {
                Assert.True(USBDriver.SetDriver(3, MODBUS.TWI, HUBType.SmartTools));
                Assert.IsType<HIDDriver_TWI_SH366002>(USBDriver.GetDriver(3));
                Assert.False(usb.Read(3, SH366003Gauge.CmdVoltage, ref buf));

                Assert.True(USBDriver.SetDriver(3, MODBUS.SWI, HUBType.SmartTools));
                Assert.IsType<HIDDriver_HDQ_SH366002>(USBDriver.GetDriver(3));
                Assert.False(USBDriver.GetDriver(3).WriteSingleByte(SH366003Gauge.CmdVoltage, 1));

                Assert.True(USBDriver.SetDriver(3, MODBUS.TWI, HUBType.MassTools, 2));
                Assert.IsType<BulkDriver_TWI_SH366002>(USBDriver.GetDriver(3));
                Assert.False(usb.Read(3, SH366003Gauge.CmdVoltage, ref buf));
            }
            finally
            {
                USBDriver.SetDriver(3, MODBUS.TWI, HUBType.MassTools, 2);
            }
        }
    
        [Fact]
        public void SH366003Commands_WithoutADriver_ReturnFalse()
        {
            byte[] buf = new byte[2];
            Assert.Null(USBDriver.GetDriver(7));
            Assert.False(USB.Create(USBR_003.ReadControl).Read(7, SH366003Gauge.SubDeviceType, ref buf));
            Assert.False(USB.Create(USBR_003.NULL, USBW_003.WriteControl).Write(7, 0, new byte[] { 0x00, 0x81 }));
            Assert.False(USB.Create(CaliCMD.Board, DEVICE_ID.SH366003).Write(7, 0, new byte[2]));
            Assert.False(USB.Create(CaliCMD.Current, DEVICE_ID.SH366003).Write(7, 0, new byte[2]));
        }
    }
}
