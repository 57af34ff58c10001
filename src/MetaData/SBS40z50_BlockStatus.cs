/*
 * Holds a four-byte block that callers can read as a bit array or as a hex string. The constructor
 * sizes the buffer from GetByteCount, and GetStringFromValue calls GetDataFromBuffer before
 * formatting.
 */
using System.Linq;
using System.Text;
using System.Collections;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS40z50_BlockStatus : SBS40z50BlockRead
    {
        public SBS40z50_BlockStatus(SBSDataStruct data1):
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
            return SBS_TYPE.SBS40z50_BlockStatus;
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
            // Bytes are written from index 3 down to 0, so {0x01,0x02,0x03,0x04} becomes "| 04 03
            // 02 01 ".
            cStr.Append((buffer[3].ToString("X2")) + " ");
            cStr.Append((buffer[2].ToString("X2")) + " ");
            cStr.Append((buffer[1].ToString("X2")) + " ");
            cStr.Append((buffer[0].ToString("X2")) + " ");

            return cStr.ToString();
        }

    }
}
