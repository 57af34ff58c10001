/*
 * Decodes a 32-byte block read into sixteen 16-bit words, records four of them as the channel's
 * capacity and energy figures, and renders all sixteen as one fixed-width text row. The
 * constructor sizes the buffer and grows the shared HubOffsetInit counter. GetStringFromValue
 * calls GetDataFromBuffer, decodes the words, and then writes into SBSDataStruct.StaticValue, so
 * producing the text also updates shared per-channel state.
 */
using Fennovel.BP.SmartBattery;
using Fennovel.BP.SmartBattery.Utility;
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class SBS40z50_GaugeStatus1 : SBS40z50BlockRead
    {
        public SBS40z50_GaugeStatus1(SBSDataStruct data1)
          : base(data1)
        {
            this.buffer = new byte[this.GetByteCount()];
            // Each construction adds this block's extra bytes over the base count to the static
            // HubOffsetInit total.
            SBSDataStruct.HubOffsetInit += this.GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_GaugeStatus1;
        }

        public override string GetStringFromValue()
        {
            this.GetDataFromBuffer();
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            short i0 = BitConverter.ToInt16(this.buffer, 0);
            short i1 = BitConverter.ToInt16(this.buffer, 2);
            short i2 = BitConverter.ToInt16(this.buffer, 4);
            short i3 = BitConverter.ToInt16(this.buffer, 6);
            short i4 = BitConverter.ToInt16(this.buffer, 8);
            short i5 = BitConverter.ToInt16(this.buffer, 10);
            // Words at offsets 12 and 14 are read unsigned, unlike the rest, and are later
            // formatted with ToString_TempK rather than plain ToString.
            ushort u6 = BitConverter.ToUInt16(this.buffer, 12);
            ushort u7 = BitConverter.ToUInt16(this.buffer, 14);
            short i8 = BitConverter.ToInt16(this.buffer, 16);
            short i9 = BitConverter.ToInt16(this.buffer, 18);
            short i10 = BitConverter.ToInt16(this.buffer, 20);
            short i11 = BitConverter.ToInt16(this.buffer, 22);
            short i12 = BitConverter.ToInt16(this.buffer, 24);
            short i13 = BitConverter.ToInt16(this.buffer, 26);
            short i14 = BitConverter.ToInt16(this.buffer, 28);
            short i15 = BitConverter.ToInt16(this.buffer, 30);
            // Only words 0, 1, 4 and 5 are stored. channelIndex picks the StaticValue entry and
            // must be in range for it, and each call overwrites that channel's previous values.
            SBSDataStruct.StaticValue[this.channelIndex].RemainingCapacity = i0;
            SBSDataStruct.StaticValue[this.channelIndex].RemainingEnergy = i1;
            SBSDataStruct.StaticValue[this.channelIndex].FullChargeCapacity = i4;
            SBSDataStruct.StaticValue[this.channelIndex].FullChargeEnergy = i5;
            // Each field is six characters wide and right-aligned, then followed by a space, so -1
            // appears as four spaces, then -1, then a space.
            stringBuilder.Append(i0.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i1.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i2.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i3.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i4.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i5.ToString().PadLeft(6, ' ') + " ");
            // The padding also applies to the ToString_TempK text; if that text is longer than six
            // characters, PadLeft leaves it unchanged and the column widens.
            stringBuilder.Append(u6.ToString_TempK().PadLeft(6, ' ') + " ");
            stringBuilder.Append(u7.ToString_TempK().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i8.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i9.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i10.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i11.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i12.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i13.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i14.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(i15.ToString().PadLeft(6, ' ') + " ");
            return stringBuilder.ToString();
        }
    }
}
