using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366003 : Data
    {
        /// <summary>
        /// 子命令: 由0x40读回 Cell1, Cell2, Battery, Pack 电压 (各2字节)
        /// </summary>
        public const uint CMD_Voltages = 0x0056;

        /// <summary>
        /// 子命令: 由0x40读回 内部温度, TS1温度 (各2字节, 0.1K)
        /// </summary>
        public const uint CMD_Temperatures = 0x0057;

        public DataDef_SH366003(int channelIndex) : base(channelIndex, DEVICE_ID.SH366003)
        {
            ControlCMDInitial();
            Communicator.Create(USB.Create(USBR_003.RWConsAtom), USB.Create(USBR_003.ReadByte, USBW_003.WriteByte), USB.Create(USBR_003.ReadSM, USBW_003.WriteSM), USB.Create(USBR_003.ReadMultiByte, USBW_003.WriteMultiByte), USB.Create(USBR_003.ReadMultiByte, USBW_003.WriteMultiByteSep), USB.Create(USBR_003.ReadControl2));

            SBSDataListItem.CurrentIndex = channelIndex;
            SBSDataStruct.Init(channelIndex);
            SBS0 = new BindingList<SBSDataListItem>
            {
                SBSDataListItem.Create("ControlStatus", "hex", USB.Create(USBR_003.ReadControl), SBSDataStruct.Create(SBS_TYPE.SBS_ControlCMD, 0u, "X4", "CtrlStatus    ", ENDIAN.Little)),
                SBSDataListItem.Create("AtRate", "mA", USB.Create(USBR_003.ReadSM, USBW_003.WriteSM), SBSDataStruct.Create(SBS_TYPE.SBS_Int16, 2u, "D", ACCESS.Write, "AtRate    ", ENDIAN.Little)),
                SBSDataListItem.Create("Temperature", "", "degC", USB.Create(USBR_003.ReadSM), null, CaliCMD.ExtTemper, SBSDataStruct.Create(SBS_TYPE.SBS_Temperature, 6u, "0.0", ACCESS.Read, new List<Action<int, string>> { SBSDataStruct.SetTemper1 }, "Temperature    ", ENDIAN.Little)),
                SBSDataListItem.Create("Voltage", "", "mV", USB.Create(USBR_003.ReadSM), null, CaliCMD.Voltage, SBSDataStruct.Create(SBS_TYPE.SBS_Int16, 8u, "D", ACCESS.Read, new List<Action<int, string>> { SBSDataStruct.SetVoltage }, "Voltage    ", ENDIAN.Little)),
                SBSDataListItem.Create("Current", "", "mA", USB.Create(USBR_003.ReadSM), null, CaliCMD.Current, SBSDataStruct.Create(SBS_TYPE.SBS_Int16, 20u, "D", ACCESS.Read, new List<Action<int, string>> { SBSDataStruct.SetCurrent }, "Current    ", ENDIAN.Little)),
                SBSDataListItem.Create("StateOfCharge", "", "%", USB.Create(USBR_003.ReadSM), null, CaliCMD.NULL, SBSDataStruct.Create(SBS_TYPE.SBS_UInt16, 44u, "D", ACCESS.Read, new List<Action<int, string>> { SBSDataStruct.SetSBSSOC }, "SOC    ", ENDIAN.Little)),
                SBSDataListItem.Create("BatteryVoltage", "", "mV", USB.Create(USBR_003.ReadControl2), null, CaliCMD.BatteryVoltage, SBSDataStruct.Create(SBS_TYPE.SBS_CellVotage, CMD_Voltages, "D", "BatVolt    ", ENDIAN.Little)),
                SBSDataListItem.Create("PackVoltage", "", "mV", USB.Create(USBR_003.ReadControl2), null, CaliCMD.PackVoltage, SBSDataStruct.Create(SBS_TYPE.SBS_CellVotage, CMD_Voltages, "D", "PackVolt    ", ENDIAN.Little)),
                SBSDataListItem.Create("InternalTemperature", "", "degC", USB.Create(USBR_003.ReadControl2), null, CaliCMD.InternalTemper, SBSDataStruct.Create(SBS_TYPE.SBS_Control_Temperature, CMD_Temperatures, "0.0", ACCESS.Read, new List<Action<int, string>> { SBSDataStruct.SetTemper2 }, "IntTemper    ", ENDIAN.Little)),
                SBSDataListItem.Create("TS1Temperature", "", "degC", USB.Create(USBR_003.ReadControl2), null, CaliCMD.TS1Temper, SBSDataStruct.Create(SBS_TYPE.SBS_Control_Temperature, CMD_Temperatures, "0.0", "TS1Temper    ", ENDIAN.Little)),
            };

            FlashDataListItem.CurrentChanIndex = channelIndex;
            InitEmptyLists();
            FlashClass.Create(DEVICE_ID.SH366003, this);
            Calibration_SH366003.Factory(channelIndex, DEVICE_ID.SH366003);
            Register();
        }
    }
}
