namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366002_V0163 : Data
    {
        public DataDef_SH366002_V0163(int channelIndex) : base(channelIndex, DEVICE_ID.SH366002_V0163)
        {
            ControlCMDInitial();
            RamMemoryInitial();
            CreateModel_SH366002();
        }
    }
}
