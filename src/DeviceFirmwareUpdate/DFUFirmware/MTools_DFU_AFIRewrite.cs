/*
 * Exposes a fixed flash range, 0x8008000 to 0x8027000, as constants, together with a static
 * firmware byte array; none of them needs an instance.
 */
namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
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
