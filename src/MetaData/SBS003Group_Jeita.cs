/*
 * Turns a 32-byte block-003 reply into a fixed-width text line for one channel: the JEITA charge
 * voltage and current from StaticValue, then a label for the flag bit in byte 25.
 * SBS003Group_Jeita1 writes those two values, so its reply must be parsed first for the line to be
 * current. Bytes 26, 27 and 30 are stored into StaticValue while the line is formatted.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS003Group_Jeita : SBSDataStruct
    {


        public SBS003Group_Jeita(SBSDataStruct data1) : base(data1)
        {

            buffer = new byte[32];
            // base.GetByteCount() is a non-virtual call, so HubOffsetInit grows by the bytes this
            // block adds over the base size.
            HubOffsetInit += this.GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return HUB_Command.Block003 | Command;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003_Group23;
        }

        public override void GetDataFromBuffer()
        {

            nValue = buffer;
        }



        public override String GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // The cast to short makes stored values above 32767 print negative, so 40000 shows as
            // -25536.
            sb.Append(((short)StaticValue[channelIndex].JeitaCHGVOL).ToString().PadLeft(6, ' ') + " ");


            sb.Append(((short)StaticValue[channelIndex].JeitaCHGCUR).ToString().PadLeft(6, ' ') + " ");

            // Only a single set bit maps to a label, so zero or several set bits fall to Unknown,
            // and every label is padded to 8 characters.
            switch (buffer[25])
            {
                case 0x1:
                    sb.Append("JRT1    ");
                    break;
                case 0x2:
                    sb.Append("JRT1R2  ");
                    break;
                case 0x4:
                    sb.Append("JRT2T3  ");
                    break;
                case 0x8:
                    sb.Append("JRT3T4  ");
                    break;
                case 0x10:
                    sb.Append("JRT4R5  ");
                    break;
                case 0x20:
                    sb.Append("JRT5    ");
                    break;
                default:
                    sb.Append("Unknown ");
                    break;
            }

            StaticValue[channelIndex].LTTimer = buffer[27];

            StaticValue[channelIndex].BTPFlag = buffer[26];

            StaticValue[channelIndex].RaCyCnt = buffer[30];

            return sb.ToString();
        }


        public override byte[] GetBufferFromString(String str)
        {

            return buffer;
        }
    }
}
