/*
 * Formats one 32-byte gauge block, read with the Block002 hub command, as a single row of padded
 * text columns. The constructor sizes the buffer and shifts the shared hub offset. GetHUBCommand
 * combines the block's command with the Block002 group bits. GetStringFromValue first mirrors the
 * buffer into nValue and then decodes it field by field. Words come from BitConverter, so they
 * follow host byte order, which is little-endian on common hardware.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_GaugeBlock0xE3 : SBSDataStruct
    {
        public SBS002Group_GaugeBlock0xE3(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            // Adds the difference between this block's 32 bytes and the base type's byte count to
            // HubOffsetInit, so the shared offset grows by however much larger this block is than
            // its base.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return HUB_Command.Block002 | (uint)Command;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_GaugeBlock0xE3;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // Each value is padded to its own width and followed by one space, so values that fit
            // keep the same column positions from row to row.
            sb.Append(BitConverter.ToUInt16(buffer, 0).ToString("X4").PadRight(6, ' ') + " ");
            sb.Append(buffer[2].ToString("X2").PadRight(5, ' ') + " ");
            sb.Append(buffer[3].ToString("X2").PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 4).ToString("X4").PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 6).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 8).ToString().PadRight(8, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 10).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 12).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 14).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 16).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 18).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 20).ToString().PadRight(7, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 22).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 24).ToString().PadRight(8, ' ') + " ");

            // The last three words are signed tenths shown with one decimal through N1, which uses
            // the current culture's separators; a raw 125 gives 12.5.
            double dbl = BitConverter.ToInt16(buffer, 26) / 10.0;
            sb.Append(dbl.ToString("N1").PadRight(6, ' ') + " ");

            // The word is scaled and then offset: a raw 2981 gives 298.1 - 273.1 = 25.0.
            dbl = BitConverter.ToInt16(buffer, 28) / 10.0 - 273.1;
            sb.Append(dbl.ToString("N1").PadRight(6, ' ') + " ");

            dbl = BitConverter.ToInt16(buffer, 30) / 10.0;
            sb.Append(dbl.ToString("N1").PadRight(6, ' ') + " ");
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            // Returns the current buffer unchanged; str is not parsed.
            return buffer;
        }
    }
}
