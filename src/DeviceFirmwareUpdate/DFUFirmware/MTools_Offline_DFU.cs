/*
 * Declares two unsigned 32-bit address constants for this partial class.
 */
namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    partial class MTools_Offline_DFU
    {
         public const uint StartAddr= 0x08008000;
        /// <summary>
        /// EndAddr exceeds StartAddr by 0x2EB8, which is 11960.
        /// </summary>
        public const uint EndAddr = 0x0800AEB8;
    }
}
