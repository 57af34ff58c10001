/*
 * Keeps one USB channel configuration per list slot: driver family name, TWI or SWI bus name, PID
 * and sub-channel. Each configuration is applied to USBDriver and saved as a text setting. Initial
 * must run first because it creates and fills the static list. After that, SetChannelInfo replaces
 * entries by their Channel number and saves them through SetConfigValue, while GetChannelInfo and
 * GetInfoString read them. Settings are stored as fields joined by double underscores, parsed back
 * by GetConfigValue and rebuilt through Create, which picks names from the sum of the MODBUS and
 * HUBType values. GetNextUSBConfig separately alternates between Smart Tools and BSTools defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennovel.BP.SmartBattery.USBCOM.Driver;

namespace Fennovel.BP.SmartBattery.USBCOM
{
    class USB_Configuration
    {
        /// <summary>
        /// The last configuration handed out by GetNextUSBConfig, seeded with the BSTools default
        /// by Initial; its driver name decides which family comes next.
        /// </summary>
        private static USB_Configuration currentConfig = null;
        
        /// <summary>
        /// Prefix of the setting key. The slot index is appended, so slot 2 is stored under
        /// USB_ChannelConfig2.
        /// </summary>
        private const string ConfigName_Channel = "USB_ChannelConfig";
        public readonly int Channel;

        public readonly string driver_Name;

        /// <summary>
        /// Create matches the sum (int)modbus + (int)hubType against these six values, and any
        /// other sum yields null. The _HDQ constants map to the SWI bus name.
        /// </summary>
        const int enum_ST_TWI = 65538;
        const int enum_ST_HDQ = 65537;
        const int enum_MT_TWI = 131074;
        const int enum_MT_HDQ = 131073;
        const int enum_BST_TWI = 262146;
        const int enum_BST_HDQ = 262145;

        /// <summary>
        /// These names are also the stored driver field and are matched as strings in every parser
        /// below, so renaming one stops saved settings from being read back.
        /// </summary>
        const string strDriver_BST = "BSTools";
        const string strDriver_ST = "Smart Tools";
        const string strDriver_MT = "MTools";

        const string strModbus_TWI = "TWI";
        const string strModbus_SWI = "SWI";

        public readonly string modbus_Name;

        public readonly ushort PID;
        public readonly int SubChannel;

        private USB_Configuration(int Channel, string driver_Name, string modbus_Name, ushort PID, int SubChannel)
        {
            this.Channel = Channel;
            this.driver_Name = driver_Name;
            this.modbus_Name = modbus_Name;
            this.PID = PID;
            this.SubChannel = SubChannel;
        }

        /// <summary>
        /// Smart Tools and BSTools always get SubChannel 1, whatever is passed in; only MTools
        /// keeps the caller's SubChannel.
        /// </summary>
        public static USB_Configuration Create(
            int Channel,
            HUBType hubType,
            int SubChannel,
            ushort PID,
            MODBUS modbus)
        {
            switch ((int)modbus + (int)hubType)
            {
                case enum_ST_TWI:
                    return new USB_Configuration(Channel, strDriver_ST, strModbus_TWI, PID, 1);
                case enum_ST_HDQ:
                    return new USB_Configuration(Channel, strDriver_ST, strModbus_SWI, PID, 1);
                case enum_MT_TWI:
                    return new USB_Configuration(Channel, strDriver_MT, strModbus_TWI, PID, SubChannel);
                case enum_MT_HDQ:
                    return new USB_Configuration(Channel, strDriver_MT, strModbus_SWI, PID, SubChannel);
                case enum_BST_TWI:
                    return new USB_Configuration(Channel, strDriver_BST, strModbus_TWI, PID, 1);
                case enum_BST_HDQ:
                    return new USB_Configuration(Channel, strDriver_BST, strModbus_SWI, PID, 1);
            }
            return null;
        }

        /// <summary>
        /// Field positions inside a stored setting string. At least 5 fields are needed for a
        /// string to be parsed.
        /// </summary>
        private const int AppConfigOffset_Channel = 0;
        private const int AppConfigOffset_Driver = 1;

        private const int AppConfigOffset_PID = 2;
        private const int AppConfigOffset_SubChannel = 3;
        private const int AppConfigOffset_Modbus = 4;
        
        private const int AppConfigOffset_TotalLen = 5;

        /// <summary>
        /// Shared by all static members and null until Initial runs. Entries are read and replaced
        /// by index, so an index must be below Count.
        /// </summary>
        private static List<USB_Configuration> listChannel;
        private static int MaxChanLen;

        private static void SetConfigValue(int index, USB_Configuration usbc)
        {
            // For example, Channel 2, MTools, PID 0x1A2B, SubChannel 2 and TWI become
            // 2__MTools__1A2B__2__TWI__, with a trailing separator. PID is written as four hex
            // digits.
            var strs = new string[]
            {
                usbc.Channel.ToString(),
                usbc.driver_Name, 
                usbc.PID.ToString("X4"),
                usbc.SubChannel.ToString(),
                usbc.modbus_Name
            };
            var config = new StringBuilder();
            strs.ToList().ForEach(str =>
            {
                config.Append(str);
                config.Append("__");
            });
            Program.SetConfigValue(ConfigName_Channel + index.ToString(), config.ToString());
        }
        private static USB_Configuration GetConfigValue(int index)
        {
            bool IsValidate = false;
            string config = Program.GetConfigValue(ConfigName_Channel + index.ToString());
            // Each __ collapses to a single _ before splitting, so the example string yields six
            // parts, the last one empty. A driver or bus name containing _ would shift the fields.
            string[] strs = config.Replace("__", "_").Split('_');
            if (strs.Length < AppConfigOffset_TotalLen) return null;
            string strChannel = strs[AppConfigOffset_Channel];
            string strDriver  = strs[AppConfigOffset_Driver];
            string strModbus = strs[AppConfigOffset_Modbus];
            string strPID = strs[AppConfigOffset_PID];
            string strSubChannel = strs[AppConfigOffset_SubChannel];
            int Channel = 0;
            ushort PID = 0;
            int SubChannel = 0;

            // A field that fails to parse leaves its value at 0; for example, a PID that is not
            // hex becomes 0.
            IsValidate = int.TryParse(strChannel, out Channel);
            IsValidate &= ushort.TryParse(strPID, System.Globalization.NumberStyles.HexNumber, null, out PID);
            IsValidate &= int.TryParse(strSubChannel, out SubChannel);

            // An unrecognised driver or bus name falls back to NULL, and Create then returns null
            // unless the sum still matches one of its constants.
            HUBType hubType = HUBType.NULL;
            switch (strDriver)
            {
                case strDriver_ST:
                    hubType = HUBType.SmartTools;
                    break;
                case strDriver_MT:
                    hubType = HUBType.MassTools;
                    break;
                case strDriver_BST:
                    hubType = HUBType.BSTools;
                    break;
                default:
                    hubType = HUBType.NULL;
                    break;
            }
            MODBUS modbus = MODBUS.NULL;
            switch (strModbus)
            {
                case strModbus_TWI:
                    modbus = MODBUS.TWI;
                    break;
                case strModbus_SWI:
                    modbus = MODBUS.SWI;
                    break;
                default:
                    modbus = MODBUS.NULL;
                    break;
            }
            return USB_Configuration.Create(Channel, hubType, SubChannel, PID, modbus);
        }

        //这个只用来给AI的显示使用
        public override string ToString()
        {
            // Produces, for example, BSTools/SubChan 1/TWI; Channel and PID are left out.
            string str = driver_Name + "/SubChan " + SubChannel.ToString() + "/" + modbus_Name;
            return str;
        }

        //这个只用来给AI的显示使用-2
        public static string GetInfoString(int index)
        {
            // Returns an empty string rather than null when the slot is missing or Initial has not
            // run.
            var usbc = GetChannelInfo(index);
            if (usbc == null) return "";
            return usbc.ToString();
        }

        public static USB_Configuration GetChannelInfo(int index)
        {
            // A null list means Initial has not run. An index at or beyond Count also gives null
            // instead of throwing.
            if (listChannel == null) return null;
            if (listChannel.Count <= (index)) return null;
            return listChannel[index];
        }
        
        /// <summary>
        /// Applies and stores a configuration given as names. An unknown driver or bus name, or a
        /// null from Create, returns without any change.
        /// </summary>
        public static void SetChannelInfo(int channel, string driver, int subChannel, ushort PID, string modbus)
        {
            HUBType hubType = HUBType.NULL;
            switch (driver)
            {
                case strDriver_MT:
                    hubType = HUBType.MassTools;
                    break;
                case strDriver_ST:
                    hubType = HUBType.SmartTools;
                    break;
                case strDriver_BST:
                    hubType = HUBType.BSTools;
                    break;
                default:
                    return;
            }
            MODBUS md = MODBUS.NULL;
            bool IsAuto = false;
            switch(modbus)
            {
                case strModbus_SWI:
                    md = MODBUS.SWI;
                    break;
                case strModbus_TWI:
                    md = MODBUS.TWI;
                    break;
                default:
                    return;
            }
            USB_Configuration usbc = Create(channel, hubType, subChannel, PID, md);
            if (usbc == null) return;
            // SetDriver receives subChannel - 1, so a SubChannel of 1 reaches the driver as 0.
            // IsAuto is always false here.
            USBDriver.SetDriver(channel, md, hubType, subChannel - 1, IsAuto);
            // A PID of 0 leaves the driver's PID and serial untouched; any other value is sent as
            // both PID and serial.
            if (PID != 0)
            {//设置默认PID
                USBDriver.SetPID(channel, PID);
            }
            if (PID != 0)
            {//设置SN
                USBDriver.Set_USB_SN(channel, PID);
            }
            // Slot channel must already exist, because assigning past Count throws
            // ArgumentOutOfRangeException.
            listChannel[channel] = usbc;
            SetConfigValue(channel, usbc);
        }

        /// <summary>
        /// 队BP1C BUG的修复，当没有通电示波器时，自动判断当前的通讯驱动
        /// </summary>
        /// <param name="usbcBulk">Bulk判定</param>
        /// <param name="usbcHID">HID判定</param>
        public static void SetSelectChannelInfo(USB_Configuration usbcBulk, USB_Configuration usbcHID)
        {
            // The bulk configuration's driver is applied first. If Configure.ISOpenDeviceOK is
            // then false, the HID configuration is applied and stored instead. Unknown names cause
            // an early return, and in the HID branch that can happen after the bulk driver has
            // already been set.
            HUBType hubType = HUBType.NULL;
            switch (usbcBulk.driver_Name)
            {
                case strDriver_MT:
                    hubType = HUBType.MassTools;
                    break;
                case strDriver_ST:
                    hubType = HUBType.SmartTools;
                    break;
                case strDriver_BST:
                    hubType = HUBType.BSTools;
                    break;
                default:
                    return;
            }
            MODBUS md = MODBUS.NULL;
            bool IsAuto = false;
            switch (usbcBulk.modbus_Name)
            {
                case strModbus_SWI:
                    md = MODBUS.SWI;
                    break;
                case strModbus_TWI:
                    md = MODBUS.TWI;
                    break;
                default:
                    return;
            }
            int Channel = usbcBulk.Channel;
            int SubChannel = usbcBulk.SubChannel;
            USBDriver.SetDriver(Channel, md, hubType, SubChannel - 1, IsAuto);
            if (!Configure.ISOpenDeviceOK)
            {
                switch (usbcHID.driver_Name)
                {
                    case strDriver_MT:
                        hubType = HUBType.MassTools;
                        break;
                    case strDriver_ST:
                        hubType = HUBType.SmartTools;
                        break;
                    case strDriver_BST:
                        hubType = HUBType.BSTools;
                        break;
                    default:
                        return;
                }
                switch (usbcHID.modbus_Name)
                {
                    case strModbus_SWI:
                        md = MODBUS.SWI;
                        break;
                    case strModbus_TWI:
                        md = MODBUS.TWI;
                        break;
                    default:
                        return;
                }
                Channel = usbcHID.Channel;
                SubChannel = usbcHID.SubChannel;
                USBDriver.SetDriver(Channel, md, hubType, SubChannel - 1, IsAuto);
                // This appends, so the entry goes to slot Count while its setting is saved under
                // its Channel number; the two agree only when they happen to be equal.
                listChannel.Add(usbcHID);
                SetConfigValue(Channel, usbcHID);
            }
            else
            {
                listChannel.Add(usbcBulk);
                SetConfigValue(Channel, usbcBulk);
            }
        }

        /// <summary>
        /// Same as the name-based overload, but it takes every field from usbc and never sets PID
        /// or serial. Slot usbc.Channel must already exist.
        /// </summary>
        public static void SetChannelInfo(USB_Configuration usbc)
        {
            HUBType hubType = HUBType.NULL;
            switch (usbc.driver_Name)
            {
                case strDriver_MT:
                    hubType = HUBType.MassTools;
                    break;
                case strDriver_ST:
                    hubType = HUBType.SmartTools;
                    break;
                case strDriver_BST:
                    hubType = HUBType.BSTools;
                    break;
                default:
                    return;
            }
            MODBUS md = MODBUS.NULL;
            bool IsAuto = false;
            switch (usbc.modbus_Name)
            {
                case strModbus_SWI:
                    md = MODBUS.SWI;
                    break;
                case strModbus_TWI:
                    md = MODBUS.TWI;
                    break;
                default:
                    return;
            }
            int Channel = usbc.Channel;
            int SubChannel = usbc.SubChannel;
            USBDriver.SetDriver(Channel, md, hubType, SubChannel - 1, IsAuto);
            listChannel[Channel] = usbc;
            SetConfigValue(Channel, usbc);
        }

        /// <summary>
        /// 最上面的USB列表
        /// </summary>
        /// <returns></returns>
        private static USB_Configuration CreateSmartTools_Default(int channelIndex)
        {
            // Template entries with Channel 0, PID 0x8888 and the given index as SubChannel; they
            // are not applied or stored by themselves.
            return new USB_Configuration(0, strDriver_ST, strModbus_TWI, 0x8888, channelIndex);
        }

        private static USB_Configuration CreateBSTools_Default(int channelIndex)
        {
            return new USB_Configuration(0, strDriver_BST, strModbus_TWI, 0x8888, channelIndex);
        }

        public static USB_Configuration GetNextUSBConfig(int channelIndex)
        {
            // A null current entry, or one that is not Smart Tools, yields Smart Tools, so calls
            // alternate. After Initial, the first call returns Smart Tools with SubChannel
            // channelIndex + 1 and the next returns BSTools.
            if(currentConfig?.driver_Name == strDriver_ST)
            {
                currentConfig = CreateBSTools_Default(channelIndex + 1);
            }
            else
            {
                currentConfig = CreateSmartTools_Default(channelIndex + 1);
            }
            return currentConfig;
        }

        public static void Initial(int MaxChanLen)
        {
            USB_Configuration.MaxChanLen = MaxChanLen;
            // Every call replaces the list and drops earlier entries.
            listChannel = new List<USB_Configuration>();
            // Slot 0 always holds the BSTools default, which is applied and saved as setting 0 on
            // each start; any stored setting 0 is not read.
            var usbc = CreateBSTools_Default(1);
            currentConfig = usbc;
            // Each entry is added before SetChannelInfo runs, because SetChannelInfo assigns
            // listChannel[Channel] and would throw if that slot did not exist yet.
            listChannel.Add(usbc);
            SetChannelInfo(usbc);
            // Setting 1 is loaded here and again below, filling slots 1 and 2. SetChannelInfo
            // writes each entry to the slot named by its stored Channel. Missing or unparsable
            // settings fall back to MTools on TWI with PID 0.
            usbc = GetConfigValue(1);
            if (usbc == null) usbc = new USB_Configuration(1, strDriver_MT, strModbus_TWI, 0, 1);
            listChannel.Add(usbc);
            SetChannelInfo(usbc);
            usbc = GetConfigValue(1);
            if (usbc == null) usbc = new USB_Configuration(1, strDriver_MT, strModbus_TWI, 0, 1);
            listChannel.Add(usbc);
            SetChannelInfo(usbc);
            usbc = GetConfigValue(2);
            if (usbc == null) usbc = new USB_Configuration(2, strDriver_MT, strModbus_TWI, 0, 2);
            listChannel.Add(usbc);
            SetChannelInfo(usbc);
            // After this, five slots exist, indices 0 through 4, with settings 2 and 3 in slots 3
            // and 4.
            usbc = GetConfigValue(3);
            if (usbc == null) usbc = new USB_Configuration(3, strDriver_MT, strModbus_TWI, 0, 3);
            listChannel.Add(usbc);
            SetChannelInfo(usbc);
        }
    }
}
