namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366002 : Data
    {
        public DataDef_SH366002(int channelIndex) : base(channelIndex, DEVICE_ID.SH366002)
        {
            ControlCMDInitial();
            Communicator.Create(USB.Create(USBR_002.RWConsAtom), USB.Create(USBR_002.ReadByte, USBW_002.WriteByte), USB.Create(USBR_002.ReadSM, USBW_002.WriteSM), USB.Create(USBR_002.ReadMultiByte, USBW_002.WriteMultiByte), USB.Create(USBR_002.ReadMultiByte, USBW_002.WriteMultiByteSep), null);
            SBSDataListItem.CurrentIndex = channelIndex;
            SBSDataStruct.Init(channelIndex);
            FlashDataListItem.CurrentChanIndex = channelIndex;
            InitEmptyLists();
            FlashClass.Create(DEVICE_ID.SH366002, this);
            Calibration_SH366002.Factory(channelIndex, DEVICE_ID.SH366002);
            Register();
        }
    }
}
