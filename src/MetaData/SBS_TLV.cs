/*
 * Converts the raw byte buffers returned for SBS commands into display text, and in some classes
 * converts text back into bytes, by overriding SBSDataStruct members. The numeric command classes
 * hold 2 to 4 bytes, decode them into nValue as little-endian values and then reverse the buffer
 * in place. The 32-byte block classes OR a block flag into the command in GetHUBCommand and format
 * fixed big-endian field layouts. Every GetStringFromValue calls GetDataFromBuffer first, so a
 * caller only fills buffer and then asks for text. The block constructors enlarge HubOffsetInit by
 * the difference between their own byte count and the base's.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// SBS命令分别一个Data类，比如temperature
    /// </summary>
    class SBS_ControlCMD_Super : SBSDataStruct
    {
        /// <summary>
        /// Set only by the sized constructor to the command type passed in, while GetSBSType still
        /// reports SBS_ControlCMD_Super.
        /// </summary>
        SBS_TYPE subclass_SBS_TYPE;
        /// <summary>
        /// A 4-byte buffer makes the decode and format methods take their 32-bit path.
        /// </summary>
        public SBS_ControlCMD_Super(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[4];
        }

        /// <summary>
        /// length_buf : 获取的长度
        /// int offset_buf : sbs命令返回的offset
        /// </summary>
        public SBS_ControlCMD_Super(int length_buf,int offset, SBS_TYPE sbs_type, SBSDataStruct data1) : base(data1)
        {
            switch (sbs_type)
            {
                case SBS_TYPE.SBS_Temperature:
                    SBS_UInt16 d = new SBS_UInt16(data1);
                    break;
            }
            // The buffer length picks the decode path later: exactly 4 means a 32-bit value, and
            // any other length means the 16-bit path, which reads bytes 2 and 3 and so needs at
            // least 4 bytes.
            buffer = new byte[length_buf];
            this.Offset_buf = offset;
            this.subclass_SBS_TYPE = sbs_type;
        }
      

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_ControlCMD_Super;
        }
        /// <summary>
        /// Decodes nValue from the raw little-endian buffer and then replaces buffer with a
        /// reversed copy. Because the reversal persists, a second call without refilling the buffer
        /// decodes the flipped bytes.
        /// </summary>
        public override void GetDataFromBuffer()
        {
            if (buffer.Length == 4)
            {
                // BitConverter follows host byte order: on a little-endian host the bytes 01 02 03
                // 04 give 0x04030201.
                nValue = BitConverter.ToUInt32(buffer, 0);
               
            }
            else
            {
                // Bytes 0 and 1 are ignored here; for example, the bytes xx xx 34 12 give 0x1234
                // on a little-endian host.
                nValue = BitConverter.ToUInt16(buffer, 2);
            }
            //小端转大端
            buffer = buffer.Reverse().ToArray();
        }
        public override string GetStringFromValue()
        {
            ushort avgValue = 0;
            // Re-decoding here also reverses buffer as a side effect, so formatting is not free of
            // state changes.
            GetDataFromBuffer();
            if (buffer.Length == 4)
                return ((uint)nValue).ToString(Formatter);
            else
            {
                // When nValue holds a uint, only its upper 16 bits are shown, so 0x12345678 shows
                // as 0x1234. A ushort value is shown as it is.
                if (nValue is uint)
                    avgValue = (ushort)((uint)nValue >> 16);
                else
                    avgValue = (ushort)nValue;
               return  avgValue.ToString(Formatter);
            }
        }

        public override byte[] GetBufferFromString(string str)
        {
            NumberStyles style = NumberStyles.Integer;
            // Any 'x' or 'X' in Formatter switches parsing to hex, so with "X4" the text "1A2B" is
            // accepted. NumberStyles.HexNumber rejects a "0x" prefix.
            if (Formatter.ToUpper().IndexOf('X') != -1)
                style = NumberStyles.HexNumber;
            uint u = 0;
            // Input that is not a number, is negative or is too large returns null rather than
            // throwing, so callers must check for null.
            if (!uint.TryParse(str, style, null, out u))
                return null;
            // The output size follows the value, not the buffer: values above 65535 give 4 bytes
            // and smaller ones give 2. For example, 0x1234 gives the bytes 34 12, reversed to 12
            // 34 on a little-endian host.
            if (u > ushort.MaxValue)
                return BitConverter.GetBytes(u).Reverse().ToArray();
            else
                return BitConverter.GetBytes((ushort)u).Reverse().ToArray();

        }

    }


    /// <summary>
    /// A fixed 4-byte variant of the class above, reporting 4 from GetByteCount and sharing its
    /// decode, reverse and parse steps.
    /// </summary>
    class SBS_ControlCMD2 : SBSDataStruct
    {
        public SBS_ControlCMD2(SBSDataStruct data1) :base(data1)
        {
            buffer = new byte[4];
        }

        public override int GetByteCount()
        {
            return 4;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_ControlCMD2;
        }
        public override void GetDataFromBuffer()
        {
            if (buffer.Length == 4)
            {
                nValue = BitConverter.ToUInt32(buffer, 0);
               
            }
            else
            {
                nValue = BitConverter.ToUInt16(buffer, 2);
            }
            //小端转大端
            buffer = buffer.Reverse().ToArray();
        }
        public override string GetStringFromValue()
        {
            ushort avgValue = 0;
            GetDataFromBuffer();
            // With the 4-byte buffer set in the constructor this branch is taken; the ushort cast
            // applies only if buffer is replaced with one of another length.
            if (buffer.Length == 4)
                return ((uint)nValue).ToString(Formatter);
            else
                return ((ushort)nValue).ToString(Formatter);
        }
        public override byte[] GetBufferFromString(string str)
        {
            NumberStyles style = NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1)
                style = NumberStyles.HexNumber;
            uint u = 0;
            if (!uint.TryParse(str, style, null, out u))
                return null;
            // As above, the parsed output is 2 or 4 bytes depending on the value, whatever
            // GetByteCount reports.
            if (u > ushort.MaxValue)
                return BitConverter.GetBytes(u).Reverse().ToArray();
            else
                return BitConverter.GetBytes((ushort)u).Reverse().ToArray();
        }

    }

    /// <summary>
    /// A 24-bit variant: GetByteCount reports 3 while the buffer stays 4 bytes long, so the fourth
    /// byte only pads the 32-bit read. No GetBufferFromString override exists here, so
    /// SBSDataStruct handles text input.
    /// </summary>
    class SBS_ControlCMD3 : SBSDataStruct
    {
        public SBS_ControlCMD3(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[4];
        }

        public override int GetByteCount()
        {
            return 3;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_ControlCMD3;
        }
        public override void GetDataFromBuffer()
        {
            // Clearing the top byte limits the value to 24 bits. For example, 10 20 30 FF decodes
            // to 0x302010 on a little-endian host, and buffer afterwards holds 00 30 20 10.
            buffer[3] = 0;
            nValue = BitConverter.ToUInt32(buffer, 0);
            //小端转大端
            buffer = buffer.Reverse().ToArray();
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            // Reversal keeps the length at 4, so the uint branch is the one taken.
            if (buffer.Length == 4)
                return ((uint)nValue).ToString(Formatter);
            else
                return ((ushort)nValue).ToString(Formatter);
        }
    }


    /// <summary>
    /// A raw 32-byte block shown as hex words in stored byte order, with no endian conversion.
    /// </summary>
    class SBS003RamRead : SBSDataStruct
    {
        public SBS003RamRead(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            // GetByteCount dispatches to the override even inside the constructor, so
            // HubOffsetInit grows by 32 minus the count that SBSDataStruct reports.
            HubOffsetInit = HubOffsetInit + GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003RamRead;
        }
        public override System.UInt32 GetHUBCommand()
        {
            // The block flag is combined by bitwise OR with the command, so the command bits must
            // not overlap the flag bits for both to survive.
            return HUB_Command.Block003 | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            // The text starts with one space, then has 16 groups of four hex digits, each followed
            // by a space; the bytes 12 34 AB CD give " 1234 ABCD ".
            StringBuilder strResult = new StringBuilder(" ");
            for (int i = 0; i < 32; i++)
            {
                strResult.Append(buffer[i].ToString("X2"));
                if (i % 2 == 1)
                    strResult.Append(@" ");
            }
            return strResult.ToString();
        }

        
        /// <summary>
        /// Ignores str and returns this object's own buffer array, so edited text is not written
        /// back, and changes made to the returned array change this object.
        /// </summary>
        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

    /// <summary>
    /// 寄存器读取，需要特殊处理（转置/解转序）
    /// </summary>
    class SBS003RamRead_RotSeal : SBS003RamRead
    {
        public SBS003RamRead_RotSeal(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            // The base constructor has already adjusted HubOffsetInit; here GetByteCount() and
            // base.GetByteCount() both return 32, so this adds 0 and the offset is adjusted only
            // once.
            HubOffsetInit = HubOffsetInit + GetByteCount() - base.GetByteCount();
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003RamRead_RotSeal;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        private byte SealByte(byte b,int index)
        {
            // XORs the byte with its position and then applies RotShiftRight(3). UnsealByte
            // applies RotShiftLeft(3) and then the XOR, the mirrored order, so text round-trips to
            // the same raw bytes when the two shifts undo each other.
            return ((byte)(b ^ index)).RotShiftRight(3);
        }

        private byte UnsealByte(byte b, int index)
        {
            return (byte)(b.RotShiftLeft(3) ^ index);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            // Unlike the parent, the text has no leading space, and each byte is sealed with its
            // position 0 to 31 before it is shown.
            StringBuilder strResult = new StringBuilder();
            for (int i = 0; i < 32; i++)
            {
                byte b = SealByte(buffer[i], i);
                strResult.Append(b.ToString("X2"));
                if (i % 2 == 1)
                    strResult.Append(@" ");
            }
            return strResult.ToString();
        }



        public override byte[] GetBufferFromString(string str)
        {
            // Runs of spaces are collapsed and the text is split on single spaces. A leading space
            // yields an empty first token, which fails to parse and leaves the whole result zero.
            string[] str2 = System.Text.RegularExpressions.Regex.Replace(str, "[ ]+", " ").Split(' ');
            // The result has at least 32 bytes, two per token. Text from GetStringFromValue has 16
            // groups plus an empty token after the trailing space; those 17 tokens give max(34,
            // 32) = 34 bytes, and the last two stay zero.
            int length = Math.Max(str2.Length * 2, GetByteCount());
            byte[] buffer2 = new byte[length];
            Array.Clear(buffer2, 0, buffer2.Length);
            ushort iValue_add = 0;
            for (int i = 0, j = 0; i < str2.Length; i++, j += 2)
            {
                // Parsing stops at the first token that is not hex or exceeds FFFF; the bytes for
                // that token and all later ones remain zero.
                if (!ushort.TryParse(str2[i], NumberStyles.HexNumber, null, out iValue_add))
                {
                    break;
                }
                // Each byte is unsealed with its own output position j or j+1, the same index
                // SealByte used when the text was produced.
                buffer2[j]   = UnsealByte(iValue_add.GetUInt8(0),j);
                buffer2[j+1] = UnsealByte(iValue_add.GetUInt8(1),j+1);
            }
            return buffer2;
        }
    }

    /// <summary>
    /// A 32-byte block flagged with Block002, shown as the first two bytes in one hex group
    /// followed by 15 big-endian words.
    /// </summary>
    class SBS003Group_Ra : SBSDataStruct
    {
        public SBS003Group_Ra(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit = HubOffsetInit + GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }

        public override System.UInt32 GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003_GroupRa;  
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder strResult = new StringBuilder();
            strResult.Append(buffer[0].ToString("X2") + buffer[1].ToString("X2") + " ");
            for (int i = 2; i < 32; i += 2)
            {
                // The high byte comes first: buffer[2]=0x01 and buffer[3]=0x2C give 0x012C, shown
                // as " 012C". With i running from 2 to 30, i+1 never passes 31.
                ushort tempValue = (ushort)(buffer[i] * 256 + buffer[i + 1]);
                strResult.Append(tempValue.ToString("X4").PadLeft(5, ' ') + " ");
 
            }
            return strResult.ToString();
        }



        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

    /// <summary>
    /// A 32-byte block decoded as a fixed layout of big-endian fields, some shown as hex, some as
    /// signed and some as unsigned decimal.
    /// </summary>
    class SBS003Group_GaugeConfig : SBSDataStruct
    {
        public SBS003Group_GaugeConfig(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit = HubOffsetInit + GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override System.UInt32 GetHUBCommand()
        {
            return HUB_Command.Block003 | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003_Group20;  
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;          
        }
        public override string GetStringFromValue()
        {
          
            GetDataFromBuffer();
            StringBuilder strResult = new StringBuilder();
            // A byte times 256 is at most 65280, so it fits the ushort cast, and adding the low
            // byte completes the big-endian word.
            uint tempValue = (ushort)(buffer[0] * 256);
            tempValue += buffer[1];
            strResult.Append(tempValue.ToString("X4").PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[2] * 256);
            tempValue += buffer[3];
            strResult.Append(tempValue.ToString("X4").PadLeft(5, ' ') + " ");
            // Byte 4 is a single-byte field, so the words that follow start at the odd offsets 5,
            // 7, 9 and 11.
            strResult.Append(buffer[4].ToString("X2").PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[5] * 256);
            tempValue += buffer[6];
            // The short cast shows the word as signed, so 0xFF38 appears as -200.
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[7] * 256);
            tempValue += buffer[8];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[9] * 256);
            tempValue += buffer[10];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[11] * 256);
            tempValue += buffer[12];
            strResult.Append(tempValue.ToString().PadLeft(5, ' ') + " ");

            // Bytes 13 and 14, 19 and 20, and 23 to 31 are not part of the text.
            tempValue = (ushort)(buffer[15] * 256);
            tempValue += buffer[16];
            strResult.Append((tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[17] * 256);
            tempValue += buffer[18];
            strResult.Append((tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[21] * 256);
            tempValue += buffer[22];
            strResult.Append((tempValue).ToString().PadLeft(5, ' ') + " ");
          
            return strResult.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

    /// <summary>
    /// Shows 18 columns: two hex bytes, one unsigned word, nine signed words, a constant zero,
    /// three unsigned words and two signed words.
    /// </summary>
    class SBS003Group_QmaxFlag : SBSDataStruct
    {
        public SBS003Group_QmaxFlag(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit = HubOffsetInit + GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override System.UInt32 GetHUBCommand()
        {
            return HUB_Command.Block003 | Command;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003_Group37;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {

            GetDataFromBuffer();
            StringBuilder strResult = new StringBuilder();
            strResult.Append(buffer[0].ToString("X2") + " ");
            strResult.Append((buffer[1]).ToString("X2") + " ");
            uint tempValue = (ushort)(buffer[2] * 256);
            tempValue += buffer[3];
            strResult.Append(tempValue.ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[4] * 256);
            tempValue += buffer[5];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[6] * 256);
            tempValue += buffer[7];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[8] * 256);
            tempValue += buffer[9];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[10] * 256);
            tempValue += buffer[11];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[12] * 256);
            tempValue += buffer[13];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[14] * 256);
            tempValue += buffer[15];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[16] * 256);
            tempValue += buffer[17];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[18] * 256);
            tempValue += buffer[19];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[20] * 256);
            tempValue += buffer[21];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            // This column is constant and reads no bytes, so the next field still starts at byte
            // 22.
            strResult.Append("    0 ");
            tempValue = (ushort)(buffer[22] * 256);
            tempValue += buffer[23];
            strResult.Append(tempValue.ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[24] * 256);
            tempValue += buffer[25];
            strResult.Append(tempValue.ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[26] * 256);
            tempValue += buffer[27];
            strResult.Append(tempValue.ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[28] * 256);
            tempValue += buffer[29];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            tempValue = (ushort)(buffer[30] * 256);
            tempValue += buffer[31];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            return strResult.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    /// <summary>
    /// Shows big-endian words as signed decimals, apart from two 32-bit fields at bytes 6 to 9 and
    /// 10 to 13.
    /// </summary>
    class SBS003Group_DODGrid : SBSDataStruct
    {
        public SBS003Group_DODGrid(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit = HubOffsetInit + GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override System.UInt32 GetHUBCommand()
        {
            return HUB_Command.Block003 | Command;
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003_Group38;
        }
        public override string GetStringFromValue()
        {

            GetDataFromBuffer();
            StringBuilder strResult = new StringBuilder();
            uint tempValue;
            int temp_Index;

            temp_Index = 0;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 2;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 4;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 6;
            // Multiplication binds tighter than shift, so "<< 3 * 8" is a 24-bit shift. Bytes 6 to
            // 9 form a big-endian uint, so 00 01 00 00 gives 65536, right-aligned in 10 columns,
            // which fits 4294967295.
            tempValue = ((uint)buffer[temp_Index] << 3 * 8) + (uint)(buffer[temp_Index + 1] << 2 * 8) + (uint)(buffer[temp_Index + 2] << 8) + buffer[temp_Index + 3];

            strResult.Append(tempValue.ToString().PadLeft(10, ' ') + " ");

            temp_Index = 10;
            tempValue = ((uint)buffer[temp_Index] << 3 * 8) + (uint)(buffer[temp_Index + 1] << 2 * 8) + (uint)(buffer[temp_Index + 2] << 8) + buffer[temp_Index + 3];
            // The same 32-bit assembly for bytes 10 to 13, shown as a signed int in 11 columns,
            // which fits -2147483648; FF FF FF FE appears as -2.
            strResult.Append(((int)tempValue).ToString().PadLeft(11, ' ') + " ");

            temp_Index = 14;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            // The nine words from offset 14 through 30 are all shown signed.
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");

            temp_Index = 16;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 18;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 20;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 22;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 24;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 26;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 28;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            temp_Index = 30;
            tempValue = (ushort)(buffer[temp_Index] * 256);
            tempValue += buffer[temp_Index + 1];
            strResult.Append(((short)tempValue).ToString().PadLeft(5, ' ') + " ");
            return strResult.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
}
