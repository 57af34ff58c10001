/*
 * Updates the firmware of a Smart Tools adapter over HID. StartFirmwareUpdate links a driver,
 * reads the adapter's version and picks an image with GetFirmware. It then erases and programs the
 * image range sector by sector and finally checks the device state. Each failure stores an
 * exception in DFU_Exception and jumps to the exit, so the bool result matches whether
 * DFU_Exception is null. Progress for both passes goes to ProBar1 and Label1.
 */
using Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.USBCOM.Driver.HIDCOM;
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Linq;
using static Fennovel.BP.SmartBattery.Utility.ProgressBarDelegate<long>;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate
{
    class DFU_SmartTools
    {
        public System.Exception DFU_Exception { get; protected set; } = null;

        private string messageHeader = "Updating";
        private DFU_SmartToolsFW firmware = null;

        public ProgressBarDelegate<long> ProBar1;
        public Action<string> Label1;

        private const int maxAddress = 0x2BFF;    // OTP 11KB SPACE

        private void SetStatusNofify(long index, long length)
        {
            ProBar1?.Invoke(index, length);
            Label1?.Invoke($"{messageHeader} {index}/{length}");
        }

        /// <summary>
        /// Compares only bits 8 to 15 of the two versions: 0x0105 and 0x01A0 match, while 0x0105
        /// and 0x0205 do not.
        /// </summary>
        private bool IsHardwareCompatible(int FW_Version, int Tool_Version)
        {
            return (FW_Version & 0xff00) == (Tool_Version & 0xff00);
        }

        /// <summary>
        /// Versions 100 to 199 load the image spanning 0x0000 to 0x2D5E. Any other version leaves
        /// firmware null and returns false.
        /// </summary>
        private bool GetFirmware(int version)
        {
            if (version/100 == 1)
            {
                firmware = new DFU_SmartToolsFW(0x0000u, 0x2D5Eu, SmartTools_Version_01.Firmware, 150);
                return true;
            }
            else return false;
        }

        public bool StartFirmwareUpdate(int channelIndex)
        {
            DFU_Exception = null;

            firmware = null;

            HIDDriver_TWI_SH366002 driver = new HIDDriver_TWI_SH366002(channelIndex, false);
            if (!driver.LinkDrive())
            {
                DFU_Exception = new Exception("Cannot find any Smart Tools!");
            }
            else
            {
                int SectorLen = driver.DFU_SectorLen;
                double version;
                int FW_Version;
                uint endAddr;
                int postCount, maxCount;
                var result1 = driver.HidDFU_ReadVersion(out DateTime versionTime, out version);
                // The version is scaled to hundredths and truncated, so 1.05 becomes about 105,
                // and GetFirmware checks its hundreds digit.
                FW_Version = (int)(version * 100);

                if (!GetFirmware(FW_Version))
                {
                    DFU_Exception = new Exception("Smart Tools Hardware Incompatible!");
                    goto ExitLabel;
                    
                }

                // FirmVersion is shown divided by 100 with two decimals, so 150 appears as 1.50.
                messageHeader = $"Version {firmware.FirmVersion/100.0:.00}, Erasing";
                // The end is capped at 0x2BFF and rounded up to a whole sector, so every erase and
                // program call covers a full sector. For example, with a 0x200 sector, 0x2BFF
                // becomes 0x2C00 and maxCount is 0x2C00 from a start of 0.
                endAddr = Math.Min(maxAddress, firmware.EndAddr);
                if((endAddr%SectorLen)!=0)
                {
                    endAddr = (uint)((1+endAddr/SectorLen) * SectorLen);
                }

                postCount = 0;
                maxCount = (int)(endAddr - firmware.StartAddr);
                for (int Address = (int)firmware.StartAddr; Address < endAddr; Address += SectorLen)
                {
                    // Each sector gets one retry. A second failure stops the update before any
                    // programming starts.
                    if (false == driver.HidDFU_Erase(Address))
                    {
                        if (false == driver.HidDFU_Erase(Address))
                        {
                            DFU_Exception = new Exception($"Erase Address 0x{Address:X4} Error!");
                            goto ExitLabel;
                        }
                    }
                    postCount += SectorLen;
                    SetStatusNofify(postCount, maxCount);
                }
                messageHeader = $"Version {firmware.FirmVersion / 100.0:.00}, Programing";
                // The counter restarts so the progress bar runs from 0 to maxCount again for the
                // programming pass.
                postCount = 0;

                for (int Address = (int)firmware.StartAddr; Address < endAddr; Address += SectorLen)
                {
                    if (false == driver.HidDFU_Program(firmware.Firmware, Address, SectorLen))
                    {
                        if (false == driver.HidDFU_Program(firmware.Firmware, Address, SectorLen))
                        {
                            DFU_Exception = new Exception($"Program Address 0x{Address:X4} Error!");
                            goto ExitLabel;
                        }
                    }
                    postCount += SectorLen;
                    SetStatusNofify(postCount, maxCount);
                }
                // Even after every sector is programmed, a false device state still fails the
                // update.
                if(!driver.HidDFU_ReadState())
                    DFU_Exception = new Exception($"Finish DFU Error!");
            }
            ExitLabel:
            return DFU_Exception == null;
        }
    }
}
