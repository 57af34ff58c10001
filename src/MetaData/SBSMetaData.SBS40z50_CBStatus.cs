/*
 * Decodes an 8-byte block into four unsigned 16-bit words and prints them as fixed-width columns;
 * the constructor sizes the buffer from GetByteCount, and GetStringFromValue calls
 * GetDataFromBuffer before reading it.
 */
using Fennovel.BP.SmartBattery;
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class SBS40z50_CBStatus : SBS40z50BlockRead
    {
        public SBS40z50_CBStatus(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[GetByteCount()];
        }

        public override int GetByteCount()
        {
            return 8;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_CBStatus;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // BitConverter follows the host byte order, so on a little-endian machine the bytes 34
            // 12 hex give 4660.
            ushort num = BitConverter.ToUInt16(buffer, 0);
            ushort num2 = BitConverter.ToUInt16(buffer, 2);
            ushort num3 = BitConverter.ToUInt16(buffer, 4);
            ushort num4 = BitConverter.ToUInt16(buffer, 6);
            // Each value is right-aligned to six characters plus a space, so 4660 becomes "  4660
            // "; a ushort never exceeds five digits, so each column stays seven wide.
            stringBuilder.Append(((int)num).ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(((int)num2).ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(((int)num3).ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(((int)num4).ToString().PadLeft(6, ' ') + " ");
            return stringBuilder.ToString();
        }
    }
}
