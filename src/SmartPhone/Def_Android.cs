using System;
using System.Collections.Generic;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.SmartPhone
{
    public class SmartPhone_DFConfig
    {
        public bool IsModifyCapacity { get => _IsModifyCapacity; set => _IsModifyCapacity = value; }
        public bool IsOnchipOnly { get => _IsOnchipOnly; set => _IsOnchipOnly = false; }
        public bool IsOnchipEnable { get => _IsOnchipEnable; set => _IsOnchipEnable = value; }
        public bool IsEnableFCCEQU { get => _IsEnableFCCEQU; set => _IsEnableFCCEQU = Configure.AFIConfig.IsAFIConvertEnabled & value; }
        bool _IsModifyCapacity = true;
        bool _IsOnchipOnly = false;
        bool _IsOnchipEnable = true;
        bool _IsEnableFCCEQU = Configure.AFIConfig.IsAFIConvertEnabled;
    }


    public class Def_Android : SmartPhoneUnit
    {
        #region 实现抽象类 SmartPhoneUnit
        /// <summary>
        /// Modbus的通讯方式
        /// </summary>
        public override MODBUS Modbus1 { get => MODBUS.TWI; }

        /// <summary>
        /// 得到安卓的PhoneId号
        /// </summary>
        /// <returns>SmartPhoneId</returns>
        protected override SmartPhoneID GetPhoneID()
        {
            return SmartPhoneID.Android;
        }

        /// <summary>
        /// 构建工具案例数据
        /// </summary>
        protected override void CreateData()
        {
            List<SmartPhoneUnit> temps = new List<SmartPhoneUnit> {
                new SmartPhoneUnit("OnchipSBS 0x00", "ControlStatusOutput", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x02", "AtRate", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x04", "AtRateTimeToEmpty", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x06", "CurTemperature", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x08", "Vcell", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x0A", "Flag1", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x0C", "NomAvailableCapacity", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x0E", "FullAvailableCapacity", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x10", "ReportRC", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x12", "ReportFCC", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x14", "ReportCurrent", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x16", "AverageTimetoEmpty", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x18", "AverageTimetoFull", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x1A", "StandbyCurrent", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x1C", "SOH_H", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x1E", "MaxLoadCurrent", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x20", "MaxLoadTimeToEmpty", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x22", "FilteredRE", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x24", "BTPSOC1Set", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x26", "BTPSOC1Clear", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x28", "IntTemperature", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x2A", "CycleCount", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x2C", "RSOC", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x2E", "SOH_H", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x30", "JeitaChargingVoltage", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x32", "JeitaChargingCurrent", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x34", "PassedCharge", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x36", "DOD0", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x38", "SelfDischargeCurrent", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x3A", "PackConfig1", RegionCode.XData),
                new SmartPhoneUnit("OnchipSBS 0x3C", "DesignCapacity1", RegionCode.XData),

                new SmartPhoneUnit("OnchipSBS 0x62", "DeviceNameLength", RegionCode.XData|RegionCode.Endiness),
                new SmartPhoneUnit("OnchipSBS 0x64", "DeviceName1_1", RegionCode.XData|RegionCode.Endiness),
                new SmartPhoneUnit("OnchipSBS 0x66", "DeviceName1_3", RegionCode.XData|RegionCode.Endiness),
                new SmartPhoneUnit("OnchipSBS 0x68", "DeviceName1_5", RegionCode.XData|RegionCode.Endiness),
                new SmartPhoneUnit("OnchipSBS 0x6A", "DeviceName1_7", RegionCode.XData|RegionCode.Endiness),

                new SmartPhoneUnit("OnchipSBS 0x76", "AvailablePower", RegionCode.XData),

                new SmartPhoneUnit("OnchipManu 1", "32 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 2", "32 # ManufactureBlock2", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 3", "32 # ManufactureBlock3", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 4", "14 # LifeTimeMaxTemp", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 5", "32 # ManufactureBlock5", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 6", "32 # ManufactureBlock6", RegionCode.XData),

                new SmartPhoneUnit("OnchipManu 7", "0 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 8", "0 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 9", "0 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 10", "0 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 11", "0 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 12", "0 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 13", "0 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 14", "0 # ManufactureBlock1", RegionCode.XData),
                new SmartPhoneUnit("OnchipManu 15", "0 # ManufactureBlock1", RegionCode.XData),
            };

            SmartPhoneUnit.DictContent = new Dictionary<string, SmartPhoneUnit>();

            foreach (SmartPhoneUnit item in temps)
                if (!SmartPhoneUnit.DictContent.ContainsKey(item.Name))
                    SmartPhoneUnit.DictContent.Add(item.Name, item);


            #region IOS 默认值
            List<string> IOSDefaults = new List<string>
            {
                "Flag Select=0001",
                "Ctrl Select=0001",
                "Cycle Count=0",
                "InvalidPassedC_Current=35",
                "InvalidPassedC_Ratio=10",
                "Dsg Current Threshold=50",
                "Chg Current Threshold=50",
                "Quit Current=30",
                "Cycle Count=0",
                "Update Status=0C",
                "UpdateStatus2=0C",
                "Cell0 R_a flag=0055",
                "xCell0 R_a flag=FFFF",
                "RelaxRCUpdate=5280",
                "GFCONFIG_EnableLow=04FB",
                "GFCONFIG_LONGRELAX=06A3",
                "GFCONFIG_ITEnable0=148F",
                "GFCONFIG_FastConver=1A56",
                "GFCONFIG_Relax2DSG=1E66",
                "QmaxMaxDelta=1",
                "QmaxMinValue=44",
                "Parasite_Config=0000",
                "Parasite_Timeout=0",
                "Hibernate I=0",
                "Hibernate V=0",
                "FS Wait=0",
                "TermVoltTimeThreshold=5"
            };
            #endregion
            //创建工具的默认值
            CreateDefaultData();

            foreach (string line in IOSDefaults)
            {
                string[] dataLine = line.Split('=');
                if (!SmartPhoneUnit.DictDefaultValue.ContainsKey(dataLine[0]))
                    SmartPhoneUnit.DictDefaultValue.Add(dataLine[0], dataLine[1]);
            }
        }
        #endregion
        public Def_Android()
            : base("", "", RegionCode.XData)
        {
        }
    }

}
