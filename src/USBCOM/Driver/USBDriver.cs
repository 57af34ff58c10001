/*
 * Provides the shared base for USB adapter drivers and a static registry of one driver per channel
 * index. SetDriver picks a concrete HID, bulk or mass driver from the sum of the bus and hub enum
 * values and stores it under the channel. GetDriver, SetPID and Set_USB_SN look the driver up and
 * forward to it. Nearly every instance member is virtual with a false, null or empty default, so
 * callers learn from a false result that a driver does not support an operation. The lock timeout
 * subclasses read is chosen through SetLockTime.
 */
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM;
using Fennovel.BP.SmartBattery.USBCOM.Driver.HIDCOM;
using Fennovel.BP.SmartBattery.USBCOM.Driver.MassCOM;
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver {
    /// <summary>
    /// Each helper tests for exactly one enum value, so a value matching neither pair member gives
    /// false from both.
    /// </summary>
    public static class EnumExtension {
        public static bool HasTWI(this MODBUS mod) => mod == MODBUS.TWI;

        public static bool HasHDQ(this MODBUS mod) => mod == MODBUS.SWI;

        public static bool HasSmartTools(this HUBType mod) => mod == HUBType.SmartTools;

        public static bool HasMassTools(this HUBType mod) => mod == HUBType.MassTools;
    }

    abstract class USBDriver : IUSBDriver {
        /// <summary>
        /// SetDriver compares the sum of the MODBUS and HUBType values against these six totals,
        /// one per supported bus and hub combination.
        /// </summary>
        const int enum_ST_TWI = 65538;
        const int enum_ST_HDQ = 65537;
        const int enum_MT_TWI = 131074;
        const int enum_MT_HDQ = 131073;
        const int enum_BST_TWI = 262146;
        const int enum_BST_HDQ = 262145;

        /// <summary>
        /// Stays null until the first successful SetDriver call creates it inside the lock.
        /// </summary>
        static ConcurrentDictionary<int, USBDriver> dict;

        static object lockCreate = new object();

        public static bool SetDriver(int channelIndex, MODBUS mod, HUBType hubType, int subChannel = 0, bool isFastMode = false) {
            // The lock serializes creation and registration, so two callers cannot both create the
            // registry.
            lock (lockCreate) {
                int enumValue = (int)mod + (int)hubType;
                USBDriver driver = null;

                // The global flag is updated before the switch, so it becomes false even when the
                // combination is unsupported and the method returns false.
                if (enumValue == enum_BST_TWI)
                    Configure.IsBST_TWI_Comm = true;
                else
                    Configure.IsBST_TWI_Comm = false;
                switch (enumValue) {
                    case enum_ST_TWI:
                        // Only the HID TWI driver receives isFastMode, and only the bulk drivers
                        // receive subChannel; the other constructors are not given them.
                        driver = new HIDDriver_TWI_SH366002(channelIndex, isFastMode);
                        break;
                    case enum_ST_HDQ:
                        driver = new HIDDriver_HDQ_SH366002(channelIndex);
                        break;
                    case enum_MT_TWI:
                        driver = new BulkDriver_TWI_SH366002(channelIndex, subChannel);
                        break;
                    case enum_MT_HDQ:
                        driver = new BulkDriver_HDQ_SH366002(channelIndex, subChannel);
                        break;
                    case enum_BST_TWI:
                        driver = new MassDriver_TWI_SH366002(channelIndex);
                        break;
                    case enum_BST_HDQ:
                        driver = new MassDriver_HDQ_SH366002(channelIndex);
                        break;
                    default:
                        return false;
                }

                if (dict == null)
                    dict = new ConcurrentDictionary<int, USBDriver>();
                // A second call for the same channel replaces the earlier driver rather than
                // adding another entry.
                if (dict.ContainsKey(channelIndex))
                    dict[channelIndex] = driver;
                else
                    dict.TryAdd(channelIndex, driver);
                return true;
            }
        }

        public static USBDriver GetDriver(int channelIndex) {
            // Yields null when no driver has ever been registered, because the registry itself is
            // still null.
            return dict?.ValueByKey(channelIndex) ?? null;
        }

        public static bool SetPID(int channelIndex, ushort pid) {
            // Forwards pid to the driver's SetSN; returns false when the registry is absent or the
            // lookup gives null, and the base SetSN also returns false.
            return dict?.ValueByKey(channelIndex)?.SetSN(pid) ?? false;
        }

        public static bool Set_USB_SN(int channelIndex, ushort usb_sn) {
            return dict?.ValueByKey(channelIndex)?.Set_USB_SN(usb_sn) ?? false;
        }

        /// <summary>
        /// Maps the configured device ID to its default slave address and throws ArgumentException
        /// for any ID not listed; InitSlaveAddress below repeats the same mapping as an instance
        /// member.
        /// </summary>
        public static byte TWIADR_Default {
            get {
                switch (Configure.DeviceID) {
                    case DEVICE_ID.SH366002:
                    case DEVICE_ID.SH366002zc:
                        return 170;
                    case DEVICE_ID.SH366002_V0162:
                    case DEVICE_ID.SH366002_V0163:
                        return DataDef_SH366002_V0162.SlaveAddress;
                    case DEVICE_ID.SH366003:
                        return DataDef_SH366003.SlaveAddress;
                    case DEVICE_ID.BQ27542:
                        return 170;
                    case DEVICE_ID.BQ40z50:
                        return 22;
                    default:
                        throw new ArgumentException("Wrong Device ID!");
                }
            }
        }

        public ushort SN { get; protected set; }
        public ushort USB_SN { get; protected set; }
        protected ushort VID { get; set; }

        public virtual bool CanAlternateDetect => false;

        /// <summary>
        /// Chains to the two-argument constructor with channel and subchannel both 0.
        /// </summary>
        public USBDriver() : this(0, 0) { }

        public DriverState DriverState { get; } = new DriverState();

        public bool CommErr = false;
        /// <summary>
        /// Starts at -1, meaning no device handle is open yet.
        /// </summary>
        protected int m_handleDev = -1;

        protected readonly int USBChannel;
        public readonly int USBSubChannel;
        public string USBStatus = "";
        /// <summary>
        /// Static, so one subscriber list receives status text from every driver, told apart only
        /// by the channel passed in SetUSBStatus.
        /// </summary>
        public static event SETUSBSTATUS SetUSBStatus1 = null;

        protected byte InitSlaveAddress {
            get {
                switch (Configure.DeviceID) {
                    case DEVICE_ID.SH366002:
                    case DEVICE_ID.SH366002zc:
                        return 170;
                    case DEVICE_ID.SH366002_V0162:
                    case DEVICE_ID.SH366002_V0163:
                        return DataDef_SH366002_V0162.SlaveAddress;
                    case DEVICE_ID.BQ27542:
                        return 170;
                    case DEVICE_ID.BQ40z50:
                        return 22;
                    case DEVICE_ID.SH366003:
                        return DataDef_SH366003.SlaveAddress;
                    default:
                        throw new ArgumentException("Wrong Device ID!");
                }
            }
        }

        /// <summary>
        /// 200 ms for normal use and two minutes once SetLockTime selects IAP; every instance
        /// starts with the normal value.
        /// </summary>
        private static readonly TimeSpan lockTimeSpan_Normal = new TimeSpan(0, 0, 0, 0, 200);
        private static readonly TimeSpan lockTimeSpan_MultiThread = new TimeSpan(0, 0, 2, 0);
        protected TimeSpan LockTimeSpan { get; private set; } = lockTimeSpan_Normal;

        public virtual bool IsTWIMode => false;
        public virtual byte? SlaveAddress => null;
        public virtual byte? SlaveAddress_R => null;
        public virtual byte? SlaveAddress_W => null;

        public virtual bool GetDriverVersion(out DateTime dateTime, out double version) {
            dateTime = new DateTime();
            version = -1;
            return false;
        }

        public USBDriver(int index, int subindex) {
            USBChannel = index;
            USBSubChannel = subindex;
        }

        public virtual MODBUS Modbus => MODBUS.NULL;
        public virtual HUBType HubType => HUBType.NULL;

        public virtual bool IsAdminModeRequired => false;

        /// <summary>
        /// Returns -1 unless a subclass reports CanSpooler as true.
        /// </summary>
        public virtual int GetChannelIndex() {
            if (CanSpooler)
                return USBChannel;
            else
                return -1;
        }

        public virtual bool SetHDQ(MODBUS mod) {
            return false;
        }

        public virtual bool GetTWIADR(out byte adr) {
            adr = 0;
            return false;
        }
        public virtual bool SetSlaveAddress(byte adr) {
            return false;
        }

        public virtual bool SetSN(ushort pid) => false;
        public virtual bool Set_USB_SN(ushort usb_sn) => false;

        protected void SetUSBStatus(string str) {
            // Subscribers are notified before USBStatus is assigned, so a handler that reads
            // USBStatus still sees the previous text.
            SetUSBStatus1?.Invoke(USBChannel, str);
            USBStatus = str;
        }

        public virtual bool CanSpooler => false;
        public virtual bool CanDFU => false;
        public virtual bool CanIAP => false;

        public virtual void test() { }

        public virtual bool OpenDevice() {
            return false;
        }

        public virtual bool LinkDrive() {
            return false;
        }

        public void SetLockTime(USBLockTime timeSpan) {
            // Any value other than IAP, including an undefined one, falls back to the normal
            // timeout.
            switch (timeSpan) {
                case USBLockTime.IAP:
                    LockTimeSpan = lockTimeSpan_MultiThread;
                    break;
                case USBLockTime.Normal:
                default:
                    LockTimeSpan = lockTimeSpan_Normal;
                    break;
            }
        }

        public virtual bool LockUSB() {
            return false;
        }

        public virtual bool UnlockUSB() {
            return false;
        }

        /// <summary>
        /// All base read and write operations return false, so a driver that does not override one
        /// reports failure for it.
        /// </summary>
        public virtual bool WriteSingleByte(byte Command, byte Data) => false;

        public virtual bool WriteDualByte(byte Command, byte[] Data) => false;

        public virtual bool WriteMultiByte_CmdInc(byte Command, byte[] Data) => false;

        public virtual bool WriteMultiByte_CmdIncFU(byte Command, byte[] Data) => false;

        public virtual bool WriteMultiByte_NoInc(byte Command, byte[] Data) => false;

        public virtual bool WriteMultiByte_Speical(byte Command, byte[] Data) => false;

        public virtual bool ReadSingleByte(byte Command, ref byte Data) => false;

        public virtual bool ReadDualByte(byte Command, ref byte[] Data) => false;

        public virtual bool ReadMultiByte_CmdInc(byte Command, ref byte[] Data) => false;

        public virtual bool ReadMultiByte_CmdIncFU(byte Command, ref byte[] Data) => false;

        public virtual bool ReadMultiByte_NoInc(byte Command, ref byte[] Data) => false;

        public virtual bool ReadMultiByte_Speical(byte Command, ref byte[] Data) => false;

        public virtual bool WriteMultiReadMulti(byte[] Command, ref byte[] Data) => false;
    }
}
