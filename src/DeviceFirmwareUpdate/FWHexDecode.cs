/*
 * Parses Intel HEX text into one shared static 512 KiB image buffer and packages the result for
 * in-application programming. Decode_C51 and Decode_STM32 each clear the buffer and reset the
 * start and end bounds, then fill them from data records. GetFirmware hands out those bounds and
 * the buffer itself. HexFileUnzip runs Decode_C51 and copies the span between the bounds into a
 * new IAP_DataBase, while HexFileDecode skips parsing and wraps a raw binary file whole. Because
 * the buffer and bounds are static, a decode and the GetFirmware call that reads its result must
 * not interleave with another decode.
 */
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.IO;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate
{
    class FWHexDecode
    {
        private const bool GenerateFile = false;
        /// <summary>
        /// Image indexed by absolute address (C51) or by address minus 0x8000000 (STM32). Each
        /// decode clears it first, so bytes no record covers read as zero.
        /// </summary>
        private static byte[] firmwareBuffer = new byte[0x80000];
        /// <summary>
        /// Lowest data-record address seen. It is reset to 0xFFFFFFFF so the first data record
        /// always lowers it.
        /// </summary>
        private static uint _startAddr;
        /// <summary>
        /// One past the last byte written by any data record, an exclusive bound reset to 0 before
        /// each decode.
        /// </summary>
        private static uint _endAddr;
        private const int EncryptKey = 0x5A68616F;
        private const int lenCount = 8;
        public static uint StartAddr =>_startAddr;
        public static uint EndAddr => _endAddr;

        /// <summary>
        /// Returns the bounds and a reference to the shared buffer, not a copy, so a later decode
        /// changes what the caller holds.
        /// </summary>
        public static void GetFirmware(ref uint StartAddr, ref uint EndAddr, ref byte[] buffer)
        {
            StartAddr = FWHexDecode.StartAddr;
            EndAddr = FWHexDecode.EndAddr;
            buffer = firmwareBuffer;
        }

        public static void HexFileEncrypt(string filename)
        {
            // Decoding fills the static buffer and bounds. On a checksum mismatch it returns false
            // and nothing more is done.
            bool ok = Decode_C51(new FileStream(filename, FileMode.Open, FileAccess.Read));
            if (ok == false) return;

            // Cuts the name at the last ".hex", matched without regard to case, so "fw.HEX"
            // becomes "fw".
            if (filename.ToLower().LastIndexOf(".hex") != -1)
                filename = filename.Substring(0, filename.ToLower().LastIndexOf(".hex"));

            //Code
            byte[] writeBuf = new byte[1024];
            uint startCode = 0, endCode = 0;
            // writeBuf is replaced by the shared firmware buffer, so the 1024-byte array above is
            // never used.
            FWHexDecode.GetFirmware(ref startCode, ref endCode, ref writeBuf);

            // Span length from the exclusive end. For example, start 0x0000 and end 0x1200 give
            // 0x1200 bytes.
            uint codeLen = endCode - startCode;
            byte[] codeBuf = new byte[codeLen];
            Array.Copy(BitConverter.GetBytes(startCode), codeBuf, 4);
            Array.Copy(BitConverter.GetBytes(endCode), 0, codeBuf, 4, 4);
            // Copies codeLen bytes from buffer index 0 into codeBuf, which writes over the eight
            // bytes placed at its start above.
            Array.Copy(writeBuf, 0, codeBuf, 0, codeBuf.Length);
        }

        public static void HexFileUnzip(string filename, ref IAP_DataBase iap)
        {
            bool ok = Decode_C51(new FileStream(filename, FileMode.Open, FileAccess.Read));
            // A checksum mismatch leaves iap null, so callers must check it before use.
            if (ok == false)
            {
                iap = null;
                return;
            }

            byte[] writeBuf = new byte[1024];
            uint startCode = 0, endCode = 0;
            FWHexDecode.GetFirmware(ref startCode, ref endCode, ref writeBuf);

            int startAdr = (int)startCode;
            int endAdr = (int)endCode;
            // For example, start 0x0100 and end 0x0180 give len 0x80. BlockCopy then takes buffer
            // bytes 0x100 to 0x17F into Data[0..0x7F].
            int len = endAdr - startAdr;

            iap = new IAP_DataBase() { Address = startAdr, Length = len, Data = new byte[len] };
            Buffer.BlockCopy(writeBuf, startAdr, iap.Data, 0, len);
        }

        /// <summary>
        /// Treats the file as a raw binary image at Address 0, with Length equal to the file size
        /// and Data a copy of its bytes.
        /// </summary>
        public static void HexFileDecode(string filename, ref IAP_DataBase iap)
        {
            byte[] writeBuf = File.ReadAllBytes(filename);

            int startAdr = 0;
            int endAdr = writeBuf.Length;
            int len = writeBuf.Length;

            iap = new IAP_DataBase() { Address = startAdr, Length = len, Data = new byte[len] };
            Buffer.BlockCopy(writeBuf, 0, iap.Data, 0, len);
        }

        /// <summary>
        /// Returns true on an end-of-file record, at end of input, or at the early stop. It returns
        /// false on a data-record checksum mismatch, leaving whatever was decoded so far in the
        /// buffer and bounds.
        /// </summary>
        public static bool Decode_C51(FileStream file)
        {
            bool ret = false;
            _startAddr = 0xFFFFFFFF;
            _endAddr = 0;

            // Closing the reader at _exit also closes the FileStream passed in.
            StreamReader reader = new StreamReader(file);
            Array.Clear(firmwareBuffer, 0, firmwareBuffer.Length);

            string dataStr, dataTemp;
            // Upper 16 address bits from the last type 04 record. They stay 0 until such a record
            // appears.
            uint H32_addr = 0;
            int lineno = 0;
            while ((dataStr = reader.ReadLine()) != null)
            {
                uint checksum = 0;
                ++lineno;
                // Only lines that start with ':' are parsed; any other line is skipped.
                if (dataStr.IndexOf(':') == 0x00)
                {
                    dataStr = dataStr.Remove(0, 1);
                    char[] data = dataStr.ToCharArray();
                    char[] temp = new char[80];
                    Array.Clear(temp, 0, temp.Length);

                    // After the ':' is removed, characters 0–1 hold the byte count, 2–5 the load
                    // offset and 6–7 the record type. Data bytes follow, then one checksum byte.
                    temp[0] = data[0];
                    temp[1] = data[1];
                    temp[2] = (char)0;
                    dataTemp = new string(temp);
                    uint lenCount = uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber);
                    // The checksum sums the byte count, both offset bytes and the data bytes. The
                    // type byte is 00 for data records, so leaving it out does not change their
                    // check.
                    checksum += lenCount;
                    temp[0] = data[2];
                    temp[1] = data[3];
                    temp[2] = data[4];
                    temp[3] = data[5];
                    temp[4] = (char)0;
                    dataTemp = new string(temp);
                    uint line_addr = uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber);
                    checksum += line_addr & 0xff;
                    checksum += (line_addr >> 8) & 0xFF;
                    // An end-of-file record stops parsing and counts as success.
                    if (data[6] == '0' && data[7] == '1') // End Code
                    {
                        break;
                    }
                    else if (data[6] == '0' && data[7] == '4') //Addr
                    {
                        Array.Clear(temp, 0, temp.Length);
                        temp[0] = data[8];
                        temp[1] = data[9];
                        temp[2] = data[10];
                        temp[3] = data[11];
                        temp[4] = (char)0;
                        dataTemp = new string(temp);
                        // For example, a type 04 value of "0001" gives 0x10000, so a later data
                        // offset of 0x2000 lands at 0x12000.
                        H32_addr = uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber) * 65536;
                        checksum += H32_addr & 0xff;
                        checksum += (H32_addr >> 8) & 0xFF;
                    }
                    else if (data[6] == '0' && data[7] == '0') // DATA
                    {
                        uint nowAddr = H32_addr + line_addr;
                        if (_startAddr > nowAddr)
                            _startAddr = nowAddr;
                        Array.Clear(temp, 0, temp.Length);
                        uint exe_len = 0;
                        uint StrIndex = 8;
                        while (exe_len < lenCount)
                        {
                            // Each pass turns two hex characters into one byte and stores it at
                            // H32_addr plus line_addr. line_addr then advances, so after the loop
                            // it points one past the record.
                            temp[0] = data[StrIndex++];
                            temp[1] = data[StrIndex++];
                            dataTemp = new string(temp);
                            byte code = (byte)uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber);
                            checksum += code;
                            uint CodeAddr = H32_addr + line_addr;
                            // An address at or beyond 0x80000 is outside the buffer, and indexing
                            // it throws IndexOutOfRangeException.
                            firmwareBuffer[CodeAddr] = unchecked((byte)(code & 0xff));
                            line_addr++;
                            exe_len++;
                        }
                        temp[0] = data[StrIndex++];
                        temp[1] = data[StrIndex++];
                        dataTemp = new string(temp);
                        byte zeroChkSum = (byte)uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber);
                        nowAddr = H32_addr + line_addr;
                        if (_endAddr < nowAddr)
                            _endAddr = nowAddr;
                        checksum &= 0xff;
                        // The bytes of a record plus its checksum must sum to 0 mod 256, since +
                        // binds tighter than &. For example, ":0300300002337A1E" sums
                        // 03+00+30+02+33+7A = 0xE2, and 0xE2 + 0x1E = 0x100, whose low byte is 0.
                        if ((checksum + zeroChkSum & 0xff) != 0)
                        {
                            ret = false;
                            goto _exit;
                        }
                        // Once a data record ends at or past 0x1E800, parsing stops and returns
                        // true, ignoring later records.
                        if (nowAddr >= 0x1E800) break;
                    }
                }
            }
            ret = true;
            _exit:
            reader.Close();
            return ret;
        }

        /// <summary>
        /// Parses records the same way as Decode_C51, but stores each byte at its address minus
        /// 0x8000000 and has no early stop. It checks checksums only on data records.
        /// </summary>
        public static bool Decode_STM32(FileStream file)
        {
            bool ret = false;
            _startAddr = 0xFFFFFFFF;
            _endAddr = 0;

            StreamReader reader = new StreamReader(file);
            Array.Clear(firmwareBuffer, 0, firmwareBuffer.Length);

            string dataStr, dataTemp;
            uint H32_addr = 0;
            int lineno = 0;
            while ((dataStr = reader.ReadLine()) != null)
            {
                uint checksum = 0;
                ++lineno;
                if (dataStr.IndexOf(':') == 0x00)
                {
                    dataStr = dataStr.Remove(0, 1);
                    char[] data = dataStr.ToCharArray();
                    char[] temp = new char[80];
                    Array.Clear(temp, 0, temp.Length);

                    temp[0] = data[0];
                    temp[1] = data[1];
                    temp[2] = (char)0;
                    dataTemp = new string(temp);
                    uint lenCount = uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber);
                    checksum += lenCount;
                    temp[0] = data[2];
                    temp[1] = data[3];
                    temp[2] = data[4];
                    temp[3] = data[5];
                    temp[4] = (char)0;
                    dataTemp = new string(temp);
                    uint line_addr = uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber);
                    checksum += line_addr & 0xff;
                    checksum += (line_addr >> 8) & 0xFF;
                    if (data[6] == '0' && data[7] == '1') // End Code
                    {
                        break;
                    }
                    else if (data[6] == '0' && data[7] == '4') //Addr
                    {
                        Array.Clear(temp, 0, temp.Length);
                        temp[0] = data[8];
                        temp[1] = data[9];
                        temp[2] = data[10];
                        temp[3] = data[11];
                        temp[4] = (char)0;
                        dataTemp = new string(temp);
                        H32_addr = uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber) * 65536;
                    }
                    else if (data[6] == '0' && data[7] == '0') // DATA
                    {
                        uint nowAddr = H32_addr + line_addr;
                        if (_startAddr > nowAddr)
                            _startAddr = nowAddr;
                        Array.Clear(temp, 0, temp.Length);
                        uint exe_len = 0;
                        uint StrIndex = 8;
                        while (exe_len < lenCount)
                        {
                            temp[0] = data[StrIndex++];
                            temp[1] = data[StrIndex++];
                            dataTemp = new string(temp);
                            byte code = (byte)uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber);
                            checksum += code;
                            // For example, 0x08000000 + 0x0100 maps to buffer index 0x100. An
                            // address below 0x8000000 wraps around as a uint and falls outside the
                            // buffer.
                            uint CodeAddr = H32_addr + line_addr - 0x8000000;
                            firmwareBuffer[CodeAddr] = unchecked((byte)(code & 0xff));
                            line_addr++;
                            exe_len++;
                        }
                        temp[0] = data[StrIndex++];
                        temp[1] = data[StrIndex++];
                        dataTemp = new string(temp);
                        byte zeroChkSum = (byte)uint.Parse(dataTemp, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber);
                        nowAddr = H32_addr + line_addr;
                        // The bounds keep absolute addresses, so indexing firmwareBuffer with them
                        // requires subtracting 0x8000000 first.
                        if (_endAddr < nowAddr)
                            _endAddr = nowAddr;
                        checksum &= 0xff;
                        if ((checksum + zeroChkSum & 0xff) != 0)
                        {
                            ret = false;
                            goto _exit;
                        }
                    }
                }
            }
            // Reaching end of input without an end-of-file record also returns true.
            ret = true;
            _exit:
            return ret;
        }
    }
}
