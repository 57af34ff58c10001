/*
 * Turns a 32-byte block read from the battery into one line of fixed-width text columns. The
 * constructor builds on an existing SBSDataStruct, gives it its own 32-byte buffer and moves
 * HubOffsetInit forward by the extra bytes. GetHUBCommand merges the Block002 flag with the
 * inherited Command code. GetStringFromValue reads big-endian fields from fixed offsets and prints
 * each as unsigned decimal, signed decimal or hex. Writing back from text is not done:
 * GetBufferFromString returns the buffer as it is.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_CoulombOffset:SBSDataStruct
    {
        public SBS002Group_CoulombOffset(SBSDataStruct data1):base(data1)
        {
            buffer = new byte[32];
            // base.GetByteCount() calls the parent's own size, not this override, so HubOffsetInit
            // grows by 32 minus that parent size.
            HubOffsetInit += this.GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            // Bitwise OR puts the block flag and the register code into one command word, so their
            // bits must not overlap.
            uint uCommand = HUB_Command.Block002 | this.Command;
            return uCommand;
        }

        public override void GetDataFromBuffer()
        {
            // nValue gets a reference to the same array, so later changes to buffer also show
            // through nValue.
            nValue = buffer;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group46;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            var sb = new StringBuilder();
            int nOffset = 0;
            UInt16 nShift;
            // Fields are big-endian: bytes 0x01,0x02 give 1*256+2 = 258. The largest sum,
            // 65280+255 = 65535, still fits UInt16.
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");

            nOffset = 2;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            // The cast reads the same 16 bits as two's complement: bytes 0xFF,0xFE give 65534 as
            // UInt16, which prints as -2.
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");

            nOffset = 4;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");

            nOffset = 6;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");

            nOffset = 8;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            // Printed as four uppercase hex digits with a leading space to fill the 5-wide column,
            // so 0x00AB prints as " 00AB".
            sb.Append(string.Format("{0:X4}", nShift).PadLeft(5, ' ') + " ");

            nOffset = 10;
            nShift = (byte)buffer[nOffset];
            // Single-byte fields print as two hex digits, so 0x0A prints as "   0A".
            sb.Append(string.Format("{0:X2}", nShift).PadLeft(5, ' ') + " ");

            nOffset = 11;
            nShift = (byte)buffer[nOffset];
            sb.Append(string.Format("{0:X2}", nShift).PadLeft(5, ' ') + " ");

            nOffset = 12;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");

            nOffset = 14;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");
            
            nOffset = 16;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");
            
            nOffset = 18;
            nShift = (byte)buffer[nOffset];
            sb.Append(string.Format("{0:X2}", nShift).PadLeft(5, ' ') + " ");

            nOffset = 19;
            nShift = (byte)buffer[nOffset];
            sb.Append(string.Format("{0:X2}", nShift) + " ");

            nOffset = 20;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            // The signed 16-bit field at offsets 20-21 is read the same way as the earlier ones.
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");

            nOffset = 22;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            // The unsigned fields at offsets 22-23 and 24-25 get 7-wide columns, and the later
            // ones get 5.
            sb.Append(nShift.ToString().PadLeft(7, ' ') + " ");

            nOffset = 24;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(nShift.ToString().PadLeft(7, ' ') + " ");

            nOffset = 26;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(nShift.ToString().PadLeft(5, ' ') + " ");

            nOffset = 28;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(nShift.ToString().PadLeft(5, ' ') + " ");

            nOffset = 30;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            sb.Append(nShift.ToString().PadLeft(5, ' ') + " ");
            // The 17 fields cover all 32 bytes, and each one, the last included, is followed by a
            // space.
            return sb.ToString();


        }
        public override byte[] GetBufferFromString(string str)
        {
            // The str argument is ignored, and the current buffer is returned without change.
            return buffer;
        }
    }
}
