/*
 * Builds and runs battery calibration items for each channel. A chip-specific Factory calls Create
 * once per CaliCMD. Each constructor registers the first item of its channel in the static dict,
 * and the first item ever built as the static singleton. AddItem_Calibrate then files each item
 * under its CaliCMD in that channel's dictCaliCMD. The GUI stores readings with AddItem_SBS, input
 * callbacks with SetDelegate and choices with SetSelection, then calls Start, which maps a
 * CaliIndex to an item through the singleton's GetCalibration and GetSBS overrides. Each item
 * converts its strings into a two-byte buffer and writes it through its USB bus.
 */
using Fennovel.BP.SmartBattery.GUI;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.USBCOM.Protrol;
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// 校准字典
    /// key为CaliCMD
    /// </summary>
    internal partial class Calibration
    {
        /// <summary>
        /// 校准项目对应的索引，不是CaliCMD里的索引
        /// </summary>
        public class CaliIndex
        {
            /// <summary>
            /// Each constant's trailing comment names the CaliCMD it maps to; the GetCalibration
            /// overrides follow this mapping, while GetSBS maps BOR to the Current reading instead.
            /// </summary>
            public const int Voltage = 0;//CaliCMD.Voltage
            public const int Temper1 = 1;//CaliCMD.ExtTemper
            public const int Temper2 = 2;//CaliCMD.IntTemper
            public const int Current = 3;//CaliCMD.Current
            public const int BOR = 4;//CaliCMD.Board
            public const int ParasiteCurrent = 5;
            public const int ParasiteBOR = 6;
            public const int Cell1Voltage = 7;
            public const int Cell2Voltage = 8;
            public const int BatteryVoltage = 9;
            public const int PackVoltage = 10;
            public const int InternalTemper = 11;
            public const int TS1Temper = 12;

            /// <summary>
            /// 枚举所有校准项目
            /// </summary>
            public System.Collections.Generic.IEnumerable<int> EnumAll()
            {
                // Start(channelIndex) runs selected items in this order, so the last selected
                // index here decides Form_Calibrate.caliType_pub. Cell1Voltage, Cell2Voltage,
                // InternalTemper and TS1Temper are never yielded. BatteryVoltage and PackVoltage
                // are yielded, but the shown GetCalibration overrides return null for them, so
                // Start skips them.
                yield return Voltage;
                yield return Temper1;
                yield return Temper2;
                yield return Current;
                yield return BOR;
                yield return BatteryVoltage;
                yield return PackVoltage;
                // Read on every enumeration, so the parasite indices appear only while the setting
                // is on; their items exist only if it was also on when Factory ran.
                if (Configure.IsParasiteEnable)
                {
                    yield return ParasiteCurrent;
                    yield return ParasiteBOR;
                }
            }
        }
    }

    /// <summary>
    /// 1：多通道，用dictionary保存实例化对象，singleton使用“类对象”键值获取对应实例化对象
    /// 2：校准操作方法在构造类中通过设置get函数给函数指针赋值，导致构造类对象比实际参与工作的类还多一层函数调用
    /// 3：DoCalibrate()函数内不应使用派生类不同的函数，应把函数指针初始化赋值都放入派生类构造函数中
    /// </summary>
    partial class Calibration
    {
        /// <summary>
        /// 当前通道，所有方法内应使用该变量，不应传入
        /// 给GUI预留的，GUI不应使用CurrentChannel = index来实例化对象！！！
        /// </summary>
        public static int CurrentChannel { get; set; }

        /// <summary>
        /// Calibration类对象的字典，索引值为通道号
        /// 生成的数据可以用GetSBSListDict获取
        /// </summary>
        static Dictionary<int, Calibration> dict;
        /// <summary>
        /// Kept on the first instance registered for a channel and keyed by CaliCMD;
        /// AddItem_Calibrate creates and fills it.
        /// </summary>
        Dictionary<CaliCMD, Calibration> dictCaliCMD;
        /// <summary>
        /// Kept on the channel's first instance; AddItem_SBS creates and fills it with the readings
        /// that Start uses as chip values.
        /// </summary>
        Dictionary<CaliCMD, SBSDataListItem> dictSBSList;
        /// <summary>
        /// Returns null when no Calibration has been built yet or the channel was never registered;
        /// otherwise returns the channel's item map, which is still null until the first
        /// AddItem_Calibrate.
        /// </summary>
        public static Dictionary<CaliCMD, Calibration> GetCaliCMDDict(int channelIndex)
        {
            if (dict == null) return null;
            if (!dict.Keys.Contains(channelIndex)) return null;
            return dict[channelIndex].dictCaliCMD;
        }
        /// <summary>
        /// Same null rules as GetCaliCMDDict, for the map of stored readings.
        /// </summary>
        public static Dictionary<CaliCMD, SBSDataListItem> GetSBSListDict(int channelIndex)
        {
            if (dict == null) return null;
            if (!dict.Keys.Contains(channelIndex)) return null;
            return dict[channelIndex].dictSBSList;
        }

        public static event ProgressBarDelegate<long> ProBar1;
        /// <summary>
        /// The base DoCalibrate raises this with (done, total) after each write, and once more with
        /// (total, total) at the end.
        /// </summary>
        public static event ProgressBarDelegate<long> ProBar2;//用于在其他类里调用ProBar2()

        /// <summary>
        /// dict must already hold channelIndex. Factory meets this because Create runs the
        /// constructor, which registers the channel, before this call receives the item. The item
        /// is keyed by its own caliCMD.
        /// </summary>
        protected static void AddItem_Calibrate(int channelIndex, Calibration calibration)
        {
            if (dict[channelIndex].dictCaliCMD == null) dict[channelIndex].dictCaliCMD = new Dictionary<CaliCMD, Calibration>();
            dict[channelIndex].dictCaliCMD.AddOrUpdate(calibration.caliCMD, calibration, DuplicateOption.Skip);
        }
        /// <summary>
        /// The first reading stored for a key wins; later calls with the same key change nothing.
        /// The channel must already be registered by a constructor.
        /// </summary>
        public static void AddItem_SBS(int channelIndex, CaliCMD key, SBSDataListItem sbs)
        {
            if (dict[channelIndex].dictSBSList == null) dict[channelIndex].dictSBSList = new Dictionary<CaliCMD, SBSDataListItem>();
            if (!dict[channelIndex].dictSBSList.ContainsKey(key)) dict[channelIndex].dictSBSList.Add(key, sbs);
        }

        /// <summary>
        /// 根据SBSDataListItem索引取得保存的字符串
        /// </summary>
        public static string GetString(int channelIndex, int key)
        {
            // Dispatches through the singleton's GetSBS, so the first-built subclass decides the
            // mapping; when it returns null the result is an empty string.
            SBSDataListItem sbs = singleton.GetSBS(channelIndex, key);
            if (sbs == null) return string.Empty;
            return sbs.Value;
        }
        /// <summary>
        /// 设置是否被选择为校准项
        /// </summary>
        public static bool SetSelection(int channelIndex, int key, bool select)
        {
            // Returns false, changing nothing, for indices the singleton does not map, such as
            // BatteryVoltage.
            Calibration calibration = singleton.GetCalibration(channelIndex, key);
            if (calibration == null) return false;
            calibration.selected = select;
            return true;
        }
        /// <summary>
        /// 查询SBSDataListItem是否被选择
        /// </summary>
        public static bool GetSelection(int channelIndex, int key)
        {
            // Unlike SetSelection there is no null check here, so the index must be one that
            // GetCalibration maps.
            return singleton.GetCalibration(channelIndex, key).selected;
        }
        /// <summary>
        /// Start calls this overload. The base ignores the key and forwards to the two-argument
        /// DoCalibrate, which every item class built by Create overrides.
        /// </summary>
        public virtual bool DoCalibrate(string chipValue, string inputValue, int key)
        {
            return DoCalibrate(chipValue, inputValue);
        }
        public virtual bool DoCalibrate(string chipValue, string inputValue)
        {
            // Collects every selected item of this instance's channel. An empty list returns true
            // at once, with no progress report.
            List<Calibration> listCalibrate = dict[channelIndex].dictCaliCMD.Where(dictobj => dictobj.Value.selected).Select(dictobj => dictobj.Value).ToList();
            int total = listCalibrate.Count;
            int i = 0;
            bool ret = false;
            if (total == 0) return true;
            foreach (Calibration cal in listCalibrate)
            {
                // Stops at the first failed write. The method then returns false, but the final
                // progress call below still runs.
                ret = cal.m_usb.Write(0, cal.buf);
                if (!ret)
                    break;
                // Waits 20 ms after each write and then reports progress for that item. With 3
                // items, ProBar2 receives (0,3), (1,3) and (2,3), then (3,3).
                Thread.Sleep(20);
                ProBar2(i++, total);
            }
            ProBar2(total, total);
            return ret;
        }
        public static bool Start(int channelIndex, CaliCMD key)
        {
            // Uses indexers directly, so the channel, the CaliCMD item and its stored reading must
            // all exist. The chip value comes from the stored reading, not from a register read.
            Calibration calibration = dict[channelIndex].dictCaliCMD[key];
            // With no callback set through SetDelegate the input is an empty string. The parsing
            // items then return false, and the board-offset items ignore it.
            string inputValue = calibration.GetInputValueString?.Invoke() ?? string.Empty;
            string chipValue = dict[channelIndex].dictSBSList[key].Value ;//从GUI取值,不读寄存器
            return calibration.DoCalibrate(chipValue, inputValue, (int)key);
        }
        public static bool Start(int channelIndex, int key)
        {
            // Index-based variant: the singleton maps the CaliIndex to an item, and the chip value
            // goes through GetString, so a missing reading becomes an empty string.
            Calibration calibration = singleton.GetCalibration(channelIndex, key);
            string inputValue = calibration.GetInputValueString?.Invoke() ?? string.Empty;
            string chipValue = GetString(channelIndex, key); //读出的值，从GUI[]取值,不读寄存器
            return calibration.DoCalibrate(chipValue, inputValue, key);
        }
        public static bool Start(int channelIndex)
        {
            // EnumAll is an instance method, so an instance is needed just to enumerate.
            CaliIndex indexClass = new CaliIndex();
            // Zeroes the shared form buffer before any item runs; the protocol command below sends
            // this buffer.
            Array.Clear(Form_Calibrate.Calibrate_v_t_buf, 0, Form_Calibrate.Calibrate_v_t_buf.Length);
            foreach (int key in indexClass.EnumAll())
            {
                Calibration calibration = singleton.GetCalibration(channelIndex, key);
                if (calibration != null && calibration.selected)
                {
                    // Records the CaliCMD of the item about to run. After the loop this holds the
                    // last selected item's value in EnumAll order, or the value left by an earlier
                    // call if nothing was selected.
                    Form_Calibrate.caliType_pub = (int)calibration.caliCMD;
                    // The first failing item ends the whole run with false, skipping the remaining
                    // items and the protocol command.
                    if (!Start(channelIndex, key)) return false;
                }
            }
            //SH未使用 提供校准命令
            if ((Form_Calibrate.caliType_pub != 3) & (Form_Calibrate.caliType_pub != 1))
            {
                // Runs only when the recorded CaliCMD value is neither 3 nor 1: it sends
                // Protrol003_CalibrateVoltage with 16 and the shared buffer over the channel's
                // driver, and its result becomes Start's return value.
                Protrol003_CalibrateVoltage protrol003_CalibrateVoltage = new Protrol003_CalibrateVoltage();
                USBDriver driver = USBDriver.GetDriver(channelIndex);
                return protrol003_CalibrateVoltage?.DoCommand(driver, (ushort)16, Form_Calibrate.Calibrate_v_t_buf) ?? false;
            }
            return true;
        }
        /// <summary>
        /// The base returns null; chip subclasses override it, and the static helpers call it on
        /// the singleton.
        /// </summary>
        protected virtual Calibration GetCalibration(int channelIndex, int key)
        {
            return null;
        }
        protected virtual SBSDataListItem GetSBS(int channelIndex, int key)
        {
            return null;
        }
        /// <summary>
        /// Stores the callback that Start invokes to get the operator's input value. The result is
        /// dereferenced directly, so the key must be a mapped one.
        /// </summary>
        public static void SetDelegate(int channelIndex, int key, Func<string> func)
        {
            singleton.GetCalibration(channelIndex, key).GetInputValueString = func;
        }
    }

    internal partial class Calibration
    {
        /// <summary>
        /// 获取写入Calibration.buf的是否成功
        /// </summary>
        public virtual bool GetBufferFromString(string value, string format, ENDIAN endian, ref byte[] buf)
        {
            // The base conversion reports failure; item classes that parse values override it.
            return false;
        }
        /// <summary>
        /// Set by the first constructor call only, so singleton stays the first Calibration built
        /// in the process, whatever channel or chip later factories use.
        /// </summary>
        static bool isSingletonInited = false;
        /// <summary>
        /// Supplies the input string for Start; while it is null, Start uses an empty string.
        /// </summary>
        public Func<string> GetInputValueString = null;
        /// <summary>
        /// Toggled by SetSelection and read by the base DoCalibrate and by Start(channelIndex).
        /// </summary>
        protected bool selected = false;
        /// <summary>
        /// Both Create methods pass "D"; a format containing x or X switches the short parsers to
        /// hexadecimal without a sign.
        /// </summary>
        protected readonly string format;
        protected readonly ENDIAN endian;
        /// <summary>
        /// Every item is built through here, so creating an item also registers its channel and, if
        /// it is the first item ever, the singleton.
        /// </summary>
        protected Calibration(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb)
        {
            if (dict == null)
            {
                dict = new Dictionary<int, Calibration>();
            }
            this.deviceID = deviceID;
            this.channelIndex = channelIndex;
            this.format = format;
            this.caliCMD = caliType;
            this.endian = endian;
            m_usb = usb;
            if (dict == null)
            {
                dict = new Dictionary<int, Calibration>();
            }//"通道键值-Calibration"成一对
            // Only the first instance for a channel becomes its dict entry and holds that
            // channel's dictionaries; later items are reached through dictCaliCMD once
            // AddItem_Calibrate files them.
            if (!dict.Keys.Contains(channelIndex))
            {
                dict.Add(channelIndex, this);
            }
            if (!isSingletonInited)
            {
                singleton = this;
                isSingletonInited = true;
            }
        }
        public readonly int channelIndex;//通道号和构造函数一样都是只读
        static Calibration singleton;//为了Get的几个函数能使用索引确定对象
        /// <summary>
        /// 校准项目
        /// </summary>
        public readonly CaliCMD caliCMD;
        /// <summary>
        /// 校准总线
        /// </summary>
        public readonly USB m_usb;
        public readonly DEVICE_ID deviceID;//用于判断是哪个芯片
        /// <summary>
        /// Per-item payload that the base DoCalibrate writes for each selected item.
        /// </summary>
        private byte[] buf;
    }

    /// <summary>
    /// Calibration对象构造类
    /// </summary>
    internal class Calibration_SH366002 : Calibration
    {
        public Calibration_SH366002(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb) : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        /// <summary>
        /// Maps a CaliCMD to the item class that converts its values. Current and Voltage share the
        /// signed 16-bit class, both temperatures share the temperature class, and the two board
        /// kinds send zeros. Every item gets format "D"; any other CaliCMD throws
        /// ArgumentException.
        /// </summary>
        public static Calibration Create(int channelIndex, DEVICE_ID deviceID, ENDIAN endian, CaliCMD caliCMD, USB usb)
        {
            switch (caliCMD)
            {
                case CaliCMD.Board:
                        return new Calibration_SH366002_BoardOffset(channelIndex, deviceID, "D", endian, caliCMD, usb);
                case CaliCMD.Current:
                case CaliCMD.Voltage:
                        return new Calibration_SH366002_Voltage(channelIndex, deviceID, "D", endian, caliCMD, usb);
                case CaliCMD.IntTemper:
                case CaliCMD.ExtTemper:
                        return new Calibration_SH366002_Temperature(channelIndex, deviceID, "D", endian, caliCMD, usb);
                case CaliCMD.Parasite_Board:
                        return new Calibration_Parasite_BoardOffset(channelIndex, deviceID, "D", endian, caliCMD, usb);
                case CaliCMD.Parasite_Current:
                        return new Calibration_Parasite_Current(channelIndex, deviceID, "D", endian, caliCMD, usb);
                default:
                    throw new ArgumentException($"This CaliCMD {caliCMD.ToString()} doesn't support!");
            }
        }

        /// <summary>
        /// Sets CurrentChannel, then builds and files five big-endian items for the channel, each
        /// with its own USB object from USB.Create. Two parasite items are added when the setting
        /// is on.
        /// </summary>
        public static void Factory(int index, DEVICE_ID deviceID)
        {
            CurrentChannel = index;//实例化给GUI调用Calibration.CurrentChannel指定初始索引变量

            // If no Calibration exists yet, this Board item becomes the singleton, so later static
            // lookups use this class's GetCalibration and GetSBS.
            AddItem_Calibrate(index, Create(index, deviceID, ENDIAN.Big, CaliCMD.Board, USB.Create(CaliCMD.Board, deviceID)));
            AddItem_Calibrate(index, Create(index, deviceID, ENDIAN.Big, CaliCMD.Voltage, USB.Create(CaliCMD.Voltage, deviceID)));
            AddItem_Calibrate(index, Create(index, deviceID, ENDIAN.Big, CaliCMD.ExtTemper, USB.Create(CaliCMD.ExtTemper, deviceID)));
            AddItem_Calibrate(index, Create(index, deviceID, ENDIAN.Big, CaliCMD.IntTemper, USB.Create(CaliCMD.IntTemper, deviceID)));
            AddItem_Calibrate(index, Create(index, deviceID, ENDIAN.Big, CaliCMD.Current, USB.Create(CaliCMD.Current, deviceID)));
                if(Configure.IsParasiteEnable)
                {
                    AddItem_Calibrate(index, Create(index, deviceID, ENDIAN.Big, CaliCMD.Parasite_Board, USB.Create(CaliCMD.Parasite_Board, deviceID)));
                    AddItem_Calibrate(index, Create(index, deviceID, ENDIAN.Big, CaliCMD.Parasite_Current, USB.Create(CaliCMD.Parasite_Current, deviceID)));
                }
        }

        /// <summary>
        /// 根据SBSDataListItem索引取得当前选择的那个Calibration对象
        /// </summary>
        protected override Calibration GetCalibration(int channelIndex, int key)
        {
            // The indexers throw when the channel is unregistered or the item was never built, for
            // example the parasite keys when Factory ran with the setting off. Indices without a
            // case, such as BatteryVoltage, return null.
            switch (key)
            {
                case CaliIndex.BOR:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.Board];
                case CaliIndex.Voltage:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.Voltage];//Fennovel3.0
                case CaliIndex.Current:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.Current];
                case CaliIndex.Temper1:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.ExtTemper];
                case CaliIndex.Temper2:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.IntTemper];

                case CaliIndex.ParasiteBOR:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.Parasite_Board];
                case CaliIndex.ParasiteCurrent:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.Parasite_Current];

                default:
                    return null;
            }
        }

        /// <summary>
        /// 根据SBSDataListItem索引取得SBS对象
        /// </summary>
        protected override SBSDataListItem GetSBS(int channelIndex, int key)
        {
            // BOR shares the Current reading and ParasiteBOR shares the Parasite_Current reading.
            // The null-conditional call gives null when the channel has no reading map.
            switch (key)
            {
                case CaliIndex.Voltage:
                        return Calibration.GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.Voltage);//Fennovel3.0
                case CaliIndex.Current:
                case CaliIndex.BOR:
                        return Calibration.GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.Current);
                case CaliIndex.Temper1:
                        return Calibration.GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.ExtTemper);
                case CaliIndex.Temper2:
                        return Calibration.GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.IntTemper);
                case CaliIndex.ParasiteCurrent:
                case CaliIndex.ParasiteBOR:
                        return Calibration.GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.Parasite_Current);

                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// 此类已无用!!!
    /// GetCalibration();GetSBS()向Factory()函数提供了对应的索引
    /// </summary>
    internal class Calibration_BQ27542 : Calibration
    {
        public Calibration_BQ27542(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb) : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }
        /// <summary>
        /// Builds the SH366002 item classes and tags each with DEVICE_ID.SH366002, whatever
        /// deviceID is passed; the parasite CaliCMD values reach the ArgumentException.
        /// </summary>
        public static Calibration Create(int channelIndex, DEVICE_ID deviceID, ENDIAN endian, CaliCMD caliCMD, USB usb)
        {
            switch (caliCMD)
            {
                case CaliCMD.Board:
                    return new Calibration_SH366002_BoardOffset(channelIndex, DEVICE_ID.SH366002, "D", endian, caliCMD, usb);
                case CaliCMD.Current:
                case CaliCMD.Voltage:
                    return new Calibration_SH366002_Voltage(channelIndex, DEVICE_ID.SH366002, "D", endian, caliCMD, usb);
                case CaliCMD.IntTemper:
                case CaliCMD.ExtTemper:
                    return new Calibration_SH366002_Temperature(channelIndex, DEVICE_ID.SH366002, "D", endian, caliCMD, usb);
                default:
                    throw new ArgumentException($"This CaliCMD {caliCMD.ToString()} doesn't support!");
            }
        }
        /// <summary>
        /// Only sets CurrentChannel and creates no items, so lookups for this channel find nothing
        /// unless another factory filled it.
        /// </summary>
        public static void Factory(int index, DEVICE_ID deviceID)
        {
            CurrentChannel = index;//实例化给GUI调用Calibration.CurrentChannel指定初始索引变量
        }

        /// <summary>
        /// 根据SBSDataListItem索引取得当前选择的那个Calibration对象
        /// </summary>
        protected override Calibration GetCalibration(int channelIndex, int key)
        {
            // Same mapping as the SH366002 version, without the parasite indices.
            switch (key)
            {
                case CaliIndex.BOR:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.Board];
                case CaliIndex.Voltage:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.Voltage];//Fennovel3.0
                case CaliIndex.Current:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.Current];
                case CaliIndex.Temper1:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.ExtTemper];
                case CaliIndex.Temper2:
                    return Calibration.GetCaliCMDDict(channelIndex)[CaliCMD.IntTemper];

                default:
                    return null;
            }
        }

        /// <summary>
        /// 根据SBSDataListItem索引取得SBS对象
        /// </summary>
        protected override SBSDataListItem GetSBS(int channelIndex, int key)
        {
            // Plain indexers: the reading map and the key must exist, or the lookup throws.
            switch (key)
            {
                case CaliIndex.Voltage:
                        return Calibration.GetSBSListDict(channelIndex)[CaliCMD.Voltage];//Fennovel3.0
                case CaliIndex.Current:
                case CaliIndex.BOR:
                        return Calibration.GetSBSListDict(channelIndex)[CaliCMD.Current];
                case CaliIndex.Temper1:
                        return Calibration.GetSBSListDict(channelIndex)[CaliCMD.ExtTemper];
                case CaliIndex.Temper2:
                        return Calibration.GetSBSListDict(channelIndex)[CaliCMD.IntTemper];

                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// 电压校准借口
    /// </summary>
    internal class Calibration_BQ27542_Voltage : Calibration_BQ27542
    {
        public Calibration_BQ27542_Voltage(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb) : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        /// <summary>
        /// Parses a signed 16-bit value. For example, "3700" is 0x0E74; BitConverter gives 74 0E on
        /// a little-endian host, and Big reverses it to 0E 74. Text that does not parse, or lies
        /// outside -32768 to 32767, returns false and leaves buf as it was.
        /// </summary>
        public override bool GetBufferFromString(string value, string format, ENDIAN endian, ref byte[] buf)
        {
            System.Globalization.NumberStyles NumStyle = System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign;//忽略前后的空格
            if (!(format.ToLower().IndexOf("x") == -1))
                NumStyle = System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite;//忽略前后的空格
            if (short.TryParse(value, NumStyle, null, out short y))
            {
                buf = BitConverter.GetBytes(y);
                if (endian == ENDIAN.Big) buf = buf.Reverse().ToArray();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The chip value is parsed only as a check: the second call replaces buf, so only the
        /// input value is written. It goes through the two-argument Write, without the channel
        /// number.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            byte[] buf = new byte[2];
            if (!GetBufferFromString(chipValue, format, endian, ref buf)) return false;
            if (!GetBufferFromString(inputValue, format, endian, ref buf)) return false;
            return m_usb.Write(0, buf);
        }
    }

    /// <summary>
    /// 主要是用于电压校准借口
    /// </summary>
    internal class Calibration_SH366002_Voltage : Calibration_SH366002
    {
        public Calibration_SH366002_Voltage(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb) : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        /// <summary>
        /// Same conversion as the BQ27542 voltage item. With format "D" from Create, "-5" becomes
        /// 0xFFFB, sent as FF FB in big-endian order.
        /// </summary>
        public override bool GetBufferFromString(string value, string format, ENDIAN endian, ref byte[] buf)
        {
            System.Globalization.NumberStyles NumStyle = System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign;//忽略前后的空格
            if (!(format.ToLower().IndexOf("x") == -1))
                NumStyle = System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite;//忽略前后的空格
            if (short.TryParse(value, NumStyle, null, out short y))
            {
                buf = BitConverter.GetBytes(y);
                if (endian == ENDIAN.Big) buf = buf.Reverse().ToArray();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both strings must parse, but the input value's bytes are the ones sent, through the
        /// Write overload that takes the channel.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            byte[] buf = new byte[2];
            if (!GetBufferFromString(chipValue, format, endian, ref buf)) return false;
            if (!GetBufferFromString(inputValue, format, endian, ref buf)) return false;
            return m_usb.Write(channelIndex, 0, buf);
        }
    }

    /// <summary>
    /// 主要是用于温度校准借口
    /// </summary>
    internal class Calibration_SH366002_Temperature : Calibration_SH366002
    {
        public Calibration_SH366002_Temperature(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb) : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        /// <summary>
        /// Parses with the current culture's number rules, adds 273.1, multiplies by ten and
        /// truncates in the cast to ushort. Input 25 gives about 298.1 * 10 = 2981 (0x0BA5), sent
        /// as 0B A5 in big-endian order. The format argument is not used.
        /// </summary>
        public override bool GetBufferFromString(string value, string format, ENDIAN endian, ref byte[] buf)
        {
            if (double.TryParse(value, out double y))
            {
                ushort ky = (ushort)((y + 273.1) * 10);
                buf = BitConverter.GetBytes(ky);
                if (endian == ENDIAN.Big) buf = buf.Reverse().ToArray();
                return true;
            }
            return false;
        }

        /// <summary>
        /// As with the voltage item, the chip value must parse, but only the converted input value
        /// is written.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            byte[] buf = new byte[2];
            if (!GetBufferFromString(chipValue, format, endian, ref buf)) return false;
            if (!GetBufferFromString(inputValue, format, endian, ref buf)) return false;
            return m_usb.Write( channelIndex, 0, buf);
        }
    }

    /// <summary>
    /// 主要是用于板阻校准借口
    /// </summary>
    internal class Calibration_SH366002_BoardOffset : Calibration_SH366002
    {
        public Calibration_SH366002_BoardOffset(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb) : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        /// <summary>
        /// Ignores both values and sends a zeroed two-byte buffer on the item's bus for its
        /// channel.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            byte[] buf = new byte[2];
            return m_usb.Write(channelIndex, 0, buf);
        }
    }

    /// <summary>
    /// 主要是用于寄生板阻校准借口
    /// </summary>
    internal class Calibration_Parasite_BoardOffset : Calibration_SH366002
    {
        public Calibration_Parasite_BoardOffset(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb) : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        /// <summary>
        /// Same as the SH366002 board-offset item: two zero bytes on this item's bus, whatever
        /// values are passed.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            byte[] buf = new byte[2];
            return m_usb.Write(channelIndex, 0, buf);
        }
    }

    /// <summary>
    /// Parasite current item: uses the same signed 16-bit conversion and channel-aware write as the
    /// SH366002 voltage item.
    /// </summary>
    internal class Calibration_Parasite_Current : Calibration_SH366002
    {
        public Calibration_Parasite_Current(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb) : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        public override bool GetBufferFromString(string value, string format, ENDIAN endian, ref byte[] buf)
        {
            System.Globalization.NumberStyles NumStyle = System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign;//忽略前后的空格
            if (!(format.ToLower().IndexOf("x") == -1))
                NumStyle = System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite;//忽略前后的空格
            if (short.TryParse(value, NumStyle, null, out short y))
            {
                buf = BitConverter.GetBytes(y);
                if (endian == ENDIAN.Big) buf = buf.Reverse().ToArray();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the input value's bytes reach the bus; a chip value that fails to parse still
        /// prevents the write.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            byte[] buf = new byte[2];
            if (!GetBufferFromString(chipValue, format, endian, ref buf)) return false;
            if (!GetBufferFromString(inputValue, format, endian, ref buf)) return false;
            return m_usb.Write(channelIndex, 0, buf);
        }
    }
}
