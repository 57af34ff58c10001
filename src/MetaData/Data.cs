/*
 * Keeps one data model per battery channel in a static dictionary keyed by channel index, plus a
 * static default channel that each constructor call updates. Create picks a device-specific
 * subclass from Configure.DeviceID. That subclass's setup fills the SBS and flash lists, and
 * Register makes the instance reachable through GetInstance. The enumerators walk the lists in a
 * fixed order and need every list to be non-null, which InitEmptyLists provides. Static helpers
 * build and recognize flash-file headers and pass SBS value queries on to SBSDataStruct.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// Class Data
    /// </summary>
    internal class Data
    {
        /// <summary>
        /// Channel fixed for this instance; the static ChannelIndex below holds the channel of the
        /// most recently constructed instance and is what the parameterless GetInstance uses.
        /// </summary>
        public readonly int channelIndex;
        public static int ChannelIndex;

        public readonly DEVICE_ID deviceID;

        #region 静态子成员

        //连接到PC' USB port的 多个BQ40z50 EVM
        protected static Dictionary<int, Data> dictData;
        /// <summary>
        /// Returns -1 when no instance has been registered yet, so callers can tell a missing
        /// dictionary from an empty one.
        /// </summary>
        public static int ChannelCounter => dictData?.Count ?? -1;

        /// <summary>
        /// 清除掉Reservee
        /// </summary>
        public static void ClearDummy()
        {
            // Keeps only the entry with key 0 and drops every other channel; with one or no
            // entries nothing changes.
            if (dictData.Count > 1)
            {
                Dictionary<int, Data> dict = new Dictionary<int, Data>();
                for (int i = 0; i < 1; i++)
                {
                    dict.Add(i, dictData[i]);
                }
                dictData = new Dictionary<int, Data>(dict);
            }
        }
        /// <summary>
        /// These value getters only pass the channel index on to SBSDataStruct, which must have
        /// been initialized for that channel.
        /// </summary>
        public static string GetCurrent(int index)
        {
            return SBSDataStruct.GetCurrent(index);
        }
        public static string GetVoltage(int index)
        {
            return SBSDataStruct.GetVoltage(index);
        }
        public static string GetTemper1(int index)
        {
            return SBSDataStruct.GetTemper1(index);
        }
        public static string GetTemper2(int index)
        {
            return SBSDataStruct.GetTemper2(index);
        }
        public static string GetSBSSOC(int index)
        {
            return SBSDataStruct.GetSBSSOC(index);
        }

        public static DEVICE_ID GetDeviceID(int channelIndex)
        {
            // An unregistered index makes GetInstance return null, so this member access then
            // throws NullReferenceException.
            return GetInstance(channelIndex).deviceID;
        }

        public static int UnsealKeyAddr
        {
            get
            {
                // Chooses by the globally configured device, not by any registered instance;
                // devices not listed here, such as the BQ parts, give -1.
                switch (Configure.DeviceID)
                {
                    case DEVICE_ID.SH366002_V0162:
                    case DEVICE_ID.SH366002_V0163:
                    case DEVICE_ID.SH366003:
                        return 445;

                    case DEVICE_ID.SH366002:
                    case DEVICE_ID.SH366002zc:
                        return 446;

                    default:
                        return -1;
                }
            }
        }

        public static string GetAFIVersionHeader(ushort? checksum = null)
        {
            // The header format depends on the device of channel 0, which must already be
            // registered.
            DEVICE_ID deviceID = GetDeviceID(0);
            switch (deviceID)
            {
                case DEVICE_ID.SH366002:
                case DEVICE_ID.SH366002zc:
                case DEVICE_ID.SH366002_V0162:
                case DEVICE_ID.SH366002_V0163:
                    {
                        string version = "[FlashData]\r\nAFI Version=" + Configure.Version.Software.ID;
                        if (checksum.HasValue)
                        {
                            // X4 pads to four hex digits, so a checksum of 0x1A2 appends ",
                            // Checksum 0x01A2".
                            version += $", Checksum 0x{checksum.Value:X4}";
                        }
                        return version;
                    }

                case DEVICE_ID.SH366003:
                    {
                        // For this device the checksum goes on its own key after the section line,
                        // and no version is written.
                        string version = "[FlashData]\r\n";
                        if (checksum.HasValue)
                        {
                            version += $"AFIWriteChecksum=0x{checksum.Value:X4}";
                        }
                        return version;
                    }

                default:
                    break;
            }
            // Unlisted devices get the bare section name with no line break.
            return "[FlashData]";
        }

        /// <summary>
        /// 判读是不是AFI Version的标志记，可能会有版本号跟在后面
        /// </summary>
        /// <param name="input"></param>
        /// <returns>true : 是AFI的Header</returns>
        public static bool IsAFIVersionHeader(string input)
        {
            // Case-insensitive substring test: both "afi version=1.0" and "[FlashData] AFI
            // Version" match, wherever the marker sits.
            return input.ToLower().LastIndexOf(AFI_Header.ToLower()) != -1;
        }

        #endregion

        #region Members

        /// <summary>
        /// Shared by all channels; GetDictCMD hands out this same reference.
        /// </summary>
        protected static Dictionary<uint, string> dictCMD;

        protected List<ControlCMDList> Control0;
        /// <summary>
        /// Control0 gets no initial list here, so EnumControlList works only after it has been
        /// assigned.
        /// </summary>
        protected List<ControlCMDList> Control1 = new List<ControlCMDList>();

        public BindingList<SBSDataListItem> SBS0;
        public BindingList<SBSDataListItem> SBS1;
        public BindingList<SBSDataListItem> SBS2;
        /// <summary>
        /// Left null on purpose: InitEmptyLists skips it and EnumSBSList does not include it.
        /// </summary>
        public BindingList<SBSDataListItem> SBS_AllRam = null;

        public BindingList<FlashDataListItem> FlashPage1_0;
        public BindingList<FlashDataListItem> FlashPage1_1;
        public BindingList<FlashDataListItem> FlashPage2_0;
        public BindingList<FlashDataListItem> FlashPage2_1;
        public BindingList<FlashDataListItem> FlashPage3_0;
        public BindingList<FlashDataListItem> FlashPage3_1;
        public BindingList<FlashDataListItem> FlashPage4_0;
        public BindingList<FlashDataListItem> FlashPage4_1;
        public BindingList<FlashDataListItem> FlashPage5_0;
        public BindingList<FlashDataListItem> FlashPage5_1;
        public BindingList<FlashDataListItem> FlashPage6_0;
        public BindingList<FlashDataListItem> FlashPage6_1;
        public BindingList<FlashDataListItem> FlashPage7_0;
        public BindingList<FlashDataListItem> FlashPage7_1;
        public BindingList<FlashDataListItem> FlashPage8_0;
        public BindingList<FlashDataListItem> FlashPage8_1;
        public BindingList<FlashDataListItem> FlashPageAFI;
        public BindingList<FlashDataListItem> FlashPageUFI;

        #endregion

        /// <summary>
        /// Protected so instances come from Create; constructing alone does not add the instance to
        /// dictData.
        /// </summary>
        protected Data(int index, DEVICE_ID deviceID)
        {
            this.deviceID = deviceID;
            channelIndex = index;
            ChannelIndex = index;
        }

        #region 静态 功能函数

        /// <summary>
        /// Uses the channel of the last constructed instance.
        /// </summary>
        public static Data GetInstance() => GetInstance(ChannelIndex);

        public static Data GetInstance(int index)
        {
            // Returns null rather than throwing when nothing is registered or the index is absent.
            if (dictData == null)
                return null;
            else if (!dictData.Keys.Contains(index))
                return null;
            else
                return dictData[index];
        }

        public static Data Create(int index)
        {
            // Unknown devices throw ArgumentException, and nothing is created or registered.
            switch (Configure.DeviceID)
            {
                case DEVICE_ID.SH366002:
                case DEVICE_ID.SH366002zc:
                    return new DataDef_SH366002(index);

                case DEVICE_ID.SH366002_V0162:
                    return new DataDef_SH366002_V0162(index);

                case DEVICE_ID.SH366002_V0163:
                    return new DataDef_SH366002_V0163(index);

                case DEVICE_ID.BQ27542:
                    return new DataDef_BQ27542(index);

                case DEVICE_ID.BQ40z50:
                    return new DataDef_BQ40z50(index);

                case DEVICE_ID.SH366003:
                    return new DataDef_SH366003(index);

                default:
                    throw new ArgumentException("Invalid Config.DeviceID!");
            }
        }

        public static Dictionary<uint, string> GetDictCMD()
        {
            return dictCMD;
        }

        #endregion

        #region 遍历可用数据

        public IEnumerable<ControlCMDList> EnumControlList()
        {
            // Yields Control0 then Control1 lazily; a null list throws only when enumeration
            // reaches it.
            foreach (var item in Control0) { yield return item; }
            foreach (var item in Control1) { yield return item; }
        }

        public IEnumerable<SBSDataListItem> EnumSBSList()
        {
            foreach (var item in SBS0) { yield return item; }
            foreach (var item in SBS1) { yield return item; }
            foreach (var item in SBS2) { yield return item; }
        }

        public IEnumerable<FlashDataListItem> EnumFlashList()
        {
            // Fixed order for callers that walk the pages: for each page 1 to 8 its _0 half then
            // its _1 half, then AFI and UFI.
            foreach (var item in FlashPage1_0) { yield return item; }
            foreach (var item in FlashPage1_1) { yield return item; }
            foreach (var item in FlashPage2_0) { yield return item; }
            foreach (var item in FlashPage2_1) { yield return item; }
            foreach (var item in FlashPage3_0) { yield return item; }
            foreach (var item in FlashPage3_1) { yield return item; }
            foreach (var item in FlashPage4_0) { yield return item; }
            foreach (var item in FlashPage4_1) { yield return item; }
            foreach (var item in FlashPage5_0) { yield return item; }
            foreach (var item in FlashPage5_1) { yield return item; }
            foreach (var item in FlashPage6_0) { yield return item; }
            foreach (var item in FlashPage6_1) { yield return item; }
            foreach (var item in FlashPage7_0) { yield return item; }
            foreach (var item in FlashPage7_1) { yield return item; }
            foreach (var item in FlashPage8_0) { yield return item; }
            foreach (var item in FlashPage8_1) { yield return item; }
            foreach (var item in FlashPageAFI) { yield return item; }
            foreach (var item in FlashPageUFI) { yield return item; }


        }

        public IEnumerable<FlashDataListItem> EnumFlashList(ClassTypes type)
        {
            foreach (var item in EnumFlashList())
            {
                // Flag test: an item passes if it shares any bit with type, so a combined flag
                // selects items of either class.
                if ((item.ClassType & type) != 0)
                    yield return item;
            }
        }

        public IEnumerable<FlashDataListItem> EnumFlashListAFI()
        {
            return EnumFlashList(ClassTypes.NormalAndAFI);
        }

        public IEnumerable<FlashDataListItem> EnumFlashListNormal()
        {
            return EnumFlashList(ClassTypes.Normal);
        }

        #endregion

        protected void FlashListCheck()
        {
            // Each byte address may appear only once; Dictionary.Add throws ArgumentException on a
            // repeat, which exposes two flash items that overlap.
            Dictionary<uint, bool> check = new Dictionary<uint, bool>();
            try
            {
                uint addr;
                foreach (var item in EnumFlashList())
                {
                    for (int i = 0; i < item.GetByteCount(); i++)
                    {
                        // An item at 0x100 with 2 bytes claims 0x100 and 0x101, and a second item
                        // starting at 0x101 then throws; unchecked lets the sum wrap instead of
                        // throwing.
                        addr = unchecked((uint)(item.GetHubCommand() + i));
                        check.Add(addr, true);
                        Console.WriteLine($"{item.Name} {addr:X8}");
                    }
                }
            }
            catch (ArgumentException ex) { throw ex; }
        }

        /// <summary>
        /// 没有项目的SBS列表与Flash页面给空列表 (EnumSBSList/EnumFlashList遍历全部)
        /// </summary>
        protected void InitEmptyLists()
        {
            // Reflection over typeof(Data) sees only the public fields declared on Data, so lists
            // declared in subclasses are not touched.
            foreach (var field in typeof(Data).GetFields())
            {
                // Existing lists are kept and only null ones are replaced, so this can run after a
                // subclass has filled some pages.
                if (field.GetValue(this) == null && field.FieldType == typeof(BindingList<SBSDataListItem>) && field.Name != nameof(SBS_AllRam))
                    field.SetValue(this, new BindingList<SBSDataListItem>());
                else if (field.GetValue(this) == null && field.FieldType == typeof(BindingList<FlashDataListItem>))
                    field.SetValue(this, new BindingList<FlashDataListItem>());
            }
        }

        /// <summary>
        /// SH366002系列的数据模型: 002协议的Communicator, 空列表, FlashClass与校准
        /// </summary>
        protected void CreateModel_SH366002()
        {
            Communicator.Create(USB.Create(USBR_002.RWConsAtom), USB.Create(USBR_002.ReadByte, USBW_002.WriteByte), USB.Create(USBR_002.ReadSM, USBW_002.WriteSM), USB.Create(USBR_002.ReadMultiByte, USBW_002.WriteMultiByte), USB.Create(USBR_002.ReadMultiByte, USBW_002.WriteMultiByteSep), null);
            // These static indices point the item classes at this channel, so they are set before
            // any list or calibration work.
            SBSDataListItem.CurrentIndex = channelIndex;
            SBSDataStruct.Init(channelIndex);
            FlashDataListItem.CurrentChanIndex = channelIndex;
            // The lists must be non-null before FlashClass.Create and Register enumerate them.
            InitEmptyLists();
            FlashClass.Create(deviceID, this);
            Calibration_SH366002.Factory(channelIndex, deviceID);
            // Runs last so that the instance becomes reachable only once its lists and calibration
            // exist.
            Register();
        }

        /// <summary>
        /// DataDef构造函数的收尾: 登记带CaliCMD的SBS项目与本通道的实例
        /// </summary>
        protected void Register()
        {
            // Only SBS items with a calibration command are handed to Calibration for this
            // channel.
            EnumSBSList().Where(sbs => sbs.caliCMD != CaliCMD.NULL).ForEvery(x => Calibration.AddItem_SBS(channelIndex, x.caliCMD, x));
            if (dictData == null)
                dictData = new Dictionary<int, Data>();
            // A channel already present keeps its first instance; a later one with the same index
            // is not stored.
            if (!dictData.Keys.Contains(channelIndex))
                dictData.Add(channelIndex, this);
        }

        /// <summary>
        /// Static, so these handles are built once and shared by every instance and channel.
        /// </summary>
        protected static USB CheckSum_usb = USB.Create(USBR_003.WriteMultiReadMulti, USBW_003.WriteMultiByte);

        protected static USB CheckSum_read_usb = USB.Create(USBR_003.ReadMultiByteNoInc, USBW_003.WriteMultiByteNoInc);

        public const string str_dummyfill = "Dummy_Fill_";

        public const string AFI_Header = "AFI Version";
    }
}
