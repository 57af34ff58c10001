namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    using Fennovel.BP.SmartBattery.DeviceFirmwareUpdate;
    using Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.SH366003;
    using Fennovel.BP.SmartBattery.USBCOM.Driver;

    internal class MTools_DFU_AFIRewrite
    {
        public const uint StartAddr = 0x8008000;
        public const uint EndAddr = 0x8027000;
        public static readonly byte[] Firmware;

        public MTools_DFU_AFIRewrite()
        {
        }
    }
}
