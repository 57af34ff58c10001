/*
 * Holds a fixed 32-byte block addressed by the Block003 hub command and renders it as one padded
 * text row. The constructor copies state from another struct, then widens HubOffsetInit by the
 * extra bytes. GetStringFromValue prints lifetime fields from StaticValue at channelIndex, then
 * seven big-endian 16-bit values from bytes 0–13, then four zero columns.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS003Group_BlackBox : SBSDataStruct
    {
        public SBS003Group_BlackBox(SBSDataStruct data1)
            : base(data1)
        {
            this.buffer = new byte[32];
            // The offset grows by 32 minus the base size; for example, a base size of 2 adds 30.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override UInt32 GetHUBCommand()
        {
            // Bitwise OR merges the block id with the command held by the base.
            return HUB_Command.Block003 | base.Command;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_Group30;
        public override void GetDataFromBuffer()
        {
            // Array assignment shares the reference, so nValue and buffer are the same bytes.
            this.nValue = buffer;
        }
        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder str = new StringBuilder("");
            str.Append(StaticValue[channelIndex].LTTimer.ToString().PadLeft(7, ' ') + " ");
            str.Append(StaticValue[channelIndex].LifeTimeEn.ToString("X4").PadLeft(6, ' ') + " ");
            UInt16 tempHigh;
            // The high byte comes first: bytes 0xFF, 0x38 give 0xFF38, which prints as -200 after
            // the Int16 cast.
            tempHigh = (UInt16)(this.buffer[0] * 256);
            tempHigh += this.buffer[1];
            str.Append(((Int16)(tempHigh)).ToString().PadLeft(6, ' ') + " ");
            tempHigh = (UInt16)(this.buffer[2] * 256);
            tempHigh += this.buffer[3];
            str.Append(((Int16)(tempHigh)).ToString().PadLeft(6, ' ') + " ");
            tempHigh = (UInt16)(this.buffer[4] * 256);
            tempHigh += this.buffer[5];
            str.Append(((Int16)(tempHigh)).ToString().PadLeft(6, ' ') + " ");
            tempHigh = (UInt16)(this.buffer[6] * 256);
            tempHigh += this.buffer[7];
            str.Append(((Int16)(tempHigh)).ToString().PadLeft(6, ' ') + " ");
            tempHigh = (UInt16)(this.buffer[8] * 256);
            tempHigh += this.buffer[9];
            str.Append(((Int16)(tempHigh)).ToString().PadLeft(7, ' ') + " ");
            tempHigh = (UInt16)(this.buffer[10] * 256);
            tempHigh += this.buffer[11];
            str.Append(((Int16)(tempHigh)).ToString().PadLeft(7, ' ') + " ");
            tempHigh = (UInt16)(this.buffer[12] * 256);
            tempHigh += this.buffer[13];
            // This field stays unsigned, so 0xFF38 prints as 65336.
            str.Append(((UInt16)(tempHigh)).ToString().PadLeft(5, ' ') + " ");
            // Four zero-filled columns keep the row's column count fixed.
            str.Append((0).ToString().PadLeft(6, ' ') + " ");
            str.Append((0).ToString().PadLeft(6, ' ') + " ");
            str.Append((0).ToString().PadLeft(6, ' ') + " ");
            str.Append((0).ToString().PadLeft(6, ' ') + " ");
            return str.ToString();
        }
        public override Byte[] GetBufferFromString(String str)
        {
            // The string is ignored, and the current buffer is returned unchanged.
            return this.buffer;
        }
    }
}
