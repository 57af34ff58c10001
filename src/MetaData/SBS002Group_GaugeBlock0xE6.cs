/*
 * Shows a 32-byte Block002 gauge block as fifteen hexadecimal words, after the constructor has
 * allocated the buffer and adjusted the shared hub offset.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_GaugeBlock0xE6 : SBSDataStruct
    {
        public SBS002Group_GaugeBlock0xE6(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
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
            return SBS_TYPE.SBS002_GaugeBlock0xE6;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // The loop stops at offset 28, so the word at bytes 30 and 31 is never shown. Each
            // word prints as four hex digits in host byte order, padded to five and followed by a
            // space: the bytes 34 12 print as 1234 on a little-endian host.
            for (int i = 0; i < 30; i += 2)
            {
                sb.Append(BitConverter.ToUInt16(buffer, i).ToString("X4").PadRight(5, ' ') + " ");
            }
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

}
