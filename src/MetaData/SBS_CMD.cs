/*
 * Decodes two views of the same 32-byte hub block (Block002) into per-channel StaticValue entries.
 * SBS002Group_Jeita1 only parses big-endian 16-bit words and returns an empty string.
 * SBS002Group_Jeita prints the stored JEITA charge voltage and current, so it shows current values
 * only if Jeita1 has already run for the same channelIndex. Both treat the raw buffer as the value
 * and return it unchanged from GetBufferFromString.
 */
using System;
using System.Linq;
using System.Text;
namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_Jeita1 : SBSDataStruct
    {
        public SBS002Group_Jeita1(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            // Adds the gap between this 32-byte size and the base class byte count to
            // HubOffsetInit, so the hub offset takes account of the larger block.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group9;
        }

        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }

        public override void GetDataFromBuffer()
        {
            // nValue refers to the same array as buffer, so later writes to buffer are visible
            // through nValue.
            nValue = buffer;
        }


        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            UInt16 n16value;
            // Big-endian pair: buffer[4]=0x12 and buffer[5]=0x34 give 0x1234, which is 4660.
            n16value = (UInt16)(buffer[4] * 256);
            n16value += buffer[5];
            StaticValue[channelIndex].AvailablePower = n16value;
            n16value = (UInt16)(buffer[6] * 256);
            n16value += buffer[7];
            StaticValue[channelIndex].TTConstantPower = n16value;
            n16value = (UInt16)(buffer[16] * 256);
            n16value += buffer[17];
            StaticValue[channelIndex].JeitaCHGVOL = n16value;
            n16value = (UInt16)(buffer[18] * 256);
            n16value += buffer[19];
            StaticValue[channelIndex].JeitaCHGCUR = n16value;

            // The decoded words are delivered only through StaticValue.
            return "";
        }


        /// <summary>
        /// Ignores str and returns the current buffer as is.
        /// </summary>
        public override Byte[] GetBufferFromString(string str)
        {
            return buffer;
        }

    }

    class SBS002Group_Jeita : SBSDataStruct
    {
        public SBS002Group_Jeita(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group23;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            // The Int16 cast makes stored values above 32767 print as negative, so 0xFFFF prints
            // as -1. Each field is padded to six characters plus a space.
            sb.Append(((Int16)StaticValue[channelIndex].JeitaCHGVOL).ToString().PadLeft(6, ' ') + " ");
            sb.Append(((Int16)StaticValue[channelIndex].JeitaCHGCUR).ToString().PadLeft(6, ' ') + " ");
            // Byte 25 is matched as a single set bit, so a combined value such as 0x03 falls to
            // Unknown. Each label is padded to eight characters.
            switch (buffer[25])
            {
                case 0x01:
                    sb.Append("JRT1    ");
                    break;

                case 0x02:
                    sb.Append("JRT1R2  ");
                    break;

                case 0x04:
                    sb.Append("JRT2T3  ");
                    break;

                case 0x08:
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

            // Bytes 26, 27 and 30 are stored per channel but do not appear in the returned text.
            StaticValue[channelIndex].LTTimer = buffer[27];
            StaticValue[channelIndex].BTPFlag = buffer[26];
            StaticValue[channelIndex].RaCyCnt = buffer[30];


            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
}
