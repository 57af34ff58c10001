/*
 * Holds a 32-byte black-box record for one channel and turns it into one fixed-width text row. The
 * row starts with the channel's LTTimer and LifeTimeEn from StaticValue. It then shows six signed
 * and one unsigned big-endian 16-bit values from bytes 0–13, then four zero columns.
 * GetBufferFromString ignores its input and returns the current buffer.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_BlackBox : SBSDataStruct
    {
        public SBS002Group_BlackBox(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            // Adds to the shared HubOffsetInit only the bytes this record needs beyond the base
            // class's count.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            // The hub command is the Block002 bits ORed with this record's own Command.
            return HUB_Command.Block002 | Command;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group30;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder s1 = new StringBuilder();

            s1.Append(StaticValue[channelIndex].LTTimer.ToString().PadLeft(7, ' ') + " ");
            s1.Append(StaticValue[channelIndex].LifeTimeEn.ToString("X4").PadLeft(6, ' ') + " ");

            // Each pair is read high byte first. For example, bytes 0xFF,0xFE give 65534, which
            // the Int16 cast turns into -2.
            UInt16 tempU = (UInt16)((uint)buffer[0] * 256);
            tempU += buffer[1];
            Int16 temp = (Int16)tempU;
            s1.Append(temp.ToString().PadLeft(6, ' ') + " ");
            tempU = (UInt16)((uint)buffer[2] * 256);
            tempU += buffer[3];
            temp = (Int16)tempU;
            s1.Append(temp.ToString().PadLeft(6, ' ') + " ");
            tempU = (UInt16)((uint)buffer[4] * 256);
            tempU += buffer[5];
            temp = (Int16)tempU;
            s1.Append(temp.ToString().PadLeft(6, ' ') + " ");
            tempU = (UInt16)((uint)buffer[6] * 256);
            tempU += buffer[7];
            temp = (Int16)tempU;
            s1.Append(temp.ToString().PadLeft(6, ' ') + " ");
            tempU = (UInt16)((uint)buffer[8] * 256);
            tempU += buffer[9];
            temp = (Int16)tempU;
            s1.Append(temp.ToString().PadLeft(7, ' ') + " ");
            tempU = (UInt16)((uint)buffer[10] * 256);
            tempU += buffer[11];
            temp = (Int16)tempU;
            s1.Append(temp.ToString().PadLeft(7, ' ') + " ");
            tempU = (UInt16)((uint)buffer[12] * 256);
            tempU += buffer[13];
            // Bytes 12–13 stay unsigned, so this column never prints negative.
            s1.Append(tempU.ToString().PadLeft(5, ' ') + " ");

            // Bytes 14–31 are not printed; these four columns are always zero.
            s1.Append(0.ToString().PadLeft(6, ' ') + " ");
            s1.Append(0.ToString().PadLeft(6, ' ') + " ");
            s1.Append(0.ToString().PadLeft(6, ' ') + " ");
            s1.Append(0.ToString().PadLeft(6, ' ') + " ");
            return s1.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            // str is ignored, and the same buffer array is returned.
            return buffer;
        }
    }
}
