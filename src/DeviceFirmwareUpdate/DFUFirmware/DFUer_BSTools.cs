/*
 * Carries out firmware-update steps by delegating to an MTools_Mass driver built with argument 0,
 * and reports 256 as its program length. EnterDFU does nothing and returns true. Erase and Program
 * cast addresses to int and return false when the driver is null.
 */
using Fennovel.BP.SmartBattery.USBCOM.Driver.MTools_BSTools;
using System;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    internal class DFUer_BSTools : IDFUer
    {
        private USBCOM.Driver.MTools_BSTools.MTools_Mass driver = new USBCOM.Driver.MTools_BSTools.MTools_Mass(0);

        public DFU_BSTools.ERRORCODE errorCode { get; private set; }

        public uint ProgramLen => 256;

        public bool IsUSBConnectionOK()
        {
            if (driver == null)
            {
                throw new Exception("Please Use connect Smart Tools 3.0 to PC!");
            }

            return driver.OpenDevice();
        }

        public bool EnterDFU() => true;

        public void ExitDFU() => driver?.ExitDFU();

        public bool Erase(uint address) => driver?.Erase((int)address) ?? false;

        /// <summary>
        /// The whole array length is passed, so the caller decides how many bytes go in each call.
        /// </summary>
        public bool Program(uint address, byte[] firmware) => driver?.Program((int)address, firmware.Length, ref firmware) ?? false;
    }
}
