/*
 * Constants giving this firmware image's version number and its start and end addresses.
 */
namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    internal partial class SmartTools3_Version
    {
        public const double FirmVersion = 1.4f;

        /// <summary>
        /// End minus start is 0x6964, or 26980 bytes.
        /// </summary>
        public const uint StartAddr = 0x08008000;
        public const uint EndAddr = 0x0800E964;
    }
}
