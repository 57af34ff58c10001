/*
 * Control command whose hub code keeps only the ID's low 16 bits under the ParasiteControl prefix,
 * e.g. 0x0003_0012 gives 0x4100_0012.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class ControlCMDList_Parasite : ControlCMDList
    {
        public override uint GetHubCommand() => HUB_Command.ParasiteControl | (this.CMDID & 0xffff);

        public ControlCMDList_Parasite(uint CMDID, string CMDName) : base(CMDID, CMDName) { }
    }
}
