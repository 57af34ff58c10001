/*
 * Decodes a 32-byte gauge block, fetched with the Block002 hub command, into sixteen signed
 * decimal columns. Construction allocates the buffer and adjusts the shared hub offset by the size
 * difference from the base type. GetStringFromValue refreshes nValue from the buffer before
 * formatting. Every word comes from BitConverter.ToInt16 in host byte order.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_GaugeBlock0xE5 : SBSDataStruct
    {
        public SBS002Group_GaugeBlock0xE5(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            // Adds this block's extra size over the base type to the shared HubOffsetInit.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_GaugeBlock0xE5;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // Offsets step by two from 0 to 30, so all 32 bytes are shown; on a little-endian host
            // the bytes F6 FF print as -10. Column widths vary from 5 to 7 characters, plus a
            // trailing space.
            sb.Append(BitConverter.ToInt16(buffer, 0).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 2).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 4).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 6).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 8).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 10).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 12).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 14).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 16).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 18).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 20).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 22).ToString().PadRight(7, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 24).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 26).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 28).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 30).ToString().PadRight(6, ' ') + " ");
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            // Hands back the existing buffer; the string argument is ignored.
            return buffer;
        }
    }
}
