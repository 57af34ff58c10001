/*
 * Turns a 32-byte block read into one text line. The first 16-bit word is printed in hex, and
 * fifteen signed 16-bit words follow, each in a 6-wide column. The constructor follows the same
 * buffer-size and HubOffsetInit pattern as the other block reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS40z50_Ra : SBS40z50BlockRead
    {
        public SBS40z50_Ra(SBSDataStruct data1) : 
            base(data1)
        {
            buffer = new byte[GetByteCount()];
            HubOffsetInit += GetByteCount()-base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_Ra;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();

            var sb = new StringBuilder();
            
            var checkSum = BitConverter.ToInt16(buffer, 0);

            var listVal = new List<Int16>();

            // i runs 0, 2, … 28, so the reads start at offsets 2 to 30, and the fifteenth value
            // uses the last two bytes, 30 and 31.
            for (int i = 0; i < 15 * 2; i += 2)
                listVal.Add(BitConverter.ToInt16(buffer, 2 + i));

            // The first word prints as four hex digits. For example, -1 shows as "FFFF".
            sb.Append((checkSum.ToString("X4")).PadLeft(6, ' ') + " ");
            listVal.ForEach(item => sb.Append((item.ToString()).PadLeft(6, ' ') + " "));

            return sb.ToString();
        }
    }
}
