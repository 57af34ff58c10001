/*
 * Pairs a control command ID with a display name.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class ControlCMDList
    {
        public uint CMDID { get; }
        public string CMDName { get; }

        /// <summary>
        /// The ID is ORed unmasked into the Control prefix, e.g. ID 0x12 gives 0x0100_0012.
        /// </summary>
        public virtual uint GetHubCommand() => HUB_Command.Control | this.CMDID;

        public ControlCMDList(uint CMDID, string CMDName)
        {
            this.CMDID = CMDID;
            this.CMDName = CMDName;
        }
    }
}
