namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366002 : Data
    {
        public DataDef_SH366002(int channelIndex) : base(channelIndex, DEVICE_ID.SH366002)
        {
            ControlCMDInitial();
            CreateModel_SH366002();
        }
    }
}
