/*
 * Decodes a four-byte status block into single flag bits and renders them as one text row.
 * GetStringFromValue calls GetDataFromBuffer and appends the raw bytes as hex, from the highest
 * index to the lowest. It writes the same 32-bit value to the console, then reads selected bits
 * through a BitArray and appends each one in a column of its own width. GetValueBitwise gives
 * callers the same bits without formatting.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS40z50_GaugingStatus : SBS40z50BlockRead
    {
        public SBS40z50_GaugingStatus(SBSDataStruct data1):
            base(data1)
        {
            buffer = new byte[GetByteCount()];
        }
        public override int GetByteCount()
        {
            return 4;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_GaugingStatus;
        }
        public override BitArray GetValueBitwise()
        {
            return new BitArray(buffer);
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder cStr = new StringBuilder();

            cStr.Append("| ");
            cStr.Append((buffer[3].ToString("X2")) + " ");
            cStr.Append((buffer[2].ToString("X2")) + " ");
            cStr.Append((buffer[1].ToString("X2")) + " ");
            cStr.Append((buffer[0].ToString("X2")) + " ");
            // On little-endian hardware this prints the same digits as the hex bytes above, so
            // bytes {0x01,0x02,0x03,0x04} print 04030201.
            Console.WriteLine(BitConverter.ToUInt32(buffer, 0).ToString("X8"));

            // BitArray numbers the bits of byte 0 first, least significant bit first within each
            // byte, so index 20 is bit 4 of buffer[2] and index 8 is bit 0 of buffer[1].
            BitArray bitArray = new BitArray(buffer);
            // Only bits 0 to 20 are read, and bits 9 and 14 are skipped, so those two bits and
            // bits 21 to 31 never appear in the row.
            string QEN = bitArray[20].ToString_Binary();
            string VOK = bitArray[19].ToString_Binary();
            string RDIS = bitArray[18].ToString_Binary();
            string CCA = bitArray[17].ToString_Binary();

            string BATTPRES = bitArray[16].ToString_Binary();
            string AUTH_GD = bitArray[15].ToString_Binary();
            string OCVGD = bitArray[13].ToString_Binary();
            string TDA = bitArray[12].ToString_Binary();

            string CF = bitArray[11].ToString_Binary();
            string RX = bitArray[10].ToString_Binary();
            string QMAX = bitArray[8].ToString_Binary();
            string RES = bitArray[7].ToString_Binary();

            string VDQ = bitArray[6].ToString_Binary();
            string EDV2 = bitArray[5].ToString_Binary();
            string FD = bitArray[4].ToString_Binary();
            string TC = bitArray[3].ToString_Binary();

            string QS = bitArray[2].ToString_Binary();
            string R = bitArray[1].ToString_Binary();
            string D = bitArray[0].ToString_Binary();

            cStr.Append($"| ");
            // Each flag has its own column width, so changing a width or the order here shifts the
            // alignment of every later column in the row.
            cStr.Append($"{QEN.PadCenter(5)} "); 
            cStr.Append($"{VOK.PadCenter(4)} ");
            cStr.Append($"{RDIS.PadCenter(2)} "); 
            cStr.Append($"{CCA.PadCenter(4)} "); 
            
            cStr.Append($"{BATTPRES.PadCenter(3)} "); 
            cStr.Append($"{AUTH_GD.PadCenter(4)} "); 
            cStr.Append($"{OCVGD.PadCenter(7)} "); 
            cStr.Append($"{TDA.PadCenter(3)} "); 
            
            cStr.Append($"{CF.PadCenter(3)} "); 
            cStr.Append($"{RX.PadCenter(5)} "); 
            cStr.Append($"{QMAX.PadCenter(4)} "); 
            cStr.Append($"{RES.PadCenter(2)} "); 
            
            cStr.Append($"{VDQ.PadCenter(3)} "); 
            cStr.Append($"{EDV2.PadCenter(3)} ");
            cStr.Append($"{FD.PadCenter(6)} "); 
            cStr.Append($"{TC.PadCenter(2)} "); 
             
            cStr.Append($"{QS.PadCenter(2)} ");
            cStr.Append($"{R.PadCenter(2)} ");
            cStr.Append($"{D.PadCenter(2)} ");

            return cStr.ToString();
        }
    }
}
