/*
 * Decodes a 32-byte block read into sixteen signed 16-bit words and renders them as one
 * fixed-width text row. The constructor sizes the buffer to the block length and grows a shared
 * static offset counter on SBSDataStruct. GetStringFromValue calls GetDataFromBuffer before
 * reading the buffer, so the row shows whatever that call leaves there.
 */
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class SBS40z50_DAStatus1 : SBS40z50BlockRead
    {
        public SBS40z50_DAStatus1(SBSDataStruct data1)
          : base(data1)
        {
            // Buffer length is GetByteCount, 32, which is exactly what the sixteen two-byte reads
            // at offsets 0 through 30 need; a shorter buffer would make the last reads throw.
            this.buffer = new byte[this.GetByteCount()];
            // Adds to the static HubOffsetInit total the bytes this block needs beyond the base
            // type's own count, so every instance constructed grows that shared total again.
            SBSDataStruct.HubOffsetInit += this.GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_DAStatus1;
        }

        public override string GetStringFromValue()
        {
            this.GetDataFromBuffer();
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // Words are read in the platform's byte order; on little-endian hardware, bytes
            // 0x10,0x27 give 10000 and bytes 0xFF,0xFF give -1.
            short num1 = BitConverter.ToInt16(this.buffer, 0);
            short num2 = BitConverter.ToInt16(this.buffer, 2);
            short num3 = BitConverter.ToInt16(this.buffer, 4);
            short num4 = BitConverter.ToInt16(this.buffer, 6);
            short num5 = BitConverter.ToInt16(this.buffer, 8);
            short num6 = BitConverter.ToInt16(this.buffer, 10);
            short num7 = BitConverter.ToInt16(this.buffer, 12);
            short num8 = BitConverter.ToInt16(this.buffer, 14);
            short num9 = BitConverter.ToInt16(this.buffer, 16);
            short num10 = BitConverter.ToInt16(this.buffer, 18);
            short num11 = BitConverter.ToInt16(this.buffer, 20);
            short num12 = BitConverter.ToInt16(this.buffer, 22);
            short num13 = BitConverter.ToInt16(this.buffer, 24);
            short num14 = BitConverter.ToInt16(this.buffer, 26);
            short num15 = BitConverter.ToInt16(this.buffer, 28);
            short num16 = BitConverter.ToInt16(this.buffer, 30);
            // Each value is right-aligned in six characters, enough for -32768, then followed by a
            // space, so the sixteen columns make a 112-character row that ends in a space.
            stringBuilder.Append(num1.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num2.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num3.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num4.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num5.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num6.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num7.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num8.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num9.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num10.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num11.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num12.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num13.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num14.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num15.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num16.ToString().PadLeft(6, ' ') + " ");
            return stringBuilder.ToString();
        }
    }
}
