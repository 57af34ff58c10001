/*
 * Wraps an integer of 1, 2, 4 or 8 bytes as a raw bit pattern in a ulong, together with its width
 * and signedness, so byte, word and dword slices and range limits read the same way for any width.
 * Each constructor stores the two's-complement bits of its argument cut to that width. UBitMask,
 * derived from ByteCount, keeps every read and rotate inside those low bits. The rotate and shift
 * methods change the stored bits in place, so a copy of the struct held elsewhere keeps its old
 * value.
 */
using System;

namespace Fennovel.BP.SmartBattery.Utility
{
    public struct Integer
    {
        /// <summary>
        /// Holds only the low 8*ByteCount bits; Integer((short)-2) stores 0xFFFE, not a
        /// sign-extended 64-bit pattern, so Value reads 65534.
        /// </summary>
        private ulong _Value;
        public ulong Value { get { return _Value; } }

        public bool IsSigned { get; }
        public int ByteCount { get; }

        public Integer(Integer value)
        {
            IsSigned = value.IsSigned;
            ByteCount = value.ByteCount;

            _Value = value._Value;
        }

        /// <summary>
        /// Casting to byte before widening keeps the pattern to one byte: -1 is stored as 0xFF,
        /// while a direct cast to ulong would set all 64 bits.
        /// </summary>
        public Integer(sbyte value)
        {
            IsSigned = true;
            ByteCount = 1;

            _Value = (byte)value;
        }

        public Integer(byte value)
        {
            IsSigned = false;
            ByteCount = 1;

            _Value = value;
        }

        public Integer(short value)
        {
            IsSigned = true;
            ByteCount = 2;

            _Value = (ushort)value;
        }

        public Integer(ushort value)
        {
            IsSigned = false;
            ByteCount = 2;

            _Value = value;
        }

        public Integer(int value)
        {
            IsSigned = true;
            ByteCount = 4;

            _Value = (uint)value;
        }

        public Integer(uint value)
        {
            IsSigned = false;
            ByteCount = 4;

            _Value = value;
        }

        public Integer(long value)
        {
            IsSigned = true;
            ByteCount = 8;

            _Value = (ulong)value;
        }

        public Integer(ulong value)
        {
            IsSigned = false;
            ByteCount = 8;

            _Value = value;
        }

        /// <summary>
        /// Indexes bytes from the most significant end: for Integer((ushort)0x1234), index 0 shifts
        /// right by 8 and returns 0x12, and index 1 shifts by 0 and returns 0x34. An index past the
        /// last byte returns 0 rather than throwing.
        /// </summary>
        public byte ByteAt(int index)
        {
            if (index > ByteCount - 1)
                return 0;

            return (byte)((_Value & UBitMask) >> (8 * (ByteCount - index - 1)));
        }

        /// <summary>
        /// The index is a byte offset from the left, so slices overlap: for Integer(0x12345678u),
        /// index 0 gives 0x1234, index 1 shifts by 8 and the ushort cast keeps 0x3456, and index 2
        /// gives 0x5678; index 3 or more returns 0.
        /// </summary>
        public ushort WordAt(int index)
        {
            if (index > ByteCount - 2)
                return 0;

            return (ushort)((_Value & UBitMask) >> (8 * (ByteCount - index - 2)));
        }

        public uint DWordAt(int index)
        {
            if (index > ByteCount - 4)
                return 0;

            return (uint)((_Value & UBitMask) >> (8 * (ByteCount - index - 4)));
        }

        #region Bits

        /// <summary>
        /// Mask covering ByteCount bytes; any other width, such as ByteCount 0 in a default
        /// Integer, yields 0.
        /// </summary>
        private ulong UBitMask
        {
            get
            {
                switch (ByteCount)
                {
                    case 1:
                        return 0xFF;
                    case 2:
                        return 0xFFFF;
                    case 4:
                        return 0xFFFFFFFF;
                    case 8:
                        return 0xFFFFFFFFFFFFFFFF;
                };

                return 0;
            }
        }

        private ulong BitMask
        {
            get
            {
                var subSize = ByteCount;
                if (IsSigned)
                    subSize = -ByteCount;

                switch (subSize)
                {
                    case 1: //UInt8        
                        return 0xFF;
                    case -1: //Signed Int8
                        return 0x7F;
                    case 2: //UInt16
                        return 0xFFFF;
                    case -2:
                        return 0x7FFF;
                    case 4:
                        return 0xFFFFFFFF;
                    case -4:
                        return 0x7FFFFFFF;
                    case 8:
                        return 0xFFFFFFFFFFFFFFFF;
                    case -8:
                        return 0x7FFFFFFFFFFFFFFF;
                };

                return 0;
            }
        }

