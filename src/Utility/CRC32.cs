/*
 * Computes a CRC-32 over 32-bit words, most significant bit first, using polynomial 0x04C11DB7
 * with no bit reflection and no final XOR. The stateful path keeps one static running value:
 * SetCRC() seeds it with 0xFFFFFFFF, each Cal(uint) folds in one word in order, and GetCRC() reads
 * the result. The two-argument Cal with Init() does the same without shared state, so the caller
 * carries the value between calls.
 */
using System;

namespace Fennovel.BP.SmartBattery.Utility
{
    /// <summary>
    /// 計算CRC32
    /// </summary>
    internal class CRC32
    {
        /// <summary>
        /// Shared by every caller of the stateful methods, so two sequences interleaved between
        /// SetCRC and GetCRC mix their data.
        /// </summary>
        private static UInt32 _crc32;
        private const UInt32 dwPolynomial = 0x04C11DB7; //必须这个量，否则通不过

        public static UInt32 GetCRC() { return _crc32; }
        public static void SetCRC(UInt32 crc32) { _crc32 = crc32; }
        public static void SetCRC() { _crc32 = 0xFFFFFFFF; }

        /// <summary>
        /// 对一个Dword进行计算
        /// </summary>
        public static void Cal(uint input)
        {
            uint dwData = input;
            UInt32 dwCRC = _crc32;
            UInt32 i;

            for (i = 0; i < 32; i++)
            {
                UInt32 result;
                // The feedback bit is the top bit of data XOR CRC; when it is set, the CRC is
                // shifted and then XORed with the polynomial.
                result = (dwData ^ dwCRC) & 0x80000000;
                dwCRC <<= 1;
                if (result != 0)
                {
                    dwCRC = dwCRC ^ dwPolynomial;
                }
                dwData <<= 1;
            }
            _crc32 = dwCRC;
        }

        public static UInt32 Init()
        {
            return 0xFFFFFFFF;
        }

        public static UInt32 Cal(uint input, UInt32 CRC0)
        {
            UInt32 in_word = input;
            UInt32 in_CRC = CRC0;
            UInt32 i;

            for (i = 0; i < 32; i++)
            {
                UInt32 result;
                result = (in_word ^ in_CRC) & 0x80000000;
                in_CRC <<= 1;
                if (result != 0)
                    in_CRC = in_CRC ^ dwPolynomial;
                in_word <<= 1;
            }

            return (in_CRC);
        }
    }
}
