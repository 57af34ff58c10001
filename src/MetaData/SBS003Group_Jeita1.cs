/*
 * Reads four big-endian 16-bit fields from a 32-byte block-003 reply into StaticValue for the
 * current channel and returns an empty string. Its only effect is that stored state, which
 * SBS003Group_Jeita later prints.
 */
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS003Group_Jeita1 : SBSDataStruct
    {


        public SBS003Group_Jeita1(SBSDataStruct data1) : base(data1)
        {

            buffer = new byte[32];
            HubOffsetInit += this.GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003_Group9;
        }

        public override uint GetHUBCommand()
        {
            return HUB_Command.Block003 | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override String GetStringFromValue()
        {

            GetDataFromBuffer();


            // High byte comes first, so bytes 0x12 and 0x34 give 0x12*256 + 0x34 = 4660, and the
            // largest sum is 65280 + 255 = 65535, which still fits in a UInt16.
            UInt16 unsignedValue = (UInt16)(buffer[4] * 256);
            unsignedValue += buffer[5];
            StaticValue[channelIndex].AvailablePower = unsignedValue;


            unsignedValue = (UInt16)(buffer[6] * 256);
            unsignedValue += buffer[7];
            StaticValue[channelIndex].TTConstantPower = unsignedValue;


            unsignedValue = (UInt16)(buffer[16] * 256);
            unsignedValue += buffer[17];
            StaticValue[channelIndex].JeitaCHGVOL = unsignedValue;

            unsignedValue = (UInt16)(buffer[18] * 256);
            unsignedValue += buffer[19];
            StaticValue[channelIndex].JeitaCHGCUR = unsignedValue;


            // Nothing is shown for this block, so callers get an empty line.
            return "";
        }


        public override byte[] GetBufferFromString(String str)
        {

            return buffer;
        }
    }
}
