/*
 * Describes a 32-byte SBS block read through a hub, widening the inherited hub offset by its extra
 * size and exposing the raw buffer as its value.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    internal partial class SBS002Group_TrueSBS : SBSDataStruct
    {
        #region CONSTRUCT/DESTRUCT
        public SBS002Group_TrueSBS(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32];
            // Grows HubOffsetInit by the bytes this block adds beyond the base size.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        #endregion

        #region PUBLIC METHODS
        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS002_Group12;

        public override void GetDataFromBuffer()
        {
            // Assigns the array reference, so nValue and buffer share the same bytes.
            nValue = buffer;
        }
        #endregion
    }
}
