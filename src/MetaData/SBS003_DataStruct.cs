/*
 * Turns 32-byte blocks read through the Block003 hub command into one line of fixed-width text,
 * with one class per block layout. Each class wraps another SBSDataStruct and passes it to the
 * base constructor. It gives itself its own 32-byte buffer and moves the hub offset on by the size
 * difference. To render a block, GetStringFromValue first points nValue at the buffer. It then
 * decodes fields big-endian (high byte first) in order, each followed by a space. The callers must
 * fill the buffer before they ask for the string.
 */
using System;
using System.Linq;
using System.Text;
using static Fennovel.BP.SmartBattery.MetaData.SBSDataStruct;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// Holds a block of 32 bytes whose fields are rendered as unsigned, signed 16-bit and hex
    /// columns.
    /// </summary>
    class SBS003Group_CoulombOffset : SBSDataStruct
    {
        public SBS003Group_CoulombOffset(SBSDataStruct data1) : base(data1)
        {
            this.buffer = new byte[32];
            // GetByteCount resolves to this class's override, which returns 32, while
            // base.GetByteCount uses the wrapped layout's size, so only the extra bytes are added
            // to HubOffsetInit.
            HubOffsetInit += (GetByteCount() - base.GetByteCount());
        }

        public override int GetByteCount()
        {
            return 32;
        }
        /// <summary>
        /// Combines the Block003 hub command bits with this instance's Command by bitwise OR.
        /// </summary>
        public override uint GetHUBCommand()
        {
            return (HUB_Command.Block003 | Command);
        }

        public override void GetDataFromBuffer()
        {
            // This assigns the array reference, so nValue and buffer share one array and later
            // writes to buffer show through nValue.
            nValue = buffer;
        }
        public override SBS_TYPE GetSBSType() { return SBS_TYPE.SBS003_Group46; }
        /// <summary>
        /// Walks offsets 0 to 31 and uses every byte of the block once.
        /// </summary>
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder strValue = new StringBuilder();

            int pos = 0;
            UInt16 dataValue;
            // High byte times 256 plus low byte, for example 0x12 0x34 gives 4660. The largest sum
            // is 65280 + 255, so the result always fits a UInt16.
            dataValue = (UInt16)(buffer[pos] * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 2;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            // Casting to Int16 reads the same bits as two's complement, so 0xFF 0xFE shows as -2
            // instead of 65534.
            strValue.Append(((Int16)(dataValue)).ToString().PadLeft(5, ' ') + " ");

            pos = 4;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(((Int16)(dataValue)).ToString().PadLeft(5, ' ') + " ");

            pos = 6;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(((Int16)(dataValue)).ToString().PadLeft(5, ' ') + " ");

            pos = 8;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            // A four-digit hex word padded to width 5, so 0x00 0x0A shows as " 000A".
            strValue.Append(string.Format("{0:X4}", dataValue).PadLeft(5, ' ') + " ");

            pos = 10;
            dataValue = (UInt16)(buffer[pos]);
            // Bytes 10 and 11 are separate one-byte fields shown as two hex digits padded to width
            // 5, so 0x0A shows as "   0A".
            strValue.Append(string.Format("{0:X2}", dataValue).PadLeft(5, ' ') + " ");

            pos = 11;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(string.Format("{0:X2}", dataValue).PadLeft(5, ' ') + " ");

            pos = 12;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(((Int16)(dataValue)).ToString().PadLeft(5, ' ') + " ");

            pos = 14;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(((Int16)(dataValue)).ToString().PadLeft(5, ' ') + " ");

            pos = 16;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(((Int16)(dataValue)).ToString().PadLeft(5, ' ') + " ");

            pos = 18;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(string.Format("{0:X2}", dataValue).PadLeft(5, ' ') + " ");

            pos = 19;
            dataValue = (UInt16)(buffer[pos]);
            // Unlike the other columns, byte 19 gets no padding, so this column is only two
            // characters plus the space.
            strValue.Append(string.Format("{0:X2}", dataValue) + " ");

            pos = 20;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(((Int16)(dataValue)).ToString().PadLeft(5, ' ') + " ");

            pos = 22;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            // Offsets 22 and 24 are unsigned words in wider seven-character columns, so 65535
            // shows as "  65535".
            strValue.Append(dataValue.ToString().PadLeft(7, ' ') + " ");

            pos = 24;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(dataValue.ToString().PadLeft(7, ' ') + " ");

            pos = 26;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 28;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 30;
            dataValue = (UInt16)((buffer[pos]) * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");




            return strValue.ToString();
        }

        public override Byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }


    /// <summary>
    /// Holds a 32-byte block made of one unsigned word, twelve single bytes and two signed words.
    /// </summary>
    class SBS003Group_DeltaCap_Timer : SBSDataStruct
    {
        public SBS003Group_DeltaCap_Timer(SBSDataStruct data1) : base(data1)
        {
            this.buffer = new byte[32];
            // Moves the hub offset on by the bytes this layout adds beyond the wrapped layout's
            // size.
            HubOffsetInit += (GetByteCount() - base.GetByteCount());
        }

        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            return (HUB_Command.Block003 | Command);
        }
        public override SBS_TYPE GetSBSType() { return SBS_TYPE.SBS003_Group15; }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        /// <summary>
        /// Renders offsets 0 to 17 in order. Each value is right-aligned to width 5 and followed by
        /// a space.
        /// </summary>
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder strValue = new StringBuilder();
            int pos = 0;
            UInt16 dataValue;
            dataValue = (UInt16)(buffer[pos] * 256);
            dataValue += buffer[pos + 1];
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 2;
            // Bytes 2 through 13 are each their own unsigned field, shown as decimals from 0 to
            // 255.
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 3;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 4;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 5;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 6;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 7;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 8;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 9;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 10;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 11;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 12;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 13;
            dataValue = (UInt16)(buffer[pos]);
            strValue.Append(dataValue.ToString().PadLeft(5, ' ') + " ");

            pos = 14;
            // Shifting left by 8 and adding the low byte gives the same big-endian word as
            // multiplying by 256. The Int16 cast then turns 0x80 0x00 into -32768.
            dataValue = (UInt16)((buffer[pos] << 8) + buffer[pos + 1]);
            strValue.Append(((Int16)dataValue).ToString().PadLeft(5, ' ') + " ");

            pos = 16;
            dataValue = (UInt16)((buffer[pos] << 8) + buffer[pos + 1]);
            strValue.Append(((Int16)dataValue).ToString().PadLeft(5, ' ') + " ");

            // The returned string covers bytes 0 through 17 only.
            return strValue.ToString();
        }

        public override Byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
}
