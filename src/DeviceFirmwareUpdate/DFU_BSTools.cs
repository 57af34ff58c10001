/*
 * Flashes a firmware image over a USB channel whose driver is a Mass_Base, erasing and programming
 * the flash one sector at a time. StartDFU validates the address and length, links the driver,
 * enters DFU mode, then runs nested loops: each sector is erased and then written in chunks of up
 * to ProgramLen bytes. Progress and status text go out through the optional ProBar1 and SetLabel1
 * callbacks. The result of the last run is kept in the static errorCode, which is shared by every
 * instance. A static enable flag fans its changes out to the registered GUI callbacks.
 */
using System;
using System.Collections.Generic;
using Fennovel.BP.SmartBattery.USBCOM.Driver.MassCOM;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate
{
    class DFU_BSTools
    {
        /// <summary>
        /// Set once by either constructor; every DFU step in StartDFU goes through it.
        /// </summary>
        private Mass_Base driver = null;
        public enum ERRORCODE
        {
            NULL,OK, ResetErr, FileAccessErr, FileHexErr,
            USBFWVerErr, USBAddrErr, USBEraseErr,
            USBFWProgramErr, USBFWReadErr, USBFlashErr,USBResetErr,
            USBConnectionErr
        }
        /// <summary>
        /// Looks up the driver for the channel and throws if it is not a Mass_Base.
        /// </summary>
        public DFU_BSTools(int channelIndex)
        {
            driver = USB.GetDriver(channelIndex) as Mass_Base;
            if (driver == null)
            {
                throw new NotImplementedException($"USB {channelIndex} is not BSTools!");
            }
        }
        /// <summary>
        /// Wraps an existing driver, with the same Mass_Base requirement as the channel
        /// constructor.
        /// </summary>
        public DFU_BSTools(USBDriver driver)
        {
            this.driver = driver as Mass_Base;
            if (this.driver == null)
            {
                throw new NotImplementedException($"USB {driver.GetChannelIndex()} is not BSTools!");
            }
        }
        /// <summary>
        /// Addresses are absolute flash addresses. MinStartAddr equals FirmwareStartAddr +
        /// APPOffset (0x8000000 + 0x8000 = 0x8008000). The firmware array is indexed from
        /// FirmwareStartAddr, not from the start address.
        /// </summary>
        public const int FirmwareStartAddr = 0x8000000;
        public const int APPOffset = 0x8000;
        public const int ChipSize = 128 * 1024;
        public const int MinStartAddr = 0x8008000;
        public const int MaxEndAddr = 0x8028000;
        public const int SectorLen = 1024;
        public const int ProgramLen = 512;
        public const int BagLen = 64;

        /// <summary>
        /// Static and shared by every instance. It is created on first registration, and the same
        /// delegate is never added twice.
        /// </summary>
        private static List<Action<bool>> GUIEnabledList = null;
        public static void Add_GUIEnabledList(Action<bool> action)
        {
            if (GUIEnabledList == null)
            {
                GUIEnabledList = new List<Action<bool>>();
            }
            if (!GUIEnabledList.Contains(action))
            {
                GUIEnabledList.Add(action);
            }
        }
        private static Enabler enabler = new Enabler(true);
        public static bool IsEnabled {
            get { return enabler.IsEnabled; }
            // Callbacks run only when IsEnabledChanged reports a change, so setting the same value
            // twice notifies once.
            set
            {
                if (!enabler.IsEnabledChanged(value)) { return; }
                GUIEnabledList?.ForEach((action) => { action(value); });
            }
        }
        public Utility.ProgressBarDelegate<long> ProBar1;
        public Action<string> SetLabel1;

        void SetProgress(long index, long max)
        {
            if (ProBar1 != null)
            {
                ProBar1(index, max);
            }
        }
        void SetLabelStatus(string str)
        {
            if (SetLabel1 != null)
            {
                SetLabel1(str);
            }
        }
        void SetStatus(long index, long max, string str)
        {
            SetProgress(index, max);
            SetLabelStatus(str);
        }

        /// <summary>
        /// Static, so concurrent runs on different channels overwrite each other's result. It is
        /// reset to NULL at the start of each StartDFU call.
        /// </summary>
        private static ERRORCODE errorCode = ERRORCODE.NULL;
        public static ERRORCODE ErrorCode { get { return errorCode; } }
        public static string GetErrorCode()
        {
            return GetErrorCode(errorCode);
        }
        /// <summary>
        /// Returns the enum member's name for each defined code. Any value outside the enum throws
        /// ArgumentException.
        /// </summary>
        public static string GetErrorCode(ERRORCODE errcode)
        {
            switch (errcode)
            {
                case ERRORCODE.OK:
                    return ERRORCODE.OK.ToString();
                case ERRORCODE.NULL:
                    return ERRORCODE.NULL.ToString();
                case ERRORCODE.FileAccessErr:
                    return ERRORCODE.FileAccessErr.ToString();
                case ERRORCODE.FileHexErr:
                    return ERRORCODE.FileHexErr.ToString();
                case ERRORCODE.ResetErr:
                    return ERRORCODE.ResetErr.ToString();
                case ERRORCODE.USBAddrErr:
                    return ERRORCODE.USBAddrErr.ToString();
                case ERRORCODE.USBEraseErr:
                    return ERRORCODE.USBEraseErr.ToString();
                case ERRORCODE.USBFlashErr:
                    return ERRORCODE.USBFlashErr.ToString();
                case ERRORCODE.USBFWProgramErr:
                    return ERRORCODE.USBFWProgramErr.ToString();
                case ERRORCODE.USBFWReadErr:
                    return ERRORCODE.USBFWReadErr.ToString();
                case ERRORCODE.USBFWVerErr:
                    return ERRORCODE.USBFWVerErr.ToString();
                case ERRORCODE.USBResetErr:
                    return ERRORCODE.USBResetErr.ToString();
                case ERRORCODE.USBConnectionErr:
                    return ERRORCODE.USBConnectionErr.ToString();
                default:
                    throw new ArgumentException($"ErrorCode ain't supported!");
            }
        }
        /// <summary>
        /// Returns true only after every chunk is programmed. Any failure sets errorCode, is logged
        /// to the console, and returns false. ExitDFU runs both before the attempt and in finally,
        /// so the device is never left in DFU mode by this method.
        /// </summary>
        public bool StartDFU(ref byte[] firmware, int startAddr, int length)
        {
            bool flag = false;
            driver?.ExitDFU();
            try
            {
                errorCode = ERRORCODE.NULL;
                // Only the start address is range-checked, and the length must fit inside the
                // array.
                if (firmware.Length < length || startAddr < MinStartAddr || startAddr > MaxEndAddr)
                {
                    errorCode = ERRORCODE.USBAddrErr;
                    throw new Exception($"Input Address Overflow!");
                }
                if (startAddr % SectorLen != 0)
                {
                    errorCode = ERRORCODE.USBAddrErr;
                    throw new Exception($"Input Address Must align 1024!");
                }
                // Example: length 4096 passes, while 100 fails because 100 % 64 = 36.
                if (length < BagLen || length % BagLen != 0)
                {
                    errorCode = ERRORCODE.USBAddrErr;
                    throw new Exception($"Length Must align 64!");
                }

                flag = driver.LinkDrive();
                if (!flag)
                {
                    errorCode = ERRORCODE.USBConnectionErr;
                    throw new Exception("USB Connection Wrong!");
                }
                
                SetLabelStatus($"Driver Updating...");
                flag = driver.EnterDFU();
                if (!flag)
                {
                    errorCode = ERRORCODE.USBConnectionErr;
                    throw new Exception("Enter DFU Wrong!");
                }

                // The loop has no increment of its own; addr advances inside the inner chunk loop
                // by the bytes actually programmed.
                for (int addr = startAddr; addr < startAddr + length; )
                {
                    // Each sector is erased once before any of its chunks are written. A failed
                    // erase is retried one time before the run aborts.
                    flag = driver.Erase(addr);
                    if (!flag)
                    {
                        flag = driver.Erase(addr);  //重試一次
                    }
                    if (!flag)
                    {
                        errorCode = ERRORCODE.USBEraseErr;
                        throw new Exception($"Address 0x{addr:X} erase error!");
                    }
                    
                    // b_Len starts at ProgramLen so the inner loop's break check passes on a new
                    // sector's first chunk.
                    int b_Len = ProgramLen;
                    for (int sectorLen = 0; sectorLen < DeviceFirmwareUpdate.DFU_BSTools.SectorLen; )
                    {
                        if (b_Len <= 0) { break; }
                        int ProgressBarValue = addr - MinStartAddr;
                        SetProgress(ProgressBarValue, length);

                        // Example: addr 0x8008000 gives FWOff 0x8000. If 100 bytes remain from
                        // there, b_Len becomes 100 and is rounded up to 128, the next multiple of
                        // BagLen.
                        int FWOff = addr - FirmwareStartAddr;
                        b_Len = Math.Min(firmware.Length - FWOff, ProgramLen);
                        if (b_Len % BagLen != 0) { b_Len = (b_Len / BagLen + 1) * BagLen; }

                        flag = driver.Program(addr, b_Len, ref firmware, FWOff);
                        if (!flag)
                        {
                            errorCode = ERRORCODE.USBFWProgramErr;
                            throw new Exception($"Address 0x{addr:X} program error!");
                        }
                        // Waits 50 ms after each chunk before sending the next one.
                        System.Threading.Thread.Sleep(50);
                        // A 1024-byte sector takes two full 512-byte chunks; a short final chunk
                        // also advances addr, and a zero-length chunk makes the next pass break.
                        sectorLen += b_Len;
                        addr += b_Len;
                    }
                }
                // Forces the progress display to 100% once every sector is written.
                SetProgress(length, length);
                flag = true;
                return flag;
            }
            catch (Exception ex)
            {
                ex.Message.Replace("An error occurred: ", "");
                Console.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                driver?.ExitDFU();
            }
        }
    }

}
