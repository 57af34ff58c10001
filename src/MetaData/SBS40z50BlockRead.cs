/*
 * Dumps a 32-byte block, read with the Block40z50 hub command, as raw hex with the bytes in stored
 * order. The constructor allocates the buffer and shifts the shared hub offset, and
 * GetStringFromValue mirrors the buffer into nValue before printing.
 */
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS40z50BlockRead : SBSDataStruct
    {
        public SBS40z50BlockRead(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_Block;
        }

        public override uint GetHUBCommand()
        {
            return HUB_Command.Block40z50 | (uint)Command;
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            // A space follows every odd index, which gives 16 groups of four hex digits and a
            // trailing space. The bytes 12 34 print as "1234 " whatever the host byte order.
            for (int i = 0; i < 32; i++)
            {
                sb.Append(buffer[i].ToString("X2"));
                if (i % 2 == 1)
                    sb.Append(" ");
            }
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
}
