/*
 * Formats one channel's battery state as a single line of space-separated, fixed-width columns for
 * a text table. It reads flag words, counters and capacities from the per-channel arrays in
 * StaticValue at channelIndex, and a few signed and unsigned values straight from buffer. Four
 * status words are split into individual bits first. Those bits then feed both early and late
 * columns alongside the numeric readings. base.GetDataFromBuffer runs first, so everything read
 * afterwards comes after that call.
 */
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class SBS002Group_TrueSBS : SBSDataStruct
    {
        /// <summary>
        /// Column order and widths are positional: every field is padded and followed by one space.
        /// PadLeft never truncates, so a value wider than its column pushes the rest of the row
        /// right.
        /// </summary>
        public override string GetStringFromValue()
        {
            base.GetDataFromBuffer();

            StringBuilder sb = new StringBuilder();
            // One BitArray is reused for all four status words, and each FlagArray.Create call
            // replaces it. Bits must therefore be copied into the int locals before the next word
            // is loaded.
            var controlStatus = new System.Collections.BitArray(16);

            controlStatus = FlagArray.Create(controlStatus, (ushort)StaticValue.ControlStatus[channelIndex]);
            // Each flag is turned into 0 or 1 so it prints as a digit. The bit indexes are fixed
            // positions inside the word passed to the preceding Create call.
            int Cmd_REL_CAP = Convert.ToInt32(controlStatus[2]);
            int Cmd_REL_SOC = Convert.ToInt32(controlStatus[1]);
            controlStatus = FlagArray.Create(controlStatus, (ushort)StaticValue.WorkStatus[channelIndex]);
            int Valid_Hand_Range = Convert.ToInt32(controlStatus[15]);
            int Cell_Fault_Summary = Convert.ToInt32(controlStatus[1]);
            controlStatus = FlagArray.Create(controlStatus, (ushort)StaticValue.ShutdownFlag[channelIndex]);
            int ShutdownPin_fault = Convert.ToInt32(controlStatus[8]);
            int IUTAFault = Convert.ToInt32(controlStatus[9]);
            int IUTFault = Convert.ToInt32(controlStatus[10]);
            int Fuse_Blown = Convert.ToInt32(controlStatus[13]);
            int Fuse_Fault = Convert.ToInt32(controlStatus[14]);
            int Fuse_In_Use = Convert.ToInt32(controlStatus[15]);
            controlStatus = FlagArray.Create(controlStatus, (ushort)StaticValue.Flags[channelIndex]);
            int SEDSM = Convert.ToInt32(controlStatus[0]);
            int Dsgden = Convert.ToInt32(controlStatus[1]);
            int Chgen = Convert.ToInt32(controlStatus[2]);
            int Adscale = Convert.ToInt32(controlStatus[4]);
            int CALMODE = Convert.ToInt32(controlStatus[5]);
            int NOVOLT = Convert.ToInt32(controlStatus[6]);
            int FiltSOCWB = Convert.ToInt32(controlStatus[9]);
            int FiltSOCBB = Convert.ToInt32(controlStatus[10]);
            int SysDwn = Convert.ToInt32(controlStatus[11]);

            // buffer[8] is the high byte and buffer[9] the low byte. Casting the 16-bit result to
            // Int16 reads it as two's complement, so bytes 0xFF, 0xFE give 65534 and print as -2.
            UInt16 low = (UInt16)(buffer[8] * 256);
            low = (UInt16)(low + buffer[9]);
            sb.Append(((Int16)low).ToString().PadLeft(6, ' ') + " ");
            low = (UInt16)(buffer[10] * 256);
            low = (UInt16)(low + buffer[11]);
            sb.Append(((Int16)low).ToString().PadLeft(6, ' ') + " ");
            sb.Append((StaticValue.Current[channelIndex]).ToString().PadLeft(6, ' ') + " ");

            // BTPFlag prints as at least two uppercase hex digits, with no 0x prefix,
            // right-aligned in seven characters.
            sb.Append((StaticValue.BTPFlag[channelIndex]).ToString("X2").PadLeft(7, ' ') + " ");
            sb.Append(Chgen.ToString().PadLeft(6, ' ') + " ");
            sb.Append(Cell_Fault_Summary.ToString().PadLeft(7, ' ') + " ");

            sb.Append((StaticValue.RemainingCapacityEQU[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FullChargeCapacityEQU[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.EQUSOC[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.RemainingCapacity[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FullChargeCapacity[channelIndex]).ToString().PadLeft(5, ' ') + " ");

            sb.Append((StaticValue.UnfilSOC[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FilteredRC[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FilteredFCC[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FilSOC[channelIndex]).ToString().PadLeft(5, ' ') + " ");

            sb.Append((StaticValue.RemainingEnergy[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FullChargeEnergy[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.UnfilSOCW[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FilteredRE[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FilteredFCE[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.FilSOCW[channelIndex]).ToString().PadLeft(5, ' ') + " ");

            sb.Append((StaticValue.CycleCount[channelIndex]).ToString().PadLeft(8, ' ') + " ");
            sb.Append((StaticValue.RaCyCnt[channelIndex]).ToString().PadLeft(7, ' ') + " ");

            // The flag columns are laid out with StringExtention.PadCenter at per-column widths,
            // while the numeric columns above use PadLeft.
            sb.Append(StringExtention.PadCenter(Cell_Fault_Summary.ToString(), 7, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Valid_Hand_Range.ToString(), 7, ' ') + " ");
            sb.Append(StringExtention.PadCenter(SEDSM.ToString(), 5, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Cmd_REL_CAP.ToString(), 7, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Cmd_REL_SOC.ToString(), 5, ' ') + " ");
            sb.Append(StringExtention.PadCenter(FiltSOCWB.ToString(), 4, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Chgen.ToString(), 6, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Dsgden.ToString(), 6, ' ') + " ");
            sb.Append(StringExtention.PadCenter(NOVOLT.ToString(), 5, ' ') + " ");
            sb.Append(StringExtention.PadCenter(CALMODE.ToString(), 5, ' ') + " ");
            sb.Append(StringExtention.PadCenter(FiltSOCBB.ToString(), 6, ' ') + " ");
            sb.Append(StringExtention.PadCenter(SysDwn.ToString(), 8, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Adscale.ToString(), 6, ' ') + " ");
            sb.Append(StringExtention.PadCenter(ShutdownPin_fault.ToString(), 4, ' ') + " ");
            sb.Append(StringExtention.PadCenter(IUTAFault.ToString(), 7, ' ') + " ");
            sb.Append(StringExtention.PadCenter(IUTFault.ToString(), 8, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Fuse_Blown.ToString(), 8, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Fuse_Fault.ToString(), 7, ' ') + " ");
            sb.Append(StringExtention.PadCenter(Fuse_In_Use.ToString(), 8, ' ') + " ");

            // Only the low 8 bits of ShutdownFlag choose the label, so bits 8 to 15, read above as
            // fuse and fault flags, do not affect it. A value of 0x0101 selects "Fuse". Any low
            // byte other than 0, 1, 2 or 4 prints "Err", including combinations such as 3.
            switch ((byte)StaticValue.ShutdownFlag[channelIndex] & 0xFF)
            {
                case 0: sb.Append("SECLR  "); break;
                case 1: sb.Append("Fuse   "); break;
                case 2: sb.Append("SEINT  "); break;
                case 4: sb.Append("SHUT   "); break;
                default: sb.Append("Err    "); break;
            }

            // Only the low byte of SELog is shown, written as 0x followed by two hex digits and
            // then two spaces.
            sb.Append("0x" + ((byte)StaticValue.SELog[channelIndex]).ToString("X2") + "  ");
            // Bytes 22 and 23 are printed as unsigned decimal values from 0 to 255, with no
            // conversion.
            sb.Append(buffer[22].ToString().PadLeft(7, ' ') + " ");
            sb.Append(buffer[23].ToString().PadLeft(7, ' ') + " ");
            // Two more big-endian signed 16-bit values are decoded the same way as bytes 8 to 11:
            // 18 and 19, then 20 and 21.
            low = (UInt16)(buffer[18] * 256);
            low = (UInt16)(low + buffer[19]);
            sb.Append(((Int16)low).ToString().PadLeft(6, ' ') + " ");
            low = (UInt16)(buffer[20] * 256);
            low = (UInt16)(low + buffer[21]);
            sb.Append(((Int16)low).ToString().PadLeft(7, ' ') + " ");

            sb.Append((StaticValue.Voltage[channelIndex]).ToString().PadLeft(5, ' ') + " ");
            sb.Append((StaticValue.Current[channelIndex]).ToString().PadLeft(6, ' ') + " ");
            // Temperature is multiplied by ten and cast to Int16, so one decimal place is kept as
            // a whole number. A reading of 25.3 prints as 253.
            sb.Append(((Int16)(StaticValue.Temperature[channelIndex] * 10)).ToString().PadLeft(6, ' ') + " ");

            // AvailablePower is cast to signed Int16, while TTConstantPower is cast to UInt16, so
            // the same bit pattern can print as a negative number in the first column but not in
            // the second.
            sb.Append(((Int16)StaticValue.AvailablePower[channelIndex]).ToString().PadLeft(6, ' ') + " ");
            sb.Append(((UInt16)StaticValue.TTConstantPower[channelIndex]).ToString().PadLeft(6, ' ') + " ");

            return sb.ToString();
        }
    }
}
