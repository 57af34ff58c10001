/*
 * Decodes a 32-byte block response into fifteen big-endian 16-bit words at byte offsets 2 through
 * 30, with bytes 0 and 1 skipped. It formats them as one line of right-aligned numbers and copies
 * ten of them into the StaticValue entry for the current channel. The constructor must size the
 * buffer before anything reads it. GetStringFromValue reads the buffer directly, so it gives
 * meaningful output only after the buffer has been filled. Calling it also overwrites the stored
 * capacity and energy fields as a side effect.
 */
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS003Group_Tout : SBSDataStruct
    {
        public SBS003Group_Tout(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            // Grows HubOffsetInit by the extra bytes this block has over the base, e.g. if the
            // base reported 2 bytes, 30 is added.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            // Bitwise OR merges the block flag with the base Command value into a single command
            // word.
            return HUB_Command.Block003 | Command;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_Group43;

        public override void GetDataFromBuffer()
        {
            // Arrays are reference types, so nValue shares this buffer rather than holding a copy.
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder str = new StringBuilder();

            int offset = 2;
            // High byte comes first, e.g. bytes 0xFF, 0x38 give 0xFF38, which the short cast below
            // prints as -200.
            ushort value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            // PadLeft sets only a minimum width, so -32768 (six characters) widens its column.
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");

            offset = 4;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            // Stores into the entry selected by channelIndex, so each formatting call refreshes
            // that channel's values.
            StaticValue[channelIndex].RemainingCapacityEQU = (short)value;

            offset = 6;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].FullChargeCapacityEQU = (short)value;

            offset = 8;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].FilteredRC = (short)value;

            offset = 10;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].FilteredFCC = (short)value;

            offset = 12;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].RemainingCapacity = (short)value;

            offset = 14;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].FullChargeCapacity = (short)value;

            offset = 16;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].FilteredRE = (short)value;

            offset = 18;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].FilteredFCE = (short)value;

            offset = 20;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].RemainingEnergy = (short)value;

            offset = 22;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");
            StaticValue[channelIndex].FullChargeEnergy = (short)value;

            // This word is printed as signed but is not stored anywhere.
            offset = 24;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((short)value).ToString().PadLeft(5, ' ') + " ");

            offset = 26;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            // Offsets 26 to 30 are printed unsigned, so 0xFF38 shows as 65336 instead of -200.
            str.Append(((ushort)value).ToString().PadLeft(5, ' ') + " ");

            offset = 28;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((ushort)value).ToString().PadLeft(5, ' ') + " ");

            offset = 30;
            value = (ushort)(buffer[offset] * 0x100);
            value += buffer[offset + 1];
            str.Append(((ushort)value).ToString().PadLeft(5, ' ') + " ");

            return str.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            // The string argument is ignored, and the current buffer is returned unchanged.
            return buffer;
        }

    }
}