        /// <summary>
        /// Both limits come back as ulong bit patterns, not numbers: for a signed 2-byte Integer,
        /// MaxValue is 0x7FFF and MinVaule is 0x8000, the two's-complement pattern of -32768.
        /// </summary>
        public ulong MaxValue { get { return IsSigned ? this.SMaxValue : this.UMaxValue; } }
        public ulong MinVaule { get { return IsSigned ? this.SMinValue : this.UMinValue; } }
        public ulong UMinValue { get { return 0; } }

        public ulong UMaxValue
        {
            get
            {
                switch (ByteCount)
                {
                    case 1:
                        return 0xFF;
                    case 2:
                        return 0xFFFF;
                    case 4:
                        return 0xFFFFFFFF;
                    case 8:
                        return 0xFFFFFFFFFFFFFFFF;
                };

                return 0;
            }
        }

        public ulong SMinValue
        {
            get {
                if (!IsSigned)
                    return 0;

                switch (ByteCount)
                {
                    case 1:
                        return 0x80;
                    case 2:
                        return 0x8000;
                    case 4:
                        return 0x80000000;
                    case 8:
                        return 0x8000000000000000;
                };

                return 0;
            }
        }

        public ulong SMaxValue
        {
            get
            {
                var subSize = ByteCount;
                if (IsSigned)
                    subSize = -ByteCount;

                switch (subSize)
                {
                    case -1: //Signed Sbyte
                        return 0x7F;
                    case 1: //UInt8        
                        return 0xFF;
                    case -2: //Signed Int16
                        return 0x7FFF;
                    case 2: //UInt16
                        return 0xFFFF;
                    case -4: //Signed Int32
                        return 0x7FFFFFFF;
                    case 4:
                        return 0xFFFFFFFF;
                    case -8: //Signed Int64
                        return 0x7FFFFFFFFFFFFFFF;
                    case 8:
                        return 0xFFFFFFFFFFFFFFFF;
                };

                return 0;
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Rotates within the stored width, not within 64 bits, and a negative count rotates the
        /// other way. Example for a 1-byte 0x81 by 1: (0x81 &lt;&lt; 1) &amp; 0xFF is 0x02, the
        /// wrapped part 0x81 &gt;&gt; 7 is 0x01, and the result is 0x03.
        /// </summary>
        public void RotateLeft(int count)
        {
            if (count == 0)
                return;

            if (count < 0)
            {
                RotateRight(-count);
                return;
            }

            var bit = _Value;
            var bits = 8 * ByteCount;
            // Reduces count modulo the width, so 9 on a 1-byte value becomes 1; a multiple of the
            // width leaves the bits unchanged.
            count -= (count / bits) * bits;

            UInt64 value = (UInt64)(bit << count) & UMaxValue;
            value |= (bit & UMaxValue) >> (bits - count); //回绕值
            _Value = value;
        }

        /// <summary>
        /// Mirror of RotateLeft, where the low count bits move to the top of the width. Example for
        /// a 1-byte 0x81 by 1: (0x81 &lt;&lt; 7) &amp; 0xFF is 0x80, 0x81 &gt;&gt; 1 is 0x40, and
        /// the result is 0xC0.
        /// </summary>
        public void RotateRight(int count)
        {
            if (count == 0)
                return;

            if (count < 0)
            {
                RotateLeft(-count);
                return;
            }

            var bit = _Value;
            var bits = 8 * ByteCount;
            count -= (count / bits) * bits;

            UInt64 value = (UInt64)(bit << (bits - count)) & UMaxValue;
            value |= (bit & UMaxValue) >> count;
            _Value = value;
        }

        /// <summary>
        /// Bits pushed past the width are dropped by UBitMask and zeros fill from the right. The
        /// count is first reduced modulo the width, so shifting a 1-byte value by 9 acts like a
        /// shift by 1, and a shift by 8 leaves it unchanged.
        /// </summary>
        public void ShiftLeft(int count)
        {
            if (count == 0)
                return;

            if (count < 0)
            {
                ShiftRight(-count);
                return;
            }

            var bit = _Value;
            var bits = 8 * ByteCount;
            count -= (count / bits) * bits;

            UInt64 value = (UInt64)(bit << count) & UMaxValue;

            _Value = value;
        }


        public void ShiftRight(int count)
        {
        }
        #endregion
    }
}
