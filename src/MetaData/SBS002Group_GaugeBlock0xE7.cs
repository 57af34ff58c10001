/*
 * Formats a Block002 gauge block as two signed words followed by two single bytes in decimal. The
 * buffer is allocated with 32 bytes, but GetByteCount reports 4. That 4 is the count the
 * constructor's offset adjustment uses, and any caller relying on the count sees it too.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_GaugeBlock0xE7 : SBSDataStruct
    {
        public SBS002Group_GaugeBlock0xE7(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 4;
        }

        public override uint GetHUBCommand()
        {
            return HUB_Command.Block002 | (uint)Command;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_GaugeBlock0xE7;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // Bytes 0 to 3 are read as two Int16 values in host byte order, and bytes 4 and 5 are
            // then printed as unsigned values from 0 to 255.
            sb.Append(BitConverter.ToInt16(buffer, 0).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 2).ToString().PadRight(6, ' ') + " ");
            sb.Append(buffer[4].ToString().PadRight(7, ' ') + " ");
            sb.Append(buffer[5].ToString().PadRight(7, ' ') + " ");
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

}
