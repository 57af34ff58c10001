/*
 * Decodes a 14-byte block into seven unsigned 16-bit words, formats each with the ToString_TempK
 * extension from the Utility namespace, and joins them as padded columns. The constructor sizes
 * the buffer from GetByteCount, and GetStringFromValue calls GetDataFromBuffer before any reads.
 */
using Fennovel.BP.SmartBattery;
using Fennovel.BP.SmartBattery.Utility;
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class SBS40z50_DAStatus2 : SBS40z50BlockRead
    {
        public SBS40z50_DAStatus2(SBSDataStruct data1)
          : base(data1)
        {
            // Fourteen bytes cover the seven reads at offsets 0 through 12; a smaller buffer would
            // make the last ToUInt16 throw.
            this.buffer = new byte[this.GetByteCount()];
        }

        public override int GetByteCount()
        {
            return 14;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_DAStatus2;
        }

        public override string GetStringFromValue()
        {
            this.GetDataFromBuffer();
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // Words are read two bytes apart in host byte order.
            ushort u0 = BitConverter.ToUInt16(this.buffer, 0);
            ushort u1 = BitConverter.ToUInt16(this.buffer, 2);
            ushort u2 = BitConverter.ToUInt16(this.buffer, 4);
            ushort u3 = BitConverter.ToUInt16(this.buffer, 6);
            ushort u4 = BitConverter.ToUInt16(this.buffer, 8);
            ushort u5 = BitConverter.ToUInt16(this.buffer, 10);
            ushort u6 = BitConverter.ToUInt16(this.buffer, 12);
            // PadLeft only adds padding, so a formatted value longer than six characters is kept
            // whole and shifts the later columns.
            stringBuilder.Append(u0.ToString_TempK().PadLeft(6, ' ') + " ");
            stringBuilder.Append(u1.ToString_TempK().PadLeft(6, ' ') + " ");
            stringBuilder.Append(u2.ToString_TempK().PadLeft(6, ' ') + " ");
            stringBuilder.Append(u3.ToString_TempK().PadLeft(6, ' ') + " ");
            stringBuilder.Append(u4.ToString_TempK().PadLeft(6, ' ') + " ");
            stringBuilder.Append(u5.ToString_TempK().PadLeft(6, ' ') + " ");
            stringBuilder.Append(u6.ToString_TempK().PadLeft(6, ' ') + " ");
            return stringBuilder.ToString();
        }
    }
}
