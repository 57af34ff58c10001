using System;
using System.Collections.Generic;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.SmartPhone
{
    public class iPhone4 : iPhone4s
    {
        protected override SmartPhoneID GetPhoneID()
        {
            //设备ID值
            return SmartPhoneID.XPhone_4;
        }


        #region 实现抽象类 SmartPhoneUnit
        /// <summary>
        /// 构建工具和案例数据
        /// </summary>
        protected override void CreateData()
        {
            //调用基类的数据
            base.CreateData();

            #region IOS 默认值 2014-1-22
            List<string> IOSDefaults = new List<string>
            {
                "User Config=0001",
                "Flag Select=0001",
                "Ctrl Select=0001",
                "Device Name=27541",

                "SOC1 Set Threshold=0",
                "SOC1 Clear Threshold=1",
                "SOCF Set Threshold=0",
                "SOCF Clear Threshold=1",

                "Dsg Current Threshold=50",
                "Chg Current Threshold=50",
                "Quit Current=30",
                "Cycle Count=0",

                "CC Threshold=1420",
                "Design Capacity=1420",
                "Design Energy=5254",
                "Device Type=0541",
                "SWVersion=0125",
                "HWVersion=00B5",
                "Chem ID=1179",

                "DF Config Version=0000",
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
                "TermVoltTimeThreshold=5",
                "ReportPackConfig=0000",
                "ReportResRatio=0",
                "IOS_ITMiscStatus=0000",
                "MaxChargingTime=0000",
                "ChargerMaxTemper=0",
                "ChargerMinTemper=0",
                "ChargerTimeout=0",
                "IOS_SBS0x75=0",
                "IOS_SBS0x7677=0000",
                "IOS_Control0x000B=0000",
                "IOS_Control0x0014=0000",
                "IOS_Control0x001A=0000",
                "IOS_Control0x001B=0000",
                "IOS_Control0x001C=0000",
                "IOS_Block4_00=0000",
                "IOS_Block4_02=0000",
                "IOS_Block4_04=0000",
                "IOS_Block4_06=0000",
                "IOS_Block4_08=0000",
                "IOS_Block4_10=0000",
                "IOS_Block4_12=0000",
                "IOS_Block4_14=0000",
                "IOS_Block4_16=0000",
                "IOS_Block4_18=0000",
                "IOS_Block4_20=0000",
                "IOS_Block4_22=0000",
                "IOS_Block4_24=0000",
                "IOS_Block4_26=0000",
                "IOS_Block4_28=0000",
                "IOS_Block4_30=0000"
            };
            #endregion
            //是否由IOS工具导入默认设计容量，然后在工具中不再创建默认的案例值
            if (SmartPhoneUnit.IsIOSUpdate)
                SmartPhoneUnit.DictDefaultValue = new Dictionary<string, string>();
            else
                CreateDefaultData();

            foreach (string line in IOSDefaults)
            {
                string[] dataLine = line.Split('=');
                SmartPhoneUnit.DictDefaultValue.AddOrUpdate(dataLine[0], dataLine[1], DuplicateOption.Overwrite);
            }

        }
        #endregion
    }
}
