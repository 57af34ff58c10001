/*
 * Holds a firmware image as a byte array together with the flash address range it occupies.
 */
using System;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    class SmartTools_APP
    {
        public const UInt32 StartAddr = 0x08008000;
        public const UInt32 EndAddr = 0x0800EA6C;
        public static readonly byte[] Firmware =
        {
        };
    }
}
