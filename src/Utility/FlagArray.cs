/*
 * Adds range tests and range assignment to BitArray, and builds BitArrays from signed and unsigned
 * integers of 8, 16, 32 and 64 bits. The range methods clamp index + length to Count, so a range
 * running past the end is handled only up to the end. An empty range counts as both all clear and
 * all set. Each Create overload ignores the array it is called on and returns a new one whose
 * index i holds bit i of the input, least significant first.
 */
using System;
using System.Collections;

namespace Fennovel.BP.SmartBattery.Utility
{
    public static class FlagArray
    {

        /// <summary>
        /// 测试区域内的值是否全部为False，注意是全部为False
        /// </summary>
        /// <param name="ba"></param>
        /// <param name="index">起始下标</param>
        /// <param name="length">长度</param>
        /// <returns>起始下标+长度>数组长度，那么只考察整个数组！</returns>
        public static bool IsAllClear(this BitArray ba, int index, int length)
        {
            for (int i = Math.Min(index + length, ba.Count), n = index; n < i; n++)
            {
                if (ba[n])
                    return false;
            }
            return true;
        }

        public static bool IsAllSet(this BitArray ba, int index, int length)
        {
            for (int i = Math.Min(index + length, ba.Count), n = index; n < i; n++)
            {
                if (ba[n] == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// As the negation of IsAllSet, this returns false for an empty range, or for one starting
        /// at or beyond Count.
        /// </summary>
        public static bool IsAnyClear(this BitArray ba, int index, int length)
        {
            return !IsAllSet(ba, index, length);
        }

        /// <summary>
        /// As the negation of IsAllClear, this returns false for an empty range, so it is true only
        /// if a set bit lies inside the clamped range.
        /// </summary>
        public static bool IsAnySet(this BitArray ba, int index, int length)
        {
            return !IsAllClear(ba, index, length);
        }

        /// <summary>
        /// Writes value into the clamped range only; the array is never resized to fit index +
        /// length.
        /// </summary>
        public static void Set(this BitArray ba, int index, int length, bool value)
        {
            for (int i = Math.Min(ba.Count, index + length), n = index; n < i; n++)
            {
                ba[n] = value;
            }
        }

        /// <summary>
        /// ba is only overwritten, so the call works on a null reference too. For example, 0x0005
        /// sets indexes 0 and 2 and clears the other 14.
        /// </summary>
        public static BitArray Create(this BitArray ba, UInt16 input)
        {
            ba = new BitArray(16);
            for (int i = 0; i < 16; i++)
            {
                int tmp = 1 << i;
                tmp = tmp & input;
                if (tmp != 0)
                {
                    // With two arguments, this is BitArray's own Set(int, bool), not the range Set
                    // extension above.
                    ba.Set(i, true);
                }
                else
                {
                    ba.Set(i, false);
                }
            }
            return ba;
        }
        /// <summary>
        /// input is sign-extended to int before the mask, but only bits 0 to 15 are tested, so -1
        /// sets all 16 indexes and short.MinValue sets only index 15.
        /// </summary>
        public static BitArray Create(this BitArray ba, Int16 input)
        {
            ba = new BitArray(16);
            for (int i = 0; i < 16; i++)
            {
                int tmp = 1 << i;
                tmp = tmp & input;
                if (tmp != 0)
                {
                    ba.Set(i, true);
                }
                else
                {
                    ba.Set(i, false);
                }
            }
            return ba;
        }
        public static BitArray Create(this BitArray ba, UInt32 input)
        {
            ba = new BitArray(32);
            for (int i = 0; i < 32; i++)
            {
                int tmp = 1 << i;
                // In the default unchecked context, both casts keep the bit pattern. 1 << 31 is
                // negative as an int yet still masks bit 31, so 0x80000000 sets only index 31.
                tmp = (int)tmp & (int)input;
                if (tmp != 0)
                {
                    ba.Set(i, true);
                }
                else
                {
                    ba.Set(i, false);
                }
            }
            return ba;
        }
        public static BitArray Create(this BitArray ba, Int32 input)
        {
            ba = new BitArray(32);
            for (int i = 0; i < 32; i++)
            {
                int tmp = 1 << i;
                tmp = tmp & input;
                if (tmp != 0)
                {
                    ba.Set(i, true);
                }
                else
                {
                    ba.Set(i, false);
                }
            }
            return ba;
        }
        public static BitArray Create(this BitArray ba, ulong input)
        {
            ba = new BitArray(64);
            for (int i = 0; i < 64; i++)
            {
                // The shift uses a 64-bit one because C# masks an int shift count to 5 bits. With
                // an int, 1 << 32 would equal 1, and bits 32 to 63 would repeat bits 0 to 31.
                ulong tmp = 1UL << i;
                tmp = tmp & input;
                if (tmp != 0)
                {
                    ba.Set(i, true);
                }
                else
                {
                    ba.Set(i, false);
                }
            }
            return ba;
        }
        public static BitArray Create(this BitArray ba, Int64 input)
        {
            ba = new BitArray(64);
            for (int i = 0; i < 64; i++)
            {
                // 1L << 63 is long.MinValue, which is nonzero, so the sign bit lands at index 63.
                Int64 tmp = 1L << i;
                tmp = tmp & input;
                if (tmp != 0)
                {
                    ba.Set(i, true);
                }
                else
                {
                    ba.Set(i, false);
                }
            }
            return ba;
        }
        public static BitArray Create(this BitArray ba, byte input)
        {
            ba = new BitArray(8);
            for (int i = 0; i < 8; i++)
            {
                int tmp = 1 << i;
                tmp = tmp & input;
                if (tmp != 0)
                {
                    ba.Set(i, true);
                }
                else
                {
                    ba.Set(i, false);
                }
            }
            return ba;
        }
        public static BitArray Create(this BitArray ba, SByte input)
        {
            ba = new BitArray(8);
            for (int i = 0; i < 8; i++)
            {
                int tmp = 1 << i;
                // SByte is sign-extended like Int16, so -128 sets only index 7 and -1 sets all
                // eight.
                tmp = tmp & input;
                if (tmp != 0)
                {
                    ba.Set(i, true);
                }
                else
                {
                    ba.Set(i, false);
                }
            }
            return ba;
        }
    }
}
