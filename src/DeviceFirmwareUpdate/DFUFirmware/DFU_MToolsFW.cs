/*
 * Holds one firmware image together with the start and end addresses it spans. The constructor
 * sets all three values once, and afterwards they are only read.
 */
namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    internal class DFU_MToolsFW
    {
        public readonly uint EndAddr;
        public readonly byte[] Firmware;
        public readonly uint StartAddr;

        public DFU_MToolsFW(uint StartAddr, uint EndAddr, ref byte[] Firmware)
        {
            this.StartAddr = StartAddr;
            this.EndAddr = EndAddr;
            this.Firmware = Firmware;
        }
    }
}
