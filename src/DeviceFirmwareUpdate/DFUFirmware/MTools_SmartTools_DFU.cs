/*
 * Adds two fixed address bounds to the partial class.
 */
using System;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    partial class MTools_SmartTools_DFU
    {
        public const UInt32 StartAddr = 0x08000000;
        /// <summary>
        /// Sits 0x7CA8 (31912) above StartAddr.
        /// </summary>
        public const UInt32 EndAddr = 0x08007CA8;
    }
}
