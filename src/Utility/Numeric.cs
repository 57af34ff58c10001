using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.Utility
{
    /// <summary>
    /// Bit, byte and word helpers for each integer width. Byte and word indexes count from the most
    /// significant end: for 32 bits index 0 is bits 24-31 and index 3 is bits 0-7; for 64 bits
    /// index 0 is the top byte and 7 the bottom. Signed overloads that delegate cast to the
    /// unsigned type of the same width, so negative values are handled through their
    /// two's-complement bits.
    /// </summary>
    public static class Numeric {
        #region uint (UInt32)

        /// <summary>
        /// Set byte value into U32
        /// </summary>
        /// <param name="value_u32">Source data</param>
        /// <param name="index">0 is LSB, 3 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New U32</returns>
        public static uint SetUInt8(uint interger_u32, int index, byte value) {
            if (index < 0 || index > 3) {
                throw new ArgumentException("Index must between 0 ~ 3");
            }

            // The shift is (3 - index) * 8, so index 3 writes the low byte. Example:
            // SetUInt8(0x11223344, 0, 0xAB) gives 0xAB223344.
            var orValue = ShiftLeft((uint)value, (3 - index) * 8);
            var andValue = ShiftLeft((uint)0xff, (3 - index) * 8);

            // Clearing the target byte before the OR is what makes the call overwrite the old byte
            // instead of merging bits into it.
            interger_u32 &= ~andValue;
            interger_u32 |= orValue;

            return interger_u32;
        }

        /// <summary>
        /// Get byte value from U32
        /// </summary>
        /// <param name="byteIndex">0 is LSB, 3 is MSB.</param>
        /// <param name="value_u32">Source data</param>
        /// <returns>Result U8</returns>
        public static byte GetUInt8(uint interger_u32, int index) {
            if (index < 0 || index > 3) {
                throw new ArgumentException("Index must between 0 ~ 3");
            }

            // Rotating instead of shifting does not change the result: bits that wrap into the top
            // land above the 0xff mask. Example: GetUInt8(0x11223344, 1) gives 0x22.
            return (byte)(RotShiftRight(interger_u32, (3 - index) * 8) & 0xff);

        }

        /// <summary>
        /// Set word value into U32
        /// </summary>
        /// <param name="value_u32">Source data</param>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New U32</returns>
        public static uint SetUInt16(uint interger_u32, int index, ushort value) {
            if (index < 0 || index > 2) {
                throw new ArgumentException("Index must between 0 ~ 3");
            }

            // Valid indexes 0 to 2 step by one byte, so the three 16-bit windows overlap. Example:
            // SetUInt16(0, 1, 0xABCD) gives 0x00ABCD00.
            var orValue = ShiftLeft((uint)value, (2 - index) * 8);
            var andValue = ShiftLeft((uint)0xffff, (2 - index) * 8);

            interger_u32 &= ~andValue;
            interger_u32 |= orValue;

            return interger_u32;
        }

        /// <summary>
        /// Get word value from U32
        /// </summary>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value_u32">Source data</param>
        /// <returns>Result U16</returns>
        public static ushort GetUInt16(uint interger_u32, int index) {
            if (index < 0 || index > 2) {
                throw new ArgumentException("Index must between 0 ~ 2");
            }

            // Example: for 0x11223344, index 0 gives 0x1122, index 1 gives 0x2233 and index 2
            // gives 0x3344.
            return (ushort)(RotShiftRight(interger_u32, (2 - index) * 8) & 0xffff);
        }
        
        #endregion



        #region uint string (UInt32) 

        /// <summary>
        /// Convert uint to digits.
        /// E.g. uint 2247 to "224.7"
        /// </summary>
        /// <param name="temperKelvin"></param>
        /// <returns></returns>
        public static string ToString_TempK(uint temperKelvin) {
            // Subtracting a double keeps the result signed; an all-uint subtraction would wrap for
            // inputs below 2731. Example: 2981 gives "25.0" and 2700 gives "-3.1". The text
            // follows the current culture, so the separator can be a comma.
            return ((temperKelvin - 2731d) / 10.0).ToString("0.0");
        }

        /// <summary>
        /// For Debug Usage, NOT short. (32bit)
        /// </summary>
        /// <returns></returns>
        public static string ToString_Binary(uint value, int strLen = 32) {
            // uint has no base-2 Convert overload and binds to the long one, so no sign-extension
            // ones appear. There is padding only: a value needing more than strLen digits comes
            // back longer, never cut.
            var binary = Convert.ToString(value, 2);
            if (binary.Length < strLen) {
                return new String('0', strLen - binary.Length) + binary;
            }
            else {
                return binary;
            }
        }
        #endregion
        #region uint Shift (UInt32)
        /// <summary>
        /// Shift data right with add left bit.
        /// Count contained in -31 ~ 31.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static uint RotShiftLeft(uint value, int count) {
            if (count == 0) {
                return value;
            }

            // A negative count rotates the other way, so RotShiftLeft(v, -8) equals
            // RotShiftRight(v, 8).
            if (count < 0) {
                return RotShiftRight(value, -count);
            }

            // For a positive count this is count % 32. A multiple of 32 reduces to 0 and the next
            // line still yields value, because C# masks a uint shift count to five bits and value
            // >> 32 equals value.
            count -= (count / 32) * 32;
            // Example: RotShiftLeft(0x80000001, 4) gives 0x00000018.
            return (value << count) | (value >> (32 - count));
        }

        /// <summary>
        /// Shift data left with add right bit.
        /// Count contained in -31 ~ 31.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static uint RotShiftRight(uint value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return RotShiftLeft(value, -count);
            }

            count -= (count / 32) * 32;
            return (value >> count) | (value << (32 - count));
        }

        /// <summary>
        /// Shift data right
        /// Count contained in -31 ~ 31
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static uint ShiftLeft(uint value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftRight(value, -count);
            }

            // C# masks the shift count, so without this check ShiftLeft(v, 32) would return v
            // unchanged instead of 0.
            if (count >= 32) {
                return 0;
            }

            return (value << count);
        }

        /// <summary>
        /// Shift data left
        /// Count contained in -31 ~ 31
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static uint ShiftRight(uint value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftLeft(value, -count);
            }

            if (count >= 32) {
                return 0;
            }

            return (value >> count);
        }
        #endregion



        #region int (Int32)

        /// <summary>
        /// Set byte value into I32
        /// </summary>
        /// <param name="interger_u32">Source data</param>
        /// <param name="index">0 is LSB, 3 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New U32</returns>
        public static int SetUInt8(int interger_i32, int index, byte value) {
            // The round trip through uint keeps all 32 bits. Example: SetUInt8(-1, 3, 0) gives
            // -256.
            return (int)SetUInt8((uint)interger_i32, index, value);
        }

        /// <summary>
        /// Get byte value from I32
        /// </summary>
        /// <param name="byteIndex">0 is LSB, 3 is MSB.</param>
        /// <param name="value_u32">Source data</param>
        /// <returns>Result U8</returns>
        public static byte GetUInt8(int interger_i32, int index) {
            if (index < 0 || index > 3) {
                throw new ArgumentException("Index must between 0 ~ 3");
            }

            // Example: GetUInt8(-2, 3) gives 0xFE.
            return (byte)(RotShiftRight(interger_i32, (3 - index) * 8) & 0xff);
        }

        /// <summary>
        /// Get word value from I32
        /// </summary>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value_u32">Source data</param>
        /// <returns>Result U16</returns>
        public static ushort GetUInt16(int interger_i32, int index) {
            if (index < 0 || index > 2) {
                throw new ArgumentException("Index must between 0 ~ 2");
            }

            return (ushort)(RotShiftRight(interger_i32, (2 - index) * 8) & 0xffff);
        } 
        #endregion

        #region int Shift (Int32)
        /// <summary>
        /// Shift data right with add left bit.
        /// Count contained in -31 ~ 31.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static int RotShiftLeft(int value, int count) {
            // Rotation works on the raw bits. Example: RotShiftLeft(int.MinValue, 1) gives 1.
            return (int)RotShiftLeft((uint)value, count);
        }



        /// <summary>
        /// Shift data left with add right bit.
        /// Count contained in -31 ~ 31.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static int RotShiftRight(int value, int count) {
            return (int)RotShiftRight((uint)value, count);
        }

        /// <summary>
        /// Shift data right
        /// Count contained in -31 ~ 31
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static int ShiftLeft(int value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftRight(value, -count);
            }

            // Counts of 32 or more give 0. Bits pushed past bit 31 are dropped with no overflow
            // check, so ShiftLeft(1, 31) is int.MinValue.
            if (count >= 32) {
                return 0;
            }

            return (value << count);
        }

        /// <summary>
        /// Shift data left
        /// Count contained in -31 ~ 31
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static int ShiftRight(int value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftLeft(value, -count);
            }

            // This returns the value an arithmetic right shift settles on: 0 for non-negative
            // input and -1 for negative input. Without this branch the masked count would make
            // value >> 32 return value.
            if (count >= 32) {
                if (value >= 0) {        // Unsafe code, just for copy.
                    return 0;
                }
                else {
                    return -1;
                }
            }

            // The shift is arithmetic and copies the sign bit: ShiftRight(-8, 1) gives -4.
            return (value >> count);
        }
        #endregion
        #region int (Int32)



        /// <summary>
        /// Get ByteGetSet.TRUE if the designing bit is TRUE
        /// </summary>
        /// <param name="i"></param>
        /// <param name="index"></param>
        /// <returns>TRUE/False</returns>
        public static bool GetBit(int interger_i32, int index) {
            // An index of 32 or more reads as false instead of wrapping to a lower bit, which a
            // masked 1 << index would do.
            if (index >= 32) {
                return false;
            }
            else {
                var bitvalue = 1 << index;
                return (interger_i32 & bitvalue) != 0;
            }
        }

        #endregion
        #region int string (Int32)

        /// <summary>
        /// Get a string presented in binary for designing int value
        /// </summary>
        /// <param name="value"></param>
        /// <returns>A string represent the i bit in binary</returns>
        public static string ToString_Binary(int value,int strLen = 32) {
            // Convert gives 32 two's-complement digits for a negative int. A shorter strLen keeps
            // only the low bits, so ToString_Binary(-1, 8) gives "11111111". A longer strLen pads
            // with zeros, not ones.
            var binary = Convert.ToString(value, 2);
            if (binary.Length < strLen) {
                return new String('0', strLen - binary.Length) + binary;
            }
            else if(binary.Length > strLen) {
                return binary.Substring(binary.Length - strLen, strLen);
            }
            else {
                return binary;
            }
        }
        #endregion



        #region ulong (UInt64)

        /// <summary>
        /// Set byte value into T64
        /// </summary>
        /// <param name="value_u64">Source data</param>
        /// <param name="byteIndex">0 is LSB, 3 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New U64</returns>
        public static ulong SetUInt8(ulong interger_u64, int index, byte value) {
            if (index < 0 || index > 7) {
                throw new ArgumentException("Index must between 0 ~ 7");
            }

            // The shift is (7 - index) * 8. Example: SetUInt8(0UL, 7, 0xAB) gives 0xAB; index 0
            // would place it in bits 56-63.
            var orValue = ShiftLeft((ulong)value, (7 - index) * 8);
            var andValue = ShiftLeft((ulong)0xff, (7 - index) * 8);

            interger_u64 &= ~andValue;
            interger_u64 |= orValue;

            return interger_u64;
        }

        /// <summary>
        /// Get byte value from T64
        /// </summary>
        /// <param name="index">0 is LSB, 3 is MSB.</param>
        /// <param name="value_u64">Source data</param>
        /// <returns>Result U8</returns>
        public static byte GetUInt8(ulong interger_u64, int index) {
            if (index < 0 || index > 7) {
                throw new ArgumentException("Index must between 0 ~ 7");
            }

            // Example: for 0x1122334455667788, index 0 gives 0x11 and index 7 gives 0x88.
            return (byte)(RotShiftRight(interger_u64, (7 - index) * 8) & 0xff);
        }

        /// <summary>
        /// Set word value into T64
        /// </summary>
        /// <param name="value_u64">Source data</param>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New U64</returns>
        public static ulong SetUInt16(ulong interger_u64, int index, ushort value) {
            if (index < 0 || index > 6) {
                throw new ArgumentException("Index must between 0 ~ 6");
            }

            // The windows step by one byte: index 0 covers bits 48-63 and index 6 covers bits
            // 0-15.
            var orValue = ShiftLeft((ulong)value, (6 - index) * 8);
            var andValue = ShiftLeft((ulong)0xffff, (6 - index) * 8);

            interger_u64 &= ~andValue;
            interger_u64 |= orValue;

            return interger_u64;
        }

        /// <summary>
        /// Get word value from T64
        /// </summary>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value_u64">Source data</param>
        /// <returns>Result U16</returns>
        public static ushort GetUInt16(ulong interger_u64, int index) {
            if (index < 0 || index > 6) {
                throw new ArgumentException("Index must between 0 ~ 7");
            }

            return (ushort)(RotShiftRight(interger_u64, (6 - index) * 8) & 0xffff);
        }

        /// <summary>
        /// Set double word value into T64
        /// </summary>
        /// <param name="value_u64">Source data</param>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New U64</returns>
        public static ulong SetUInt32(ulong interger_u64, int index, uint value) {
            if (index < 0 || index > 4) {
                throw new ArgumentException("Index must between 0 ~ 4");
            }

            // Index 0 writes bits 32-63 and index 4 writes bits 0-31; indexes 1 to 3 straddle the
            // two halves. Example: SetUInt32(0UL, 0, 0x12345678) gives 0x1234567800000000.
            var orValue = ShiftLeft((ulong)value, (4 - index) * 8);
            var andValue = ShiftLeft((ulong)0xffffffff, (4 - index) * 8);

            interger_u64 &= ~andValue;
            interger_u64 |= orValue;

            return interger_u64;
        }

        /// <summary>
        /// Get word value from T64
        /// </summary>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value_u64">Source data</param>
        /// <returns>Result U16</returns>
        public static uint GetUInt32(ulong interger_u64, int index) {
            if (index < 0 || index > 7) {
                throw new ArgumentException("Index must between 0 ~ 4");
            }

            // Example: for 0x1122334455667788, index 0 gives 0x11223344 and index 4 gives
            // 0x55667788.
            return (uint)(RotShiftRight(interger_u64, (4 - index) * 8) & 0xffffffff);
        }

        #endregion


        #region ulong string (UInt64)
        /// <summary>
        /// Get a string presented in binary for designing int value
        /// </summary>
        /// <param name="value"></param>
        /// <returns>A string represent the i bit in binary</returns>
        public static string ToString_Binary(ulong value,int strLen = 64) {
            var builder = new StringBuilder(strLen);

            // Bits are filled from the right end, so the result is always exactly strLen
            // characters. A longer strLen pads with '0' and a shorter one keeps the low bits. A
            // negative strLen makes the array allocation throw.
            char[] chBits = new char[strLen];
            while (strLen-- > 0) {
                chBits[strLen] = ((value & 1) == 0) ? '0' : '1';
                value >>= 1;
            }

            builder.Append(chBits);

            return builder.ToString();
        }


        #endregion
        #region ulong Shift (UInt64) 
        /// <summary>
        /// Shift data right with add left bit.
        /// Count contained in -31 ~ 31.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ulong RotShiftLeft(ulong value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return RotShiftRight(value, -count);
            }

            // This is the same reduction as the 32-bit version: ulong shift counts are masked to
            // six bits, so a multiple of 64 yields value.
            count -= (count / 64) * 64;
            return (value << count) | (value >> (64 - count));
        }

        /// <summary>
        /// Shift data left with add right bit.
        /// Count contained in -31 ~ 31.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ulong RotShiftRight(ulong value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return RotShiftLeft(value, -count);
            }

            count -= (count / 64) * 64;
            return (value >> count) | (value << (64 - count));
        }

        /// <summary>
        /// Shift data right
        /// Count contained in -31 ~ 31
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ulong ShiftLeft(ulong value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftRight(value, -count);
            }

            // Under the six-bit mask value << 64 would be value << 0, so counts of 64 and up must
            // return 0 here.
            if (count >= 64) {
                return 0;
            }

            return (value << count);
        }

        /// <summary>
        /// Shift data left
        /// Count contained in -31 ~ 31
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ulong ShiftRight(ulong value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftLeft(value, -count);
            }

            if (count >= 64) {
                return 0;
            }

            return (value >> count);
        }
        #endregion


        #region long (Int64)

        /// <summary>
        /// Set byte value into i64
        /// </summary>
        /// <param name="value_u64">Source data</param>
        /// <param name="index">0 is LSB, 3 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New I64</returns>
        public static long SetUInt8(long interger_i64, int index, byte value) {
            // The round trip through ulong keeps all 64 bits. Example: SetUInt8(-1L, 7, 0) gives
            // -256.
            return (long)SetUInt8((ulong)interger_i64, index, value);
        }

        /// <summary>
        /// Get byte value from T64
        /// </summary>
        /// <param name="index">0 is LSB, 3 is MSB.</param>
        /// <param name="value_64">Source data</param>
        /// <returns>Result T8</returns>
        public static byte GetUInt8(long interger_i64, int index) {
            if (index < 0 || index > 7) {
                throw new ArgumentException("Index must between 0 ~ 7");
            }

            return (byte)(RotShiftRight(interger_i64, (7 - index) * 8) & 0xff);
        }

        /// <summary>
        /// Set word value into T64
        /// </summary>
        /// <param name="value_l64">Source data</param>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New T64</returns>
        public static long SetUInt16(long interger_i64, int index, ushort value) {
            return (long)SetUInt16((ulong)interger_i64, index, value);
        }

        /// <summary>
        /// Get word value from T64
        /// </summary>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value_i64">Source data</param>
        /// <returns>Result U16</returns>
        public static ushort GetUInt16(long interger_i64, int index) {
            if (index < 0 || index > 6) {
                throw new ArgumentException("Index must between 0 ~ 7");
            }

            return (ushort)(RotShiftRight(interger_i64, (6 - index) * 8) & 0xffff);
        }

        /// <summary>
        /// Set Double word value into I64
        /// </summary>
        /// <param name="value_i64">Source data</param>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New I64</returns>
        public static long SetUInt32(long interger_i64, int index, uint value) {
            return (long)SetUInt32((ulong)interger_i64, index, value);
        }

        /// <summary>
        /// Get word value from I64
        /// </summary>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value_l64">Source data</param>
        /// <returns>Result U16</returns>
        public static uint GetUInt32(long interger_i64, int index) {
            if (index < 0 || index > 4) {
                throw new ArgumentException("Index must between 0 ~ 7");
            }

            // The 0xffffffffL mask drops the bits that wrapped round during the rotation. Index 0
            // gives the upper half and index 4 gives the lower half.
            return (uint)(RotShiftRight(interger_i64, (4 - index) * 8) & 0xffffffffL);
        }

        #endregion


        #region long string (Int64)
        /// <summary>
        /// Get a string presented in binary for designing int value
        /// </summary>
        /// <param name="value"></param>
        /// <returns>A string represent the i bit in binary</returns>
        public static string ToString_Binary(long value, int strLen = 64) {
            // Convert gives 64 two's-complement digits for a negative long. A shorter strLen keeps
            // the low bits and a longer one pads with zeros.
            var binary = Convert.ToString(value, 2);
            if (binary.Length < strLen) {
                return new String('0', strLen - binary.Length) + binary;
            }
            else if (binary.Length > strLen) {
                return binary.Substring(binary.Length - strLen, strLen);
            }
            else {
                return binary;
            }
        }
        #endregion
        #region long Shift (Int64)
        /// <summary>
        /// Shift data right with add left bit.
        /// Count contained in -31 ~ 31.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static long RotShiftLeft(long value, int count) {
            return (long)RotShiftLeft((ulong)value, count);
        }



        /// <summary>
        /// Shift data left with add right bit.
        /// Count contained in -31 ~ 31.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static long RotShiftRight(long value, int count) {
            return (long)RotShiftRight((ulong)value, count);
        }

        /// <summary>
        /// Shift data right
        /// Count contained in -31 ~ 31
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static long ShiftLeft(long value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftRight(value, -count);
            }

            if (count >= 64) {
                return 0;
            }

            return (value << count);
        }

        /// <summary>
        /// Shift data left
        /// Count contained in -31 ~ 31
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static long ShiftRight(long value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftLeft(value, -count);
            }

            if (count >= 64) {
                // As in the 32-bit version, this returns the sign fill an arithmetic shift of a
                // long would reach.
                if (value >= 0) {        // Unsafe code, just for copy.
                    return 0;
                }
                else {
                    return -1;
                }
            }

            return (value >> count);
        }
        #endregion



        #region ushort (UInt16)

        /// <summary>
        /// Set byte value into i16
        /// </summary>
        /// <param name="value_u16">Source data</param>
        /// <param name="byteIndex">0 is LSB, 1 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New I16</returns>
        public static ushort SetUInt8(ushort interger_u16, int index, byte value) {
            if (index < 0 || index > 1) {
                throw new ArgumentException("Index must between 0 ~ 1");
            }

            // ShiftLeft binds to the ushort overload here, so the shifted byte stays within 16
            // bits. Example: SetUInt8((ushort)0x1234, 0, 0xAB) gives 0xAB34.
            var orValue = ShiftLeft((ushort)value, (1 - index) * 8);
            var andValue = ShiftLeft((ushort)0xff, (1 - index) * 8);

            // ~ promotes the ushort mask to int; the cast brings it back to 16 bits so the
            // compound assignment compiles.
            interger_u16 &= (ushort)~andValue;
            interger_u16 |= orValue;

            return interger_u16;
        }

        /// <summary>
        /// Get byte value from I16
        /// </summary>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value_u16">Source data</param>
        /// <returns>Result U8</returns>
        public static byte GetUInt8(ushort interger_u16, int index) {
            if (index < 0 || index > 1) {
                throw new ArgumentException("Index must between 0 ~ 1");
            }

            // Example: for 0x1234, index 0 gives 0x12 and index 1 gives 0x34.
            return (byte)(RotShiftRight(interger_u16, (1 - index) * 8) & 0xff);
        }

        #endregion

        #region ushort string (UInt16) 



        /// <summary>
        /// Get a string presented in binary for designing int value
        /// </summary>
        /// <param name="value"></param>
        /// <returns>A string represent the i bit in binary</returns>
        public static string ToString_Binary(ushort value,int strLen = 16) {
            // ushort widens to int for Convert, so there are at most 16 digits and no sign bits.
            var binary = Convert.ToString(value, 2);
            if (binary.Length < strLen) {
                return new String('0', strLen - binary.Length) + binary;
            }
            else if (binary.Length > strLen) {
                return binary.Substring(binary.Length - strLen, strLen);
            }
            else {
                return binary;
            }
        }

        /// <summary>
        /// Convert ushort to digits.
        /// E.g. ushort 2247 to "224.7"
        /// </summary>
        /// <param name="temperKelvin"></param>
        /// <returns></returns>
        public static string ToString_TempK(ushort temperKelvin) {
            // ushort minus int is an int, so inputs below 2731 give negative text. Example: 2721
            // gives "-1.0".
            return ((temperKelvin - 2731) / 10.0).ToString("0.0");
        }
        #endregion
        #region ushort Shift (UInt16)

        /// <summary>
        /// Shift data right with add left bit.
        /// Count contained in -15 ~ 15.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ushort RotShiftLeft(ushort value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return RotShiftRight(value, -count);
            }

            // The shift runs in int; casting the left part back to ushort drops the bits pushed
            // past bit 15. When count reduces to 0, value >> 16 is 0 for a 16-bit value, leaving
            // value.
            count -= (count / 16) * 16;
            // Example: RotShiftLeft((ushort)0x8001, 4) gives 0x0018.
            return (ushort)((ushort)(value << count) | (value >> (16 - count)));
        }

        /// <summary>
        /// Shift data left with add right bit.
        /// Count contained in -15 ~ 15.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ushort RotShiftRight(ushort value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return RotShiftLeft(value, -count);
            }

            // When count is 0 after the modulo, (ushort)(value << 16) is 0, so the result is
            // value.
            count %= 16;
            return (ushort)((ushort)(value >> count) | (ushort)(value << (16 - count)));
        }

        /// <summary>
        /// Shift data right
        /// Count contained in -15 ~ 15
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ushort ShiftLeft(ushort value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftRight(value, -count);
            }

            // Without this check, counts of 32 and up would be masked by the int shift and return
            // value instead of 0.
            if (count >= 16) {
                return 0;
            }

            return (ushort)(value << count);
        }

        /// <summary>
        /// Shift data left
        /// Count contained in -15 ~ 15
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static ushort ShiftRight(ushort value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftLeft(value, -count);
            }

            if (count >= 16) {
                return 0;
            }

            return (ushort)(value >> count);
        }
        #endregion



        #region short (Int16)

        /// <summary>
        /// Set byte value into i32
        /// </summary>
        /// <param name="value_u16">Source data</param>
        /// <param name="byteIndex">0 is LSB, 1 is MSB.</param>
        /// <param name="value">Value to set.</param>
        /// <returns>New I16</returns>
        public static short SetUInt8(short interger_i16, int index, byte value) {
            // The round trip through ushort keeps all 16 bits. Example: SetUInt8((short)-1, 1, 0)
            // gives -256.
            return (short)SetUInt8((ushort)interger_i16, index, value);
        }

        /// <summary>
        /// Get byte value from I16
        /// </summary>
        /// <param name="index">0 is LSB, 1 is MSB.</param>
        /// <param name="value_i16">Source data</param>
        /// <returns>Result U8</returns>
        public static byte GetUInt8(short interger_i16, int index) {
            if (index < 0 || index > 1) {
                throw new ArgumentException("Index must between 0 ~ 1");
            }

            // RotShiftRight for short goes through ushort, so the sign never reaches the byte.
            // Example: GetUInt8((short)-2, 1) gives 0xFE.
            return (byte)(RotShiftRight(interger_i16, (1 - index) * 8) & 0xff);
        }

        #endregion

        #region short string (Int16)

        /// <summary>
        /// Get a string presented in binary for designing int value
        /// </summary>
        /// <param name="value"></param>
        /// <returns>A string represent the i bit in binary</returns>
        public static string ToString_Binary(short value, int strLen = 16) {
            // Convert has a short overload, so a negative value gives 16 two's-complement digits,
            // not 32.
            var binary = Convert.ToString(value, 2);
            if (binary.Length < strLen) {
                return new String('0', strLen - binary.Length) + binary;
            }
            else if (binary.Length > strLen) {
                return binary.Substring(binary.Length - strLen, strLen);
            }
            else {
                return binary;
            }
        }
        #endregion
        #region short Shift (Int16)
        /// <summary>
        /// Shift data right with add left bit.
        /// Count contained in -15 ~ 15.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static short RotShiftLeft(short value, int count) {
            return (short)RotShiftLeft((ushort)value, count);
        }



        /// <summary>
        /// Shift data left with add right bit.
        /// Count contained in -15 ~ 15.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static short RotShiftRight(short value, int count) {
            return (short)RotShiftRight((ushort)value, count);
        }

        /// <summary>
        /// Shift data right
        /// Count contained in -15 ~ 15
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static short ShiftLeft(short value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftRight(value, -count);
            }

            if (count >= 16) {
                return 0;
            }

            // The cast back to short keeps the low 16 bits. Example: ShiftLeft((short)0x4000, 1)
            // gives short.MinValue.
            return (short)(value << count);
        }

        /// <summary>
        /// Shift data left
        /// Count contained in -15 ~ 15
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static short ShiftRight(short value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftLeft(value, -count);
            }

            // This returns the sign fill of an arithmetic shift: 0 or -1.
            if (count >= 16) {
                if (value >= 0) {        // Unsafe code, just for copy.
                    return 0;
                }
                else {
                    return -1;
                }
            }

            // The shift runs on the int-promoted value, so the sign extends: ShiftRight((short)-8,
            // 1) gives -4.
            return (short)(value >> count);
        }
        #endregion


        #region byte (UInt8)
        /// <summary>
        /// Get a string presented in binary for designing int value
        /// </summary>
        /// <param name="value"></param>
        /// <returns>A string represent the i bit in binary</returns>
        public static string ToString_Binary(byte value,int strLen = 8) {
            // Convert has a byte overload, so there are never more than 8 digits.
            var binary = Convert.ToString(value, 2);
            if (binary.Length < strLen) {
                return new String('0', strLen - binary.Length) + binary;
            }
            else if (binary.Length > strLen) {
                return binary.Substring(binary.Length - strLen, strLen);
            }
            else {
                return binary;
            }
        }
        #endregion
        #region byte Shift (UInt8) 
        /// <summary>
        /// Shift data right with add left bit.
        /// Count contained in -7 ~ 7.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte RotShiftLeft(byte value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return RotShiftRight(value, -count);
            }

            // When count reduces to 0, value >> 8 is 0 for a byte, so the result is value.
            count %= 8;
            // Example: RotShiftLeft((byte)0x81, 1) gives 0x03.
            return (byte)((byte)(value << count) | (byte)(value >> (8 - count)));
        }

        /// <summary>
        /// Shift data left with add right bit.
        /// Count contained in -7 ~ 7.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte RotShiftRight(byte value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return RotShiftLeft(value, -count);
            }

            count %= 8;
            return (byte)((byte)(value >> count) | (byte)(value << (8 - count)));
        }

        /// <summary>
        /// Shift data right
        /// Count contained in -7 ~ 7
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte ShiftLeft(byte value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftRight(value, -count);
            }

            // Without this check, counts of 32 and up would be masked by the int shift and return
            // value instead of 0.
            if (count >= 8) {
                return 0;
            }

            return (byte)(value << count);
        }

        /// <summary>
        /// Shift data left
        /// Count contained in -7 ~ 7
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte ShiftRight(byte value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftLeft(value, -count);
            }

            if (count >= 8) {
                return 0;
            }

            return (byte)(value >> count);
        }
        #endregion




        #region sbyte string (Int8)


        /// <summary>
        /// For Debug Usage, NOT short. (Int8)
        /// </summary>
        /// <returns></returns>
        public static string ToString_Binary(sbyte value,int strLen = 8) {
            var builder = new StringBuilder(strLen);

            char[] chBits = new char[strLen];
            // >>= on sbyte is arithmetic, so for a strLen above 8 a negative value fills the extra
            // leading places with '1'. Example: ToString_Binary((sbyte)-1, 10) gives ten ones.
            while (strLen-- > 0) {
                chBits[strLen] = ((value & 1) == 0) ? '0' : '1';
                value >>= 1;
            }

            builder.Append(chBits);

            return builder.ToString();

        }
        #endregion
        #region sbyte Shift (Int8)
        /// <summary>
        /// Shift data right with add left bit.
        /// Count contained in -7 ~ 7.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static sbyte RotShiftLeft(sbyte value, int count) {
            // The rotation works on the raw byte. Example: RotShiftLeft((sbyte)-128, 1) gives 1.
            return (sbyte)RotShiftLeft((byte)value, count);
        }



        /// <summary>
        /// Shift data left with add right bit.
        /// Count contained in -7 ~ 7.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static sbyte RotShiftRight(sbyte value, int count) {
            return (sbyte)RotShiftRight((byte)value, count);
        }

        /// <summary>
        /// Shift data right
        /// Count contained in -7 ~ 7
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static sbyte ShiftLeft(sbyte value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftRight(value, -count);
            }

            if (count >= 8) {
                return 0;
            }

            // The cast keeps the low 8 bits. Example: ShiftLeft((sbyte)0x40, 1) gives -128.
            return (sbyte)(value << count);
        }

        /// <summary>
        /// Shift data left
        /// Count contained in -7 ~ 7
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static sbyte ShiftRight(sbyte value, int count) {
            if (count == 0) {
                return value;
            }

            if (count < 0) {
                return ShiftLeft(value, -count);
            }

            // This returns the sign fill an arithmetic shift reaches: 0 or -1.
            if (count >= 8) {
                if (value >= 0) {        // Unsafe code, just for copy.
                    return 0;
                }
                else {
                    return -1;
                }
            }

            // The shift is arithmetic on the promoted int. Example: ShiftRight((sbyte)-8, 2) gives
            // -2.
            return (sbyte)(value >> count);
        }
        #endregion

        #region bool
        public static int ToBinary(bool value) {
            return value ? 1 : 0;
        }

        public static string ToString_Binary(bool value) {
            return value ? "1" : "0";
        }
        #endregion



    }
}
