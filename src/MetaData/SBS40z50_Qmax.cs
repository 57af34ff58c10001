/*
 * Turns a 32-byte block read into one text line of fifteen right-aligned columns. The constructor
 * sizes the buffer to that block and adds the size difference from the base class to
 * HubOffsetInit. GetStringFromValue calls GetDataFromBuffer, then reads each field at a fixed
 * offset with BitConverter, which uses the machine's byte order. Bytes 29 to 31 are not read.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS40z50_Qmax : SBS40z50BlockRead
    {
        public SBS40z50_Qmax(SBSDataStruct data1) : 
            base(data1)
        {
            buffer = new byte[GetByteCount()];
            // HubOffsetInit grows by this class's 32 bytes minus whatever the base class reports.
            // For example, a base count of 2 adds 30.
            HubOffsetInit += GetByteCount()-base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_Qmax;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();

            var cStr = new StringBuilder();

            var QmaxPassedQ = BitConverter.ToInt16(buffer, 0);
            var DODatQmax = BitConverter.ToUInt16(buffer, 2);
            // This single byte at offset 4 pushes every later 16-bit field onto an odd offset (5,
            // 7, … 27), so the fields are packed with no alignment.
            var FullLearnCount = buffer[4];
            var TotalFwCap = BitConverter.ToInt16(buffer, 5);
            var Qmax0 = BitConverter.ToInt16(buffer, 7);
            var Qmax1 = BitConverter.ToInt16(buffer, 9);
            var Qmax2 = BitConverter.ToInt16(buffer, 11);

            var VFirstFC = BitConverter.ToUInt16(buffer, 13);
            var DeltaCap = BitConverter.ToInt16(buffer, 15);
            var QMaxDelta = BitConverter.ToInt16(buffer, 17);
            var PassedCharge = BitConverter.ToInt16(buffer, 19);

            var FullSOCFilt = BitConverter.ToUInt16(buffer, 21);
            var SocDelta = BitConverter.ToUInt16(buffer, 23);

            var QmaxReliable = BitConverter.ToInt16(buffer, 25);
            var ResScale = BitConverter.ToInt16(buffer, 27);

            // Each field is padded to width 6 plus a space. The longest possible text, "-32768",
            // is 6 characters, so the columns stay aligned.
            cStr.Append((QmaxPassedQ.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((DODatQmax.ToString()).PadLeft(6, ' ') + " ");
            // The learn count prints as two hex digits. For example, 10 becomes "0A", shown as "
            // 0A".
            cStr.Append((FullLearnCount.ToString("X2")).PadLeft(6, ' ') + " ");
            cStr.Append((TotalFwCap.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((Qmax0.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((Qmax1.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((Qmax2.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((VFirstFC.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((DeltaCap.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((QMaxDelta.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((PassedCharge.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((FullSOCFilt.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((SocDelta.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((QmaxReliable.ToString()).PadLeft(6, ' ') + " ");
            cStr.Append((ResScale.ToString()).PadLeft(6, ' ') + " ");

            return cStr.ToString();
        }
    }
}
