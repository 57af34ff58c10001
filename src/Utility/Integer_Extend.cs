/*
 * Extension methods that treat the built-in integer types as fixed-width bit fields. They read and
 * replace byte, word and dword slices counted from the most significant end, rotate, shift with
 * clamped counts, render zero-padded binary strings, and turn tenths-of-kelvin readings into
 * Celsius text. The signed slice and rotate overloads reinterpret the value as the unsigned type
 * of the same width and delegate, so their results match bit for bit. Getters rotate the wanted
 * slice into the low bits and mask it; setters clear the target bits with a shifted mask, then OR
 * in the shifted new value.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.Utility
{
    public static class Integer_Extend
    {
        public static int ToBinary(this bool value)
        {
            return value ? 1 : 0;
        }

        public static string ToString_Binary(this bool value)
        {
            return value ? "1" : "0";
        }

        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="index">从左0开始计数</param>
        public static UInt32 SetUInt8(this UInt32 interger_u32, int index, byte value)
        {
            // Index 0 is the most significant byte. Example: for 0x11223344, index 1 and value
            // 0xAA, the shift is (3 - 1) * 8 = 16, the mask 0x00FF0000 clears the old 0x22, and
            // OR-ing 0x00AA0000 gives 0x11AA3344. The caller must store the returned value.
            if (index < 0 || index > 3)
                throw new ArgumentException("Index must between 0 ~ 3");

            UInt32 newValue = ((UInt32)value).ShiftLeft((3 - index) * 8);
            UInt32 FF = ((UInt32)0xFF).ShiftLeft((3 - index) * 8); //待写入bit位全0

            // Clearing first is needed so that bits set in the old byte but absent from the new
            // one do not survive the OR.
            interger_u32 &= ~FF; 
            interger_u32 |= newValue; //按位或
            return interger_u32;
        }

        public static byte GetUInt8(this UInt32 interger_u32, int index)
        {
            if (index < 0 || index > 3)
                throw new ArgumentException("Index must between 0 ~ 3");

            // Rotating right by the byte's distance from the low end brings it into bits 0-7, and
            // the mask drops the rest; for index 3 the count is 0 and the value is only masked.
            return (byte)(interger_u32.RotShiftRight((3 - index) * 8) & 0xFF);
        }


        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="index">从左0开始计数</param>
        public static UInt32 SetUInt16(this UInt32 interger_u32, int index, UInt16 value)
        {
            // Index is a byte offset, not a word number: 0 writes bits 31-16, 1 writes bits 23-8
            // and 2 writes bits 15-0, so index 1 overlaps both neighbours.
            if (index < 0 || index > 2)
                throw new ArgumentException("Index must between 0 ~ 3");

            UInt32 newValue = ((UInt32)value).ShiftLeft((2 - index) * 8);
            // Uses the plain << operator here instead of ShiftLeft; for the possible counts of 0,
            // 8 or 16 both give the same result.
            UInt32 FF = ((UInt32)0xFFFF) << ((2 - index) * 8); //待写入bit位全0

            interger_u32 &= ~FF;
            interger_u32 |= newValue; //按位或
            return interger_u32;
        }

        public static UInt16 GetUInt16(this UInt32 interger_u32, int index)
        {
            if (index < 0 || index > 2)
                throw new ArgumentException("Index must between 0 ~ 2");

            // Example: for 0x12345678 and index 1, rotating right by 8 gives 0x78123456 and the
            // mask keeps 0x3456.
            return (ushort)(interger_u32.RotShiftRight((2 - index) * 8) & 0xFFFF);
        }

        /// <summary>
        /// 温度值转换成摄氏度
        /// </summary>
        public static string ToString_TempK(this UInt32 temperKelvin)            
        {
            // The input is in tenths of kelvin with 273.1 as the offset, so 2981 gives "25.0".
            // Subtracting in double lets readings below 2731 come out negative instead of wrapping
            // as uint arithmetic would.
            return ((temperKelvin - 2731.0) / 10.0).ToString("0.0");
        }

        /// <summary>
        /// 转换成二进制字符串
        /// </summary>
        /// <param name="strLen">字符串长度</param>
        public static string ToString_Binary(this UInt32 value, int strLen = 32)
        {
            // 当Convert.ToString(long,int)将前导0丢失,需手动恢复
            string str = Convert.ToString(value, 2); 
            // Convert receives the uint widened to long, so no sign digits appear. The string is
            // only padded, as 5 becomes "00000101" for strLen 8; a longer string is returned
            // whole, unlike the signed overloads, which cut it.
            if (str.Length < strLen)
            {
                return new string('0', strLen - str.Length) + str;
            }

            return str;
        }

        /// <summary>
        /// 循环左移(将高bit移到右边)
        /// </summary>
        public static UInt32 RotShiftLeft(this UInt32 value, int count)
        {
            // Example: for 0x80000001 by 1, the left shift gives 0x00000002 and the wrap term
            // 0x80000001 >> 31 gives 1, so the result is 0x00000003. A negative count rotates
            // right instead.
            if (count == 0)
                return value;

            if (count < 0)
                return RotShiftRight(value, -count);

            // Reduces count modulo 32. When the result is 0, the wrap term shifts by 32, which C#
            // masks to a shift of 0, and OR-ing the value with itself leaves it unchanged.
            count -= (count / 32) * 32;
            UInt32 rst = value << (int)count;
            rst |= value >> (32 - (int)count);
            return rst;
        }

        /// <summary>
        /// 循环右移(将低bit移到左边)
        /// </summary>
        public static UInt32 RotShiftRight(this UInt32 value, int count)
        {
            if (count == 0)
                return value;

            if (count < 0)
                return RotShiftLeft(value, -count);

            count -= (count / 32) * 32;
            UInt32 rst = value >> (int)count;
            rst |= value << (32 - (int)count);
            return rst;
        }

        /// <summary>
        /// 左移(C#编译后用的是循环左移)
        /// </summary>
        public static UInt32 ShiftLeft(this UInt32 value, int count)
        {
            // Counts of 32 or more return 0 because C# masks a uint shift count to its low five
            // bits, so value << 32 would return the value unchanged. A negative count shifts
            // right.
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftRight(value, -count);
            else if (count >= 32)
                return 0;
            return value << (int)count;
        }

        /// <summary>
        /// 右移(C#编译后用的是循环右移)
        /// </summary>
        public static UInt32 ShiftRight(this UInt32 value, int count)
        {
            // Same clamping as ShiftLeft: a count of 32 or more gives 0, and zeros always fill
            // from the top because the type is unsigned.
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftLeft(value, -count);
            else if (count >= 32)
                return 0;
            return value >> (int)count;
        }
        #region Integer 32bit

        public static Int32 SetUInt8(this Int32 interger_i32, int index, byte value)
        {
            // Reinterprets the int as uint, edits the byte and casts back, so writing 0x80 or more
            // at index 0 makes the result negative.
            return (int)SetUInt8((UInt32)interger_i32, index, value);
        }

        public static byte GetUInt8(this Int32 interger_i32, int index)
        {
            if (index < 0 || index > 3)
                throw new ArgumentException("Index must between 0 ~ 3");

            // Calls the Int32 RotShiftRight, which rotates the unsigned bit pattern, so no sign
            // bits are shifted in; -1 gives 0xFF at every index.
            return (byte)(interger_i32.RotShiftRight((3 - index) * 8) & 0xFF);
        }


        public static Int32 SetUInt16(this Int32 interger_i32, int index, UInt16 value)
        {
            return (int)SetUInt16((UInt32)interger_i32, index, value);
        }

        public static UInt16 GetUInt16(this Int32 interger_i32, int index)
        {
            if (index < 0 || index > 2)
                throw new ArgumentException("Index must between 0 ~ 2");

            return (ushort)(interger_i32.RotShiftRight((2 - index) * 8) & 0xFFFF);
        }

        /// <summary>
        /// Index 0 is the least significant bit, the opposite end from the byte and word indexes
        /// used above. Index 31 reports the sign, and an index of 32 or more returns false.
        /// </summary>
        public static bool GetBit(this Int32 interger_i32, int index)
        {
            if (index >= 32)
                return false;

            int test = 1 << index;
            return (interger_i32 & test) != 0;
        }

        /// <summary>
        /// 转换成二进制字符串
        /// </summary>
        /// <param name="strLen">字符串长度</param>
        public static string ToString_Binary(this Int32 value, int strLen = 32)
        {
            // 当Convert.ToString(long,int)将前导0丢失,需手动恢复
            string str = Convert.ToString(value, 2);
            // Convert.ToString gives a negative int as 32 two's-complement digits, so cutting to
            // strLen keeps the low bits: -1 with strLen 8 gives "11111111".
            if (str.Length < strLen)
                return new string('0', strLen - str.Length) + str;
            else if (str.Length > strLen)
                return str.Substring((str.Length - strLen), strLen);
            else
                return str;
        }

        /// <summary>
        /// 循环左移(将高bit移到右边)
        /// </summary>
        public static Int32 RotShiftLeft(this Int32 value, int count)
        {
            // Reinterpreting as uint makes the sign bit rotate like any other bit.
            return (Int32)RotShiftLeft((uint)value, count);
        }

        /// <summary>
        /// 循环右移(将低bit移到左边)
        /// </summary>
        public static Int32 RotShiftRight(this Int32 value, int count)
        {
            return (Int32)RotShiftRight((uint)value, count);
        }

        /// <summary>
        /// 左移(C#编译后用的是循环左移)
        /// </summary>
        public static Int32 ShiftLeft(this Int32 value, int count)
        {
            // Bits shifted into the sign position change the sign, so 0x40000000 by 1 gives
            // int.MinValue; counts of 32 or more give 0.
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftRight(value, -count);
            else if (count >= 32)
                return 0;
            return value << (int)count;
        }

        /// <summary>
        /// 右移(C#编译后用的是循环右移)
        /// </summary>
        public static Int32 ShiftRight(this Int32 value, int count)
        {
            // For counts below 32, >> on int is arithmetic and copies the sign bit in from the
            // top, so -8 by 1 gives -4.
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftLeft(value, -count);
            else if (count >= 32)
            {
                //移出后的高位补进来的值与原来最高位保持一致
                if (value >= 0)
                    return 0;
                else
                    return -1;
            }

            return value >> (int)count;
        }

        #endregion

        #region Integer 64bit

        /// <summary>
        /// Same scheme as the 32-bit version over eight bytes: index 0 targets bits 63-56 with a
        /// shift of 56, and index 7 targets the low byte with no shift.
        /// </summary>
        public static UInt64 SetUInt8(this UInt64 interger_u64, int index, byte value)
        {
            if (index < 0 || index > 7)
                throw new ArgumentException("Index must between 0 ~ 7");

            UInt64 newValue = ((UInt64)value).ShiftLeft((7 - index) * 8);
            UInt64 FF = ((UInt64)0xFF).ShiftLeft((7 - index) * 8); //待写入bit位全0

            interger_u64 &= ~FF;
            interger_u64 |= newValue; //按位或
            return interger_u64;
        }

        public static byte GetUInt8(this UInt64 interger_u64, int index)
        {
            if (index < 0 || index > 7)
                throw new ArgumentException("Index must between 0 ~ 7");

            // Example: for 0x0102030405060708 and index 2, rotating right by 40 brings 0x03 into
            // the low byte.
            return (byte)(interger_u64.RotShiftRight((7 - index) * 8) & 0xFF);
        }


        /// <summary>
        /// Index is a byte offset from 0 to 6, so a word may start at any byte; index 6 writes the
        /// low 16 bits.
        /// </summary>
        public static UInt64 SetUInt16(this UInt64 interger_u64, int index, UInt16 value)
        {
            if (index < 0 || index > 6)
                throw new ArgumentException("Index must between 0 ~ 6");

            UInt64 newValue = ((UInt64)value).ShiftLeft((6 - index) * 8);
            UInt64 FF = ((UInt64)0xFFFF).ShiftLeft((6 - index) * 8); //待写入bit位全0

            interger_u64 &= ~FF;
            interger_u64 |= newValue; //按位或
            return interger_u64;
        }

        public static UInt16 GetUInt16(this UInt64 interger_u64, int index)
        {
            if (index < 0 || index > 6)
                throw new ArgumentException("Index must between 0 ~ 7");

            return (ushort)(interger_u64.RotShiftRight((6 - index) * 8) & 0xFFFF);
        }

        /// <summary>
        /// Index 0 writes the upper half with a shift of 32 and index 4 writes the lower half.
        /// Indexes 1-3 write dwords that straddle both halves; index 2 covers bits 47-16.
        /// </summary>
        public static UInt64 SetUInt32(this UInt64 interger_u64, int index, UInt32 value)
        {
            if (index < 0 || index > 4)
                throw new ArgumentException("Index must between 0 ~ 4");

            UInt64 newValue = ((UInt64)value).ShiftLeft((4 - index) * 8);
            UInt64 FF = ((UInt64)0xFFFFFFFF).ShiftLeft((4 - index) * 8); //待写入bit位全0

            interger_u64 &= ~FF;
            interger_u64 |= newValue; //按位或
            return interger_u64;
        }

        public static UInt32 GetUInt32(this UInt64 interger_u64, int index)
        {
            if (index < 0 || index > 4)
                throw new ArgumentException("Index must between 0 ~ 4");

            // After the rotate, the requested dword sits in the low 32 bits, and the cast to
            // UInt32 keeps only those.
            return (UInt32)(interger_u64.RotShiftRight((4 - index) * 8) & 0xFFFFFFFF);
        }

        /// <summary>
        /// 转换成二进制字符串
        /// </summary>
        /// <param name="strLen">字符串长度</param>
        public static string ToString_Binary(this UInt64 value, int strLen = 64)
        {
            // Builds the string from the least significant bit, filling the array from its last
            // position backwards, so exactly strLen low-order bits appear. A strLen above 64 gives
            // leading '0's, and a smaller one drops high bits.
            var bits = new char[strLen];
            var bldr = new StringBuilder(strLen);
            while (strLen-- > 0)
            {
                bits[strLen] = ((ulong)(value & 1) == 0) ? '0' : '1';
                // Unsigned >>= shifts in zeros, which is why positions past bit 63 read '0'.
                value >>= 1;
            }

            bldr.Append(bits);
            return bldr.ToString();
        }

        /// <summary>
        /// 循环左移(将高bit移到右边)
        /// </summary>
        public static UInt64 RotShiftLeft(this UInt64 value, int count)
        {
            // Same algorithm as the 32-bit rotate with a width of 64; a multiple of 64 leaves the
            // value unchanged because C# masks ulong shift counts to six bits.
            if (count == 0)
                return value;

            if (count < 0)
                return RotShiftRight(value, -count);

            count -= (count / 64) * 64;
            UInt64 rst = value << (int)count;
            rst |= value >> (64 - (int)count);
            return rst;
        }

        /// <summary>
        /// 循环右移(将低bit移到左边)
        /// </summary>
        public static UInt64 RotShiftRight(this UInt64 value, int count)
        {
            if (count == 0)
                return value;

            if (count < 0)
                return RotShiftLeft(value, -count);

            count -= (count / 64) * 64;
            UInt64 rst = value >> (int)count;
            rst |= value << (64 - (int)count);
            return rst;
        }

        /// <summary>
        /// 左移(C#编译后用的是循环左移)
        /// </summary>
        public static UInt64 ShiftLeft(this UInt64 value, int count)
        {
            // Counts of 64 or more return 0; a raw << 64 would mask the count to 0 and return the
            // value unchanged.
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftRight(value, -count);
            else if (count >= 64)
                return 0;
            return value << (int)count;
        }

        /// <summary>
        /// 右移(C#编译后用的是循环右移)
        /// </summary>
        public static UInt64 ShiftRight(this UInt64 value, int count)
        {
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftLeft(value, -count);
            else if (count >= 64)
                return 0;
            return value >> (int)count;
        }

        public static Int64 SetUInt8(this Int64 interger_i64, int index, byte value)
        {
            // Writing 0x80 or more at index 0 makes the result negative.
            return (Int64)SetUInt8((UInt64)interger_i64, index, value);
        }

        public static byte GetUInt8(this Int64 interger_i64, int index)
        {
            if (index < 0 || index > 7)
                throw new ArgumentException("Index must between 0 ~ 7");

            return (byte)(interger_i64.RotShiftRight((7 - index) * 8) & 0xFF);
        }


        public static Int64 SetUInt16(this Int64 interger_i64, int index, UInt16 value)
        {
            return (Int64)SetUInt16((UInt64)interger_i64, index, value);
        }

        public static UInt16 GetUInt16(this Int64 interger_i64, int index)
        {
            if (index < 0 || index > 6)
                throw new ArgumentException("Index must between 0 ~ 7");

            return (ushort)(interger_i64.RotShiftRight((6 - index) * 8) & 0xFFFF);
        }

        public static Int64 SetUInt32(this Int64 interger_i64, int index, UInt32 value)
        {
            return (Int64)SetUInt32((UInt64)interger_i64, index, value);
        }

        public static UInt32 GetUInt32(this Int64 interger_i64, int index)
        {
            if (index < 0 || index > 4)
                throw new ArgumentException("Index must between 0 ~ 7");

            return (uint)(interger_i64.RotShiftRight((4 - index) * 8) & 0xFFFFFFFF);
        }

        /// <summary>
        /// 转换成二进制字符串
        /// </summary>
        /// <param name="strLen">字符串长度</param>
        public static string ToString_Binary(this Int64 value, int strLen = 64)
        {
            // 当Convert.ToString(long,int)将前导0丢失,需手动恢复
            string str = Convert.ToString(value, 2);
            if (str.Length < strLen)
                return new string('0', strLen - str.Length) + str;
            else if (str.Length > strLen)
                return str.Substring((str.Length - strLen), strLen);
            else
                return str;
        }

        /// <summary>
        /// 循环左移(将高bit移到右边)
        /// </summary>
        public static Int64 RotShiftLeft(this Int64 value, int count)
        {
            return (Int64)RotShiftLeft((UInt64)value, count);
        }

        /// <summary>
        /// 循环右移(将低bit移到左边)
        /// </summary>
        public static Int64 RotShiftRight(this Int64 value, int count)
        {
            return (Int64)RotShiftRight((UInt64)value, count);
        }

        /// <summary>
        /// 左移(C#编译后用的是循环左移)
        /// </summary>
        public static Int64 ShiftLeft(this Int64 value, int count)
        {
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftRight(value, -count);
            else if (count >= 64)
                return 0;
            return value << (int)count;
        }

        /// <summary>
        /// 右移(C#编译后用的是循环右移)
        /// </summary>
        public static Int64 ShiftRight(this Int64 value, int count)
        {
            // Arithmetic shift as in the Int32 overload, with the sign clamp applying from a count
            // of 64.
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftLeft(value, -count);
            else if (count >= 64)
            {
                //移出后的高位补进来的值与原来最高位保持一致
                if (value >= 0)
                    return 0;
                else
                    return -1;
            }

            return value >> (int)count;
        }

        #endregion

        #region Integer 16Bit

        public static UInt16 SetUInt8(this UInt16 interger_u16, int index, byte value)
        {
            if (index < 0 || index > 1)
                throw new ArgumentException("Index must between 0 ~ 1");

            UInt16 newValue = ((UInt16)value).ShiftLeft((1 - index) * 8);
            UInt16 FF = ((UInt16)0xFF).ShiftLeft((1 - index) * 8); //待写入bit位全0

            // ~FF is computed as int with the upper bits set, and a compound &= with a
            // non-constant int would not compile for a ushort, so the cast is needed. Index 0
            // clears the high byte and index 1 the low byte.
            interger_u16 &= (UInt16)~FF;
            interger_u16 |= newValue; //按位或
            return interger_u16;
        }

        public static byte GetUInt8(this UInt16 interger_u16, int index)
        {
            if (index < 0 || index > 1)
                throw new ArgumentException("Index must between 0 ~ 1");

            return (byte)(interger_u16.RotShiftRight((1 - index) * 8) & 0xFF);
        }

        /// <summary>
        /// 温度值转换成摄氏度
        /// </summary>
        public static string ToString_TempK(this UInt16 temperKelvin)
        {
            // The ushort is promoted to int before the subtraction, so readings below 2731 come
            // out negative; 0 gives "-273.1".
            return ((temperKelvin - 2731) / 10.0).ToString("0.0");
        }

        /// <summary>
        /// 转换成二进制字符串
        /// </summary>
        /// <param name="strLen">字符串长度</param>
        public static string ToString_Binary(this UInt16 value, int strLen = 16)
        {
            // 当Convert.ToString(long,int)将前导0丢失,需手动恢复
            string str = Convert.ToString(value, 2);
            // Convert receives the ushort widened to int, so the result never exceeds 16 digits
            // and is only padded: 0x00A0 gives "0000000010100000".
            if (str.Length < strLen)
                return new string('0', strLen - str.Length) + str;
            else if (str.Length > strLen)
                return str.Substring((str.Length - strLen), strLen);
            else
                return str;
        }

        /// <summary>
        /// 循环左移(将高bit移到右边)
        /// </summary>
        public static UInt16 RotShiftLeft(this UInt16 value, int count)
        {
            if (count == 0)
                return value;

            if (count < 0)
                return RotShiftRight(value, -count);

            // Each term is computed in int and cast back to UInt16, which drops bits rotated above
            // bit 15; 0x8001 by 4 gives 0x0018.
            count -= (count / 16) * 16;
            UInt16 rst = (UInt16)(value << count);
            rst |= (UInt16)(value >> (16 - count));
            return rst;
        }

        /// <summary>
        /// 循环右移(将低bit移到左边)
        /// </summary>
        public static UInt16 RotShiftRight(this UInt16 value, int count)
        {
            if (count == 0)
                return value;

            if (count < 0)
                return RotShiftLeft(value, -count);

            // A reduced count of 0 makes the wrap term value << 16, and its cast to UInt16 is 0,
            // so the value is returned unchanged.
            count %= 16;
            UInt16 rst = (UInt16)(value >> count);
            rst |= (UInt16)(value << (16 - count));
            return rst;
        }

        /// <summary>
        /// 左移(C#编译后用的是循环左移)
        /// </summary>
        public static UInt16 ShiftLeft(this UInt16 value, int count)
        {
            // Counts of 16 or more return 0; without this, int shift-count masking would make a
            // count of 32 return the value unchanged.
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftRight(value, -count);
            else if (count >= 16)
                return 0;

            return (UInt16)(value << count);
        }

        /// <summary>
        /// 右移(C#编译后用的是循环右移)
        /// </summary>
        public static UInt16 ShiftRight(this UInt16 value, int count)
        {
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftLeft(value, -count);
            else if (count >= 16)
                return 0;

            return (UInt16)(value >> count);
        }
        #endregion

        #region Integer 16Bit

        public static Int16 SetUInt8(this Int16 interger_i16, int index, byte value)
        {
            // Reinterprets the short as ushort, edits it and casts back; index 0 is the high byte,
            // which holds the sign.
            return (Int16)SetUInt8((UInt16)interger_i16, index, value);
        }

        public static byte GetUInt8(this Int16 interger_i16, int index)
        {
            if (index < 0 || index > 1)
                throw new ArgumentException("Index must between 0 ~ 1");

            return (byte)(interger_i16.RotShiftRight((1 - index) * 8) & 0xFF);
        }

        /// <summary>
        /// 转换成二进制字符串
        /// </summary>
        /// <param name="strLen">字符串长度</param>
        public static string ToString_Binary(this Int16 value, int strLen = 16)
        {
            // 当Convert.ToString(long,int)将前导0丢失,需手动恢复
            string str = Convert.ToString(value, 2);
            // Convert.ToString gives 16 digits for a negative short, so -1 with strLen 8 is cut to
            // "11111111".
            if (str.Length < strLen)
                return new string('0', strLen - str.Length) + str;
            else if (str.Length > strLen)
                return str.Substring((str.Length - strLen), strLen);
            else
                return str;
        }

        /// <summary>
        /// 循环左移(将高bit移到右边)
        /// </summary>
        public static Int16 RotShiftLeft(this Int16 value, int count)
        {
            return (Int16)RotShiftLeft((UInt16)value, count);
        }

        /// <summary>
        /// 循环右移(将低bit移到左边)
        /// </summary>
        public static Int16 RotShiftRight(this Int16 value, int count)
        {
            return (Int16)RotShiftRight((UInt16)value, count);
        }

        /// <summary>
        /// 左移(C#编译后用的是循环左移)
        /// </summary>
        public static Int16 ShiftLeft(this Int16 value, int count)
        {
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftRight(value, -count);
            else if (count >= 16)
                return 0;

            // The short is promoted to int for the shift and the cast keeps the low 16 bits, so
            // 0x4000 by 1 gives -32768.
            return (Int16)(value << count);
        }

        /// <summary>
        /// 右移(C#编译后用的是循环右移)
        /// </summary>
        public static Int16 ShiftRight(this Int16 value, int count)
        {
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftLeft(value, -count);
            else if (count >= 16)
            {
                //移出后的高位补进来的值与原来最高位保持一致
                if (value >= 0)
                    return 0;
                else
                    return -1;
            }

            // The short is sign-extended to int, so >> copies the sign bit in; -2 by 1 gives -1.
            return (Int16)(value >> count);
        }

        #endregion

        #region Integer 8Bit
        /// <summary>
        /// 转换成二进制字符串
        /// </summary>
        /// <param name="strLen">字符串长度</param>
        public static string ToString_Binary(this byte value, int strLen = 8)
        {
            // 当Convert.ToString(long,int)将前导0丢失,需手动恢复
            string str = Convert.ToString(value, 2);
            // A byte yields at most 8 digits, so with the default strLen only padding happens: 5
            // gives "00000101".
            if (str.Length < strLen)
                return new string('0', strLen - str.Length) + str;
            else if (str.Length > strLen)
                return str.Substring((str.Length - strLen), strLen);
            else
                return str;
        }

        /// <summary>
        /// 循环左移(将高bit移到右边)
        /// </summary>
        public static byte RotShiftLeft(this byte value, int count)
        {
            if (count == 0)
                return value;

            if (count < 0)
                return RotShiftRight(value, -count);

            // Example: for 0x81 by 1, (byte)(0x81 << 1) is 0x02 and 0x81 >> 7 is 0x01, so the
            // result is 0x03. A count that reduces to 0 makes the wrap term value >> 8, which is
            // 0.
            count %= 8;
            byte rst = (byte)(value << count);
            rst |= (byte)(value >> (8 - count));
            return rst;
        }

        /// <summary>
        /// 循环右移(将低bit移到左边)
        /// </summary>
        public static byte RotShiftRight(this byte value, int count)
        {
            if (count == 0)
                return value;

            if (count < 0)
                return RotShiftLeft(value, -count);

            // A reduced count of 0 makes the wrap term value << 8, whose low byte is 0 after the
            // cast, so the value is returned unchanged.
            count %= 8;
            byte rst = (byte)(value >> count);
            rst |= (byte)(value << (8 - count));
            return rst;
        }

        /// <summary>
        /// 左移(C#编译后用的是循环左移)
        /// </summary>
        public static byte ShiftLeft(this byte value, int count)
        {
            // Counts of 8 or more return 0, the same result the int-promoted shift and byte cast
            // give for counts 8 to 31.
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftRight(value, -count);
            else if (count >= 8)
                return 0;

            return (byte)(value << count);
        }

        /// <summary>
        /// 右移(C#编译后用的是循环右移)
        /// </summary>
        public static byte ShiftRight(this byte value, int count)
        {
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftLeft(value, -count);
            else if (count >= 8)
                return 0;

            return (byte)(value >> count);
        }
        #endregion

        #region Integer 8Bit

        /// <summary>
        /// 转换成二进制字符串
        /// </summary>
        /// <param name="strLen">字符串长度</param>
        public static string ToString_Binary(this sbyte value, int strLen = 8)
        {
            // Built from the low bit like the ulong overload, but >>= on sbyte is arithmetic, so
            // for a negative value every position past bit 7 reads '1'. With strLen 10, -1 gives
            // ten '1's and 5 gives "0000000101".
            var bits = new char[strLen];
            var bldr = new StringBuilder(strLen);
            while (strLen-- > 0)
            {
                bits[strLen] = ((sbyte)( value & (sbyte)0x01) == (sbyte)0) ? '0' : '1';
                value >>= 1;
            }

            bldr.Append(bits);
            return bldr.ToString();
        }

        /// <summary>
        /// 循环左移(将高bit移到右边)
        /// </summary>
        public static sbyte RotShiftLeft(this sbyte value, int count)
        {
            // Reinterprets as byte so the sign bit rotates like any other bit: (sbyte)0x81 by 1
            // gives 3.
            return (sbyte)RotShiftLeft((byte)value, count);
        }

        /// <summary>
        /// 循环右移(将低bit移到左边)
        /// </summary>
        public static sbyte RotShiftRight(this sbyte value, int count)
        {
            return (sbyte)RotShiftRight((byte)value, count);
        }

        /// <summary>
        /// 左移(C#编译后用的是循环左移)
        /// </summary>
        public static sbyte ShiftLeft(this sbyte value, int count)
        {
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftRight(value, -count);
            else if (count >= 8)
                return 0;
            // Bits moved into bit 7 change the sign, so 0x40 by 1 gives -128; counts of 8 or more
            // return 0.
            return (sbyte)(value << count);
        }

        /// <summary>
        /// 右移(C#编译后用的是循环右移)
        /// </summary>
        public static sbyte ShiftRight(this sbyte value, int count)
        {
            if (count == 0)
                return value;
            else if (count < 0)
                return ShiftLeft(value, -count);
            else if (count >= 8)
            {
                //移出后的高位补进来的值与原来最高位保持一致
                if (value >= 0)
                    return 0;
                else
                    return -1;
            }

            // The sbyte is sign-extended to int, so >> fills with copies of the sign bit; -128 by
            // 7 gives -1.
            return (sbyte)(value >> count);
        }
        #endregion
    }
}
