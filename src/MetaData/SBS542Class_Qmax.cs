/*
 * Formats a 32-byte block, fetched with the Flash hub command, into seven signed words and one hex
 * byte. Words are assembled high byte first by hand rather than with BitConverter, so the output
 * does not depend on host byte order. The constructor allocates the buffer and adjusts the shared
 * hub offset, and GetStringFromValue refreshes nValue before decoding.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS542Class_Qmax : SBSDataStruct
    {
        public SBS542Class_Qmax(SBSDataStruct data1)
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
            return SBS_TYPE.SBS542_ClassQmax;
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
            // The high byte comes first: the bytes 01 F4 give 500. The Int16 cast reinterprets
            // values above 32767 as negative, so FF FE prints as -2.
            ushort dat = (ushort)(buffer[0] * 256);
            dat += (ushort)buffer[1];
            sb.Append(((Int16)dat).ToString().PadRight(5, ' ') + " ");
            // Byte 2 sits between the first and second words, which moves every later word to an
            // odd offset, from bytes 3-4 through bytes 13-14. Bytes 15 to 31 are not displayed.
            sb.Append(buffer[2].ToString("X2").PadRight(2, ' ') + " ");
            dat = (ushort)(buffer[3] * 256);
            dat += (ushort)buffer[4];
            sb.Append(((Int16)dat).ToString().PadRight(5, ' ') + " ");
            dat = (ushort)(buffer[5] * 256);
            dat += (ushort)buffer[6];
            sb.Append(((Int16)dat).ToString().PadRight(5, ' ') + " ");
            dat = (ushort)(buffer[7] * 256);
            dat += (ushort)buffer[8];
            sb.Append(((Int16)dat).ToString().PadRight(5, ' ') + " ");
            dat = (ushort)(buffer[9] * 256);
            dat += (ushort)buffer[10];
            sb.Append(((Int16)dat).ToString().PadRight(5, ' ') + " ");
            dat = (ushort)(buffer[11] * 256);
            dat += (ushort)buffer[12];
            sb.Append(((Int16)dat).ToString().PadRight(5, ' ') + " ");
            dat = (ushort)(buffer[13] * 256);
            dat += (ushort)buffer[14];
            sb.Append(((Int16)dat).ToString().PadRight(5, ' ') + " ");
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

}
