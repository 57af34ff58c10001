/*
 * Decodes a 32-byte block-read reply into one line of fixed-width text columns. The constructor
 * sizes the buffer to 32 bytes and grows the shared static hub offset by the extra length.
 * GetStringFromValue first refreshes the buffer through GetDataFromBuffer, then reads each field
 * at a fixed offset and pads it into its column.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS40z50_GaugeStatus2 : SBS40z50BlockRead
    {
        public SBS40z50_GaugeStatus2(SBSDataStruct data1) : base(data1)
        {
            // The buffer holds exactly the 32 bytes that GetStringFromValue reads; the last field
            // ends at offset 31.
            this.buffer = new byte[GetByteCount()];

            //Do not count default len
            SBSDataStruct.HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_GaugeStatus2;
        }

        public override string GetStringFromValue()
        {
            // Must run before any read so the fields come from the current block rather than stale
            // bytes.
            GetDataFromBuffer();

            StringBuilder processedValue = new StringBuilder();

            byte byte0 = buffer[0];
            byte byte1 = buffer[1];
            byte byte2 = buffer[2];
            byte byte3 = buffer[3];
            byte byte4 = buffer[4];
            byte byte5 = buffer[5];

            // BitConverter reads in the platform's byte order; the four bytes 6 to 9 form one
            // unsigned count.
            uint qPass0 = BitConverter.ToUInt32(buffer, 6);
            Int16 qMax0 = BitConverter.ToInt16(buffer, 10);
            Int16 qMax1 = BitConverter.ToInt16(buffer, 12);
            Int16 qMax2 = BitConverter.ToInt16(buffer, 14);
            Int16 qMax3 = BitConverter.ToInt16(buffer, 16);

            Int16 FCC = BitConverter.ToInt16(buffer, 18);

            Int16 calMode = BitConverter.ToInt16(buffer, 20);

            Func<Int16, Int16, int, int> getDODCAL = (dod, passedQ, qmax) => StaticData_BQ40z50.GetDODCAL(dod, passedQ, qmax);
            var DODCAL0 = getDODCAL(qMax0, FCC, SBSDataStruct.StaticValue[channelIndex].Qmax0);
            var DODCAL1 = getDODCAL(qMax1, FCC, SBSDataStruct.StaticValue[channelIndex].Qmax1);
            var DODCAL2 = getDODCAL(qMax2, FCC, SBSDataStruct.StaticValue[channelIndex].Qmax2);
            var DODCAL3 = getDODCAL(qMax3, FCC, SBSDataStruct.StaticValue[channelIndex].Qmax3);
            
            // Offsets 22 to 31 hold five 2-byte values, filling the 32-byte block with none left
            // over.
            ushort cycleCount = BitConverter.ToUInt16(buffer, 22);
            Int16 currentA = BitConverter.ToInt16(buffer, 24);
            Int16 currentB = BitConverter.ToInt16(buffer, 26);
            Int16 RC = BitConverter.ToInt16(buffer, 28);
            Int16 sn = BitConverter.ToInt16(buffer, 30);


            processedValue.Append(byte0.ToString().PadLeft(6, ' ') + " ");
            // Only this byte is shown as two hex digits, so 10 prints as "    0A".
            processedValue.Append(byte1.ToString("X2").PadLeft(6, ' ') + " ");
            processedValue.Append(byte2.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(byte3.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(byte4.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(byte5.ToString().PadLeft(6, ' ') + " ");
            // This column is 10 wide because a 32-bit value can need up to 10 digits.
            processedValue.Append(qPass0.ToString().PadLeft(10, ' ') + " ");
            processedValue.Append(qMax0.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(qMax1.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(qMax2.ToString().PadLeft(6, ' ') + " ");
            
            
            processedValue.Append(qMax3.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(FCC.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(calMode.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(cycleCount.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(currentA.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(currentB.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(RC.ToString().PadLeft(6, ' ') + " ");
            processedValue.Append(sn.ToString().PadLeft(6, ' ') + " ");


            return processedValue.ToString();
        }
    }
}
