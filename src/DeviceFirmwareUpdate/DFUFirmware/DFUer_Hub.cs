/*
 * Carries out firmware updates over bulk USB, using one USBCMD_DFU command object per operation,
 * each created when the instance is built, and reports 64 as its program length. IsUSBConnectionOK
 * must succeed first, because it initialises USB through the ReadFWVer command. Erase and Program
 * throw on transport failure after setting errorCode. Program first scrambles the data word by
 * word, then writes it. It then reads the same bytes back and compares them.
 */
using Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM;
using Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.DeviceFirmwareUpdate;
using Fennovel.BP.SmartBattery.Utility;
using System;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    class DFUer_Hub : IDFUer
    {
        public DFU_BSTools.ERRORCODE errorCode { get; private set; }
        public uint ProgramLen => 64;

        /// <summary>
        /// XOR mask applied after the 3-bit right rotation in __Seal.
        /// </summary>
        private const uint SealCode = 0x5A48414F;

        private readonly USBCMD_DFU ReadFWVer = USBCMD_DFU.Create(BulkDFUCMD.ReadFWVer);

        private readonly USBCMD_DFU ReadBootVer = USBCMD_DFU.Create(BulkDFUCMD.ReadBootVer);

        private readonly USBCMD_DFU FWErase = USBCMD_DFU.Create(BulkDFUCMD.FWErase);

        private readonly USBCMD_DFU FWProgram = USBCMD_DFU.Create(BulkDFUCMD.FWProgram);

        private readonly USBCMD_DFU FWRead = USBCMD_DFU.Create(BulkDFUCMD.FWRead);

        private readonly USBCMD_DFU DFUDone = USBCMD_DFU.Create(BulkDFUCMD.Done);


        /// <summary>
        /// Needs admin rights, then USB_Init, then a firmware-version query, in that order. It
        /// throws instead of returning false, so true is the only value it returns.
        /// </summary>
        public bool IsUSBConnectionOK()
        {
            if (!global::Fennovel.BP.SmartBattery.Program.IsAdministrator())
            {
                throw new Exception("Please Run this App in Admin Mode!");
            }

            if (!ReadFWVer.USB_Init())
            {
                errorCode = DFU_BSTools.ERRORCODE.USBConnectionErr;
                throw new Exception("USB Connection Wrong!");
            }

            if (!ReadFWVer.StartInvoke())
            {
                errorCode = DFU_BSTools.ERRORCODE.USBFWVerErr;
                throw new Exception("DFU Version Wrong!");
            }

            return true;
        }

        public bool EnterDFU() => true;

        /// <summary>
        /// The result of the Done command is ignored.
        /// </summary>
        public void ExitDFU() => DFUDone.StartInvoke();

        public bool Erase(uint address)
        {
            if (!FWErase.StartInvoke(address))
            {
                errorCode = DFU_BSTools.ERRORCODE.USBEraseErr;
                throw new Exception("Erase Sector Wrong!");
            }
            return true;
        }

        public bool Program(uint address, byte[] firmware)
        {
            var IsProgram_OK = false;

            // Seals the caller's array in place, so after this call the caller's buffer holds the
            // sealed bytes.
            SealArray(ref firmware);

            if (!FWProgram.StartInvoke(address, firmware))
            {
                IsProgram_OK = false;
                errorCode = DFU_BSTools.ERRORCODE.USBFWProgramErr;
                throw new Exception("FW Program Wrong!");
            }

            var length = firmware.Length;

            // Sized to the sealed buffer, so the readback covers exactly the programmed bytes.
            var testData = new byte[length];

            if (!FWRead.StartInvoke(address, ref testData))
            {
                IsProgram_OK = false;
                errorCode = DFU_BSTools.ERRORCODE.USBFWReadErr;
                throw new Exception("FW Read Wrong!");
            }

            IsProgram_OK = true;

            // Compares with the sealed bytes, so the device is expected to store and return data
            // in sealed form. The first mismatch sets USBFlashErr and returns false without
            // throwing.
            for (var i = 0; i < length; i++)
            {
                if (firmware[i] != testData[i])
                {
                    IsProgram_OK = false;
                    errorCode = DFU_BSTools.ERRORCODE.USBFlashErr;
                    break;
                }
            }

            return IsProgram_OK;
        }

        /// <summary>
        /// Rotates right by 3, then XORs with SealCode. For example, 0x00000008 becomes 0x00000001,
        /// then 0x5A48414E.
        /// </summary>
        private uint __Seal(uint input)
        {
            input = Numeric.RotShiftRight(input, 3);
            input ^= SealCode;

            return input;
        }

        /// <summary>
        /// Undoes __Seal by applying the XOR and then the opposite rotation, in reverse order.
        /// </summary>
        private uint __Unseal(uint input)
        {
            input ^= SealCode;
            input = Numeric.RotShiftLeft(input, 3);
            return input;
        }

        /// <summary>
        /// Treats the bytes as 32-bit words in machine byte order and seals only the Length/4 whole
        /// words. A 64-byte block gives 16 words. With 6 bytes, one word is sealed and the last 2
        /// bytes are left unchanged.
        /// </summary>
        private unsafe void SealArray(ref byte[] input)
        {
            fixed (byte* ptr = input)
            {
                for (var i = 0; i < input.Length / 4; i++)
                {
                    var tmp = *((uint*)ptr + i);
                    tmp = __Seal(tmp);
                    *((uint*)ptr + i) = tmp;
                }
            }
        }

        /// <summary>
        /// Reverses SealArray over the same whole words and leaves the trailing bytes as they are.
        /// </summary>
        private unsafe void UnsealArray(ref byte[] input)
        {
            fixed (byte* ptr = input)
            {
                for (var i = 0; i < input.Length / 4; i++)
                {
                    var tmp = *((uint*)ptr + i);
                    tmp = __Unseal(tmp);
                    *((uint*)ptr + i) = tmp;
                }
            }
        }
    }
}
