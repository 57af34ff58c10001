/*
 * Holds a 32-byte block for the wrapped SBSDataStruct and renders two signed 16-bit values from it
 * as text. The constructor sizes the buffer and shifts HubOffsetInit, and GetStringFromValue
 * decodes bytes 4 to 7.
 */
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    
    //-----------Group SBS002_StateTime------------

    // Group 39
    class SBS002Group_StateTime : SBSDataStruct
    {
        public SBS002Group_StateTime(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            // Advances HubOffsetInit by 32 minus the byte count the base class reports.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group39;
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            ushort u;
            // Bytes 4 and 5 are read high byte first and cast to short, so 0xFF,0xFE prints as -2,
            // padded to five characters.
            u = (ushort)(buffer[4] * 0x100);
            u += buffer[5];
            sb.Append(((short)(u)).ToString().PadLeft(5, ' ') + " ");

            u = (ushort)(buffer[6] * 0x100);
            u += buffer[7];
            sb.Append(((short)(u)).ToString().PadLeft(5, ' ') + " ");

            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            // The string is not parsed; the current buffer comes back unchanged.
            return buffer;
        }
    }
}
