/*
 * Formats a 32-byte block, fetched with the Flash hub command, as a four-digit hex header followed
 * by fifteen unsigned big-endian words. The constructor allocates the buffer and shifts the shared
 * hub offset first.
 */
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS542Class_Ra : SBSDataStruct
    {
        public SBS542Class_Ra(SBSDataStruct data1)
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
            return SBS_TYPE.SBS542_ClassRa;
        }

        public override uint GetHUBCommand()
        {
            return HUB_Command.Flash | (uint)Command;
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            // The first two bytes print as hex in stored order, so 00 0A gives 000A.
            sb.Append(buffer[0].ToString("X2") + buffer[1].ToString("X2") + " ");
            for (int i = 2; i < 32; i += 2)
            {
                // Words at offsets 2 through 30 are built high byte first and right-aligned to
                // five characters, so the bytes 01 2C print as "  300". Since dat is a ushort, the
                // values shown are never negative.
                ushort dat = (ushort)(buffer[i] * 256 + buffer[i + 1]);
                sb.Append(dat.ToString("D").PadLeft(5, ' ') + " ");
            }
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

}
