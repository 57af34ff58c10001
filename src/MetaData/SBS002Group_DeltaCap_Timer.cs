/*
 * Turns a 32-byte block read from the battery into one line of space-separated columns. It is
 * built like the coulomb-offset group, with the same 32-byte buffer, the same HubOffsetInit
 * adjustment and the Block002 command, but it reports a different SBS_TYPE. The text has one
 * unsigned 16-bit field, twelve single bytes and two signed 16-bit fields. Bytes 18-31 are read
 * but never printed.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_DeltaCap_Timer : SBSDataStruct
    {
        public SBS002Group_DeltaCap_Timer(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            // This moves HubOffsetInit by the 32 bytes minus the size the parent class reports for
            // itself.
            HubOffsetInit += this.GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCommand = HUB_Command.Block002 | this.Command;
            return uCommand;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group15;
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            var sb = new StringBuilder();
            int nOffset = 0;
            UInt16 nShift;
            nShift = (UInt16)(buffer[nOffset] * 256);
            nShift += buffer[nOffset + 1];
            // Bytes 0-1 are read big-endian as an unsigned value, so 0x00,0x3C prints as "   60".
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 2;
            nShift = (byte)buffer[nOffset];
            // Bytes 2 through 13 each print as their own decimal number from 0 to 255, one byte
            // per column.
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 3;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 4;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 5;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 6;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 7;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 8;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 9;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 10;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 11;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 12;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 13;
            nShift = (byte)buffer[nOffset];
            sb.Append($"{nShift}".PadLeft(5, ' ') + " ");
            nOffset = 14;
            // This uses a shift instead of multiplying by 256, but the result is the same:
            // 0x80,0x00 gives 32768, which becomes -32768 as Int16.
            nShift = (UInt16)((buffer[nOffset] << 8) + buffer[nOffset + 1]);
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");
            nOffset = 16;
            nShift = (UInt16)((buffer[nOffset] << 8) + buffer[nOffset + 1]);
            sb.Append(((Int16)nShift).ToString().PadLeft(5, ' ') + " ");
            // The text ends after the field at offset 16-17, so the last 14 bytes of the buffer
            // never appear in it.
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            // Text is not parsed back: whatever str holds, the current buffer is returned as it
            // is.
            return buffer;
        }
    }
}
