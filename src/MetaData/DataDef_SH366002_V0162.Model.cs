namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366002_V0162 : Data
    {
        public DataDef_SH366002_V0162(int channelIndex) : base(channelIndex, DEVICE_ID.SH366002_V0162)
        {
            ControlCMDInitial();
            CreateModel_SH366002();
        }
    }
}
