/*
 * Presents an existing data item as a 32-byte block reading with its own type and a block-flagged
 * hub command, and hands the raw buffer back as its value.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class SBS003Group_TrueSBS : SBSDataStruct
    {
        public SBS003Group_TrueSBS( SBSDataStruct data1) : base(data1)
        {
            this.buffer = new byte[32];
            // Each construction grows the shared static offset by the bytes this block adds beyond
            // the base item's count.
            SBSDataStruct.HubOffsetInit += this.GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {            
            return 32;
        }
        public override uint GetHUBCommand()
        {
            return HUB_Command.Block003 | this.Command;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS003_Group12;
        }


        public override void GetDataFromBuffer()
        {
            // The raw bytes are passed on undecoded.
            this.nValue = this.buffer;
        }


    }
}
