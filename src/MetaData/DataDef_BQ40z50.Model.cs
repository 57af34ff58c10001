using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_BQ40z50 : Data
    {
        public DataDef_BQ40z50(int channelIndex) : base(channelIndex, DEVICE_ID.BQ40z50)
        {
            ControlCMDInitial();
            Communicator.Create(USB.Create(USBR_002.RWConsAtom), USB.Create(USBR_002.ReadByte, USBW_002.WriteByte), USB.Create(USBR_40z50.ReadSM, USBW_40z50.WriteSM), USB.Create(USBR_002.ReadMultiByte, USBW_002.WriteMultiByte), USB.Create(USBR_40z50.NULL, USBW_40z50.WriteBlock), USB.Create(USBR_40z50.ReadBlock));
            SBSDataListItem.CurrentIndex = channelIndex;
            SBSDataStruct.Init(channelIndex);
            FlashDataListItem.CurrentChanIndex = channelIndex;
            InitEmptyLists();
            FlashClass.Create(DEVICE_ID.BQ40z50, this);
            Register();
        }
    }
}
