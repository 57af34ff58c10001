/*
 * Builds one fixed-width text row for the current channel. It calls GetDataFromBuffer, then turns
 * four 16-bit status words from the shared StaticValue tables into 0/1 flag values. It then
 * appends, in a fixed column order, raw values from this.buffer, capacity, energy and SOC figures,
 * counters, the flags, a shutdown label and live measurements. Each column is padded to its own
 * width and followed by a space. Every per-channel value is read at channelIndex, and this.buffer
 * is read up to index 23.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class SBS003Group_TrueSBS : SBSDataStruct
    {
        public override string GetStringFromValue()
        {
            // Runs before any buffer byte or table value is read, so the row reflects whatever
            // state this call leaves in place.
            this.GetDataFromBuffer();
            StringBuilder tmpBuf = new StringBuilder();
            // The alias variables only hold tmp as it stood; each is handed to FlagArray.Create
            // with the next status word, and bits are then read by index from what Create returns.
            BitArray tmp = new BitArray(16);
            BitArray bflags = tmp;
            BitArray bflagsc = bflags;
            // ControlStatus supplies two flags; Convert.ToInt32 on a bool gives 1 for a set bit
            // and 0 otherwise, so every flag column prints a single digit.
            ushort v = (ushort)StaticValue.ControlStatus[channelIndex];
            tmp = FlagArray.Create(bflagsc, v);
            int VOK = Convert.ToInt32(tmp[2]);
            int DSG = Convert.ToInt32(tmp[1]);
            BitArray bflagsk = tmp;
            BitArray bflagsb = bflagsk;
            ushort v1 = (ushort)StaticValue.WorkStatus[channelIndex];
            tmp = FlagArray.Create(bflagsb, v1);
            int POR = Convert.ToInt32(tmp[15]);
            int DSGF = Convert.ToInt32(tmp[1]);
            BitArray bflags2c = tmp;
            BitArray bflags2b = bflags2c;
            // Only bits 8 to 15 of ShutdownFlag are read as flags here; its low byte is decoded
            // separately by the switch further down.
            ushort v2 = (ushort)StaticValue.ShutdownFlag[channelIndex];
            tmp = FlagArray.Create(bflags2b, v2);
            int DOC = Convert.ToInt32(tmp[8]);
            int DOV = Convert.ToInt32(tmp[9]);
            int DOET = Convert.ToInt32(tmp[10]);
            int DE = Convert.ToInt32(tmp[13]);
            int DT = Convert.ToInt32(tmp[14]);
            int DV = Convert.ToInt32(tmp[15]);
            BitArray bflags3c = tmp;
            BitArray bflags3b = bflags3c;
            // Nine bits of Flags are read; bits 3, 7 and 8 and those above 11 are not shown.
            ushort v3 = (ushort)StaticValue.Flags[channelIndex];
            tmp = FlagArray.Create(bflags3b, v3);
            int DFETOF = Convert.ToInt32(tmp[0]);
            int COV = Convert.ToInt32(tmp[1]);
            int COVL = Convert.ToInt32(tmp[2]);
            int CUV = Convert.ToInt32(tmp[4]);
            int CUVL = Convert.ToInt32(tmp[5]);
            int OCV = Convert.ToInt32(tmp[6]);
            int EOC = Convert.ToInt32(tmp[9]);
            int EOCL = Convert.ToInt32(tmp[10]);
            int EOV = Convert.ToInt32(tmp[11]);
            // Bytes 8 and 9 form a big-endian 16-bit value that is then printed as signed: 0xFF,
            // 0x38 gives 65336, and the cast to short prints -200.
            ushort tvalue = (ushort)((int)this.buffer[8] * 256);
            tvalue += this.buffer[9];
            tmpBuf.Append(((short)tvalue).ToString().PadLeft(6, ' ') + " ");
            tvalue = (ushort)((int)this.buffer[10] * 256);
            tvalue += this.buffer[11];
            tmpBuf.Append(((short)tvalue).ToString().PadLeft(6, ' ') + " ");
            // Current is printed here and again among the live measurements near the end of the
            // row.
            tmpBuf.Append(StaticValue.Current[channelIndex].ToString().PadLeft(6, ' ') + " ");
            // BTPFlag prints as two uppercase hex digits right-aligned in 7 columns, e.g. 5
            // becomes "     05".
            tmpBuf.Append(StaticValue.BTPFlag[channelIndex].ToString("X2").PadLeft(7, ' ') + " ");
            // COVL and DSGF appear twice in the row: here right-aligned, and again centered in the
            // flag block below.
            tmpBuf.Append(COVL.ToString().PadLeft(6, ' ') + " ");
            tmpBuf.Append(DSGF.ToString().PadLeft(7, ' ') + " ");
            tmpBuf.Append(StaticValue.RemainingCapacityEQU[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FullChargeCapacityEQU[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.EQUSOC[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.RemainingCapacity[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FullChargeCapacity[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.UnfilSOC[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FilteredRC[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FilteredFCC[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FilSOC[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.RemainingEnergy[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FullChargeEnergy[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.UnfilSOCW[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FilteredRE[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FilteredFCE[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.FilSOCW[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.CycleCount[channelIndex].ToString().PadLeft(8, ' ') + " ");
            tmpBuf.Append(StaticValue.RaCyCnt[channelIndex].ToString().PadLeft(7, ' ') + " ");
            // From here each flag is centered with PadCenter; the widths differ per column, so
            // changing one shifts every later column.
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DSGF.ToString(), 7, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(POR.ToString(), 7, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DFETOF.ToString(), 5, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(VOK.ToString(), 7, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DSG.ToString(), 5, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(EOC.ToString(), 4, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(COVL.ToString(), 6, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(COV.ToString(), 6, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(OCV.ToString(), 5, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(CUVL.ToString(), 5, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(EOCL.ToString(), 6, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(EOV.ToString(), 8, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(CUV.ToString(), 6, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DOC.ToString(), 4, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DOV.ToString(), 7, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DOET.ToString(), 8, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DE.ToString(), 8, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DT.ToString(), 7, ' ') + " ");
            tmpBuf.Append(Fennovel.BP.SmartBattery.Utility.StringExtention.PadCenter(DV.ToString(), 8, ' ') + " ");
            // Only the low byte of ShutdownFlag picks the label. Values 0, 1, 2 and 4 have names,
            // and anything else, such as 3 with two bits set, prints "Err". Every label is seven
            // characters wide, so the columns stay aligned.
            switch ((byte)StaticValue.ShutdownFlag[channelIndex] & 0xFF)
            {
                case 0:
                    tmpBuf.Append("SECLR  ");
                    break;
                case 1:
                    tmpBuf.Append("Fuse   ");
                    break;
                case 2:
                    tmpBuf.Append("SEINT  ");
                    break;
                case 4:
                    tmpBuf.Append("SHUT   ");
                    break;
                default:
                    tmpBuf.Append("Err    ");
                    break;
            }
            // SELog's low byte prints as "0x" plus two uppercase hex digits, e.g. 10 gives "0x0A",
            // followed by two spaces instead of one.
            tmpBuf.Append("0x" + ((byte)StaticValue.SELog[channelIndex]).ToString("X2") + "  ");
            // Bytes 22 and 23 are printed singly as unsigned values from 0 to 255.
            tmpBuf.Append(((int)this.buffer[22]).ToString().PadLeft(7, ' ') + " ");
            tmpBuf.Append(((int)this.buffer[23]).ToString().PadLeft(7, ' ') + " ");
            // Bytes 18 to 19 and 20 to 21 are paired big-endian and shown signed, as at byte 8.
            // The second pair is padded to 7 instead of 6.
            tvalue = (ushort)((int)this.buffer[18] * 256);
            tvalue += this.buffer[19];
            tmpBuf.Append(((short)tvalue).ToString().PadLeft(6, ' ') + " ");
            tvalue = (ushort)((int)this.buffer[20] * 256);
            tvalue += this.buffer[21];
            tmpBuf.Append(((short)tvalue).ToString().PadLeft(7, ' ') + " ");
            tmpBuf.Append(StaticValue.Voltage[channelIndex].ToString().PadLeft(5, ' ') + " ");
            tmpBuf.Append(StaticValue.Current[channelIndex].ToString().PadLeft(6, ' ') + " ");
            // Temperature is divided by 10 before the short cast, which drops any fraction: 2987
            // prints as 298.
            tmpBuf.Append(((short)(StaticValue.Temperature[channelIndex] / 10)).ToString().PadLeft(6, ' ') + " ");
            // AvailablePower is shown as a signed 16-bit value and TTConstantPower as unsigned, so
            // the same bit pattern can print differently in the two columns.
            tmpBuf.Append(((short)StaticValue.AvailablePower[channelIndex]).ToString().PadLeft(6, ' ') + " ");
            tmpBuf.Append(((ushort)StaticValue.TTConstantPower[channelIndex]).ToString().PadLeft(6, ' ') + " ");
            // The row ends with a trailing space and no line break, so the caller must add any
            // separator between rows.
            return tmpBuf.ToString();
        }
    }
}
