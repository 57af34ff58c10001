/*
 * Decodes a 24-byte block into twelve 16-bit fields and renders them as one fixed-width text row.
 * GetStringFromValue calls GetDataFromBuffer and reads the fields at fixed even offsets. It copies
 * the four Qmax values into the shared SBSDataStruct.StaticValue entry for channelIndex, then
 * appends every field right-aligned. Those shared values change only when this method runs.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS40z50_GaugeStatus3 : SBS40z50BlockRead
    {
        public SBS40z50_GaugeStatus3(SBSDataStruct data1) :
            base(data1)
        {
            buffer = new byte[GetByteCount()];
        }
        public override int GetByteCount()
        {
            return 24;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_GaugeStatus3;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();

            var cStr = new StringBuilder();

            // ToInt16 uses machine byte order and is signed, so on little-endian hardware bytes
            // 0x10,0x27 give 10000 and 0xFF,0xFF give -1.
            var Qmax0 = BitConverter.ToInt16(buffer, 0);
            var Qmax1 = BitConverter.ToInt16(buffer, 2);
            var Qmax2 = BitConverter.ToInt16(buffer, 4);
            var Qmax3 = BitConverter.ToInt16(buffer, 6);

            var ResScale0 = BitConverter.ToInt16(buffer, 8);
            var ResScale1 = BitConverter.ToInt16(buffer, 10);
            var ResScale2 = BitConverter.ToInt16(buffer, 12);
            var ResScale3 = BitConverter.ToInt16(buffer, 14);

            var IAvgDsch = BitConverter.ToInt16(buffer, 16);

            // These three are unsigned, so 0xFF,0xFF gives 65535 here.
            var OCVTaken0 = BitConverter.ToUInt16(buffer, 18);
            var OCVTaken1 = BitConverter.ToUInt16(buffer, 20);
            var OCVTaken2 = BitConverter.ToUInt16(buffer, 22);

            // ResScale, IAvgDsch and OCVTaken are only formatted, not stored.
            SBSDataStruct.StaticValue[channelIndex].Qmax0 = Qmax0;

            SBSDataStruct.StaticValue[channelIndex].Qmax1 = Qmax1;

            SBSDataStruct.StaticValue[channelIndex].Qmax2 = Qmax2;

            SBSDataStruct.StaticValue[channelIndex].Qmax3 = Qmax3;
            
            // Width 6 fits the longest Int16 text, -32768, so each field takes seven characters
            // and the row is 84 characters long.
            cStr.Append((Qmax0.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((Qmax1.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((Qmax2.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((Qmax3.ToString()).PadLeft(6, ' ') + " ");
             cStr.Append((ResScale0.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((ResScale1.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((ResScale2.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((ResScale3.ToString()).PadLeft(6, ' ') + " ");

            cStr.Append((IAvgDsch.ToString()).PadLeft(6, ' ') + " ");
            
            cStr.Append((OCVTaken0.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((OCVTaken1.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((OCVTaken2.ToString()).PadLeft(6, ' ') + " ");

            return cStr.ToString();
        }
    }
}
