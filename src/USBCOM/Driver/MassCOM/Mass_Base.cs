/*
 * Opens and holds the single USB device, chosen by a fixed vendor ID, product ID and a serial
 * string built from SN, through LibUsbDotNet. It also gives subclasses the endpoint 1 reader and
 * writer they use for command packets. OpenDevice is serialized by a per-instance mutex through
 * LockUSB and UnlockUSB. It closes any device already held, finds and opens the match, selects
 * configuration 1 and claims interface 0 where needed, and flushes the reader. It then records the
 * outcome in DriverState.LinkState and the status bar. MyUsbDevice is static, so every instance
 * shares one device handle, and opening from one instance closes the handle another was using.
 */
using LibUsbDotNet;
using LibUsbDotNet.DeviceNotify;
using LibUsbDotNet.Main;
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.MassCOM{
    internal abstract class Mass_Base : USBDriver{
        protected const int timeout = 2000;
        #region /*Constructor*/
        /// <summary>
        /// SN must be set before OpenDevice, because OpenDevice builds the serial string from it.
        /// DefaultSN is virtual and is read here, so a subclass override answers before the
        /// subclass constructor body has run.
        /// </summary>
        public Mass_Base(int index) : base(index, 0)
        {
            this.SN = DefaultSN;
            VID = VID_Fennovel;
            OpenDevice() ;
        }
        /// <summary>
        /// The value passed as pid is stored as SN and becomes part of the serial string.
        /// </summary>
        public Mass_Base(int index, ushort pid) : base(index, 0)
        {
            this.SN = pid;
            VID = VID_Fennovel;
            OpenDevice();
        }
        #endregion

        #region 發送指令定義，對應于固件中的MASS.H定義
        //-----8051
        protected const byte CMD_ReadByte = 0x00;
        protected const byte CMD_ReadDualByte = 0x01;
        protected const byte CMD_ReadMulti_Inc = 0x02;
        protected const byte CMD_ReadMulti_NoInc = 0x03;
        protected const byte CMD_ReadMulti_Speical = 0x04;

        //-----8051
        protected const byte CMD_WriteByte = 0x05;
        protected const byte CMD_WriteDualByte = 0x06;
        protected const byte CMD_WriteMulti_Inc = 0x07;
        protected const byte CMD_WriteMulti_NoInc = 0x08;
        protected const byte CMD_WriteMulti_Speical = 0x09;

        protected const byte CMD_WriteMulti_ReadMulti = 0x0A;
        #endregion

        #region /* Private constant values representing a Product ID and Vendor ID for the USB device that we want to communicate with */
        private const int PID_Fennovel = 0x8000;
        private const int VID_Fennovel = 0x258A;

        #endregion


        #region 基礎
        protected virtual ushort DefaultSN
        {
            get { return 0x8888; }
        }

        public virtual int SectorLength
        {
            get { return 1024; }
        }

        public virtual int AppStartAddress
        {
            // Equals USBCMD_DFU.STM32FlashOffset + STM32AppOffset, which is 0x08008000.
            get { return 0x8008000; }
        }

        public virtual int FlashLength
        {
            // 0x20000 bytes is 131072 bytes, or 128 sectors of the default 1024-byte SectorLength.
            get { return 0x20000; }
        }

        public override bool CanAlternateDetect
        {
            get { return true; }
        }

        protected virtual byte WAIT
        {
            // Milliseconds that DoCommand sleeps between writing a request and reading the reply.
            // Subclasses override it, for example with 1 or 15.
            get { return 10; }
        }

        private String mySN_sting ;

        /// <summary>
        /// Both helpers return null when no device is open, because of the null-conditional.
        /// DoCommand checks for this before any transfer.
        /// </summary>
        protected UsbEndpointWriter GetEndpointWriter() => MyUsbDevice?.OpenEndpointWriter(WriteEndpointID.Ep01);
        protected UsbEndpointReader GetEndpointReader() => MyUsbDevice?.OpenEndpointReader(ReadEndpointID.Ep01);

        private Object LockUSB_SN = new Object();
        #endregion

        #region /* class MASS SetSlaveAddress*/

        public override bool SetSlaveAddress(byte adr)
        {
            // Only stores the address used when building later packets. No device traffic takes
            // place, and the result is always true.
            TWIADR = adr;
            return true;
        }

        public override bool LockUSB()
        {
            // Waits up to 5 seconds and returns false on timeout. mutex_Mass is an instance field,
            // so this serializes only callers of the same driver object.
            return mutex_Mass.WaitOne(TimeSpan.FromSeconds(5));
        }

        public override bool UnlockUSB()
        {
            // ReleaseMutex throws ApplicationException when the calling thread does not own the
            // mutex. Swallowing it lets OpenDevice's finally call UnlockUSB even when LockUSB
            // timed out.
            try { mutex_Mass.ReleaseMutex(); }
            catch(ApplicationException){}
            return true;
        }

        public static IDeviceNotifier UsbDeviceNotifier = DeviceNotifier.OpenDeviceNotifier();
        private static String[] m_sDevicePath = new String[13];

        public override bool SetSN(ushort usb_sn)
        {
            bool ret = false;
            // Holding LockUSB_SN makes the SN change and the reopen one step with respect to other
            // SetSN calls on this instance.
            lock (LockUSB_SN)
            {
                this.SN = usb_sn;
                ret = OpenDevice();
            }
            return ret;
        }

        public override HUBType HubType
        {
            get { return HUBType.BSTools; }
        }

        /// <summary>
        /// Formats SN as four upper-case hex digits followed by a fixed suffix. The default 0x8888
        /// gives "888800000001", and 0x12 gives "001200000001".
        /// </summary>
        protected virtual String ToSerial(ushort sn) => sn.ToString("X4") + "00000001";

        public override bool OpenDevice()
        {
            mySN_sting = ToSerial(this.SN);
            try
            {
                bool ret = false;
                // If the mutex is not obtained within 5 seconds, ret stays false and the link is
                // marked as an error below.
                if (!LockUSB())
                {
                    ret = false;
                }
                else
                {
                    // Closes the shared static handle first, so a failed search or open leaves
                    // MyUsbDevice holding the closed device or whatever Open returned.
                    if (MyUsbDevice != null) MyUsbDevice.Close();

                    UsbDeviceFinder specificVidPid = new UsbDeviceFinder(VID_Fennovel, PID_Fennovel, mySN_sting ?? "");
                    var usbDevice2 = UsbDevice.AllDevices.Find(specificVidPid);

                    if (usbDevice2 == null)
                    {
                        ret = false;
                    }
                    else if (!usbDevice2.Open(out MyUsbDevice))
                    {
                        ret = false;
                    }
                    else
                    {
                        var wholeUsbDevice = MyUsbDevice as IUsbDevice;
                        if (wholeUsbDevice != null)
                        {
                            // This is a "whole" USB device. Before it can be used, 
                            // the desired configuration and interface must be selected.
                            // Select config #1
                            wholeUsbDevice.SetConfiguration(1);

                            // Claim interface #0.
                            wholeUsbDevice.ClaimInterface(0);
                        }
                        //Read each time it connected to computer
                        using (var reader = GetEndpointReader()) ret = reader.Flush();
                    }
                }

                // Every path that gets here, including a lock timeout, a missing device and a
                // failed open, updates LinkState and the status bar.
                if (ret)
                {
                    DriverState.LinkState = LinkState.OK;
                    SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                }
                else
                {
                    DriverState.LinkState = LinkState.Error;
                    SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
                }
                return ret;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message); 
                return false;
            }
            finally
            {
                UnlockUSB();
            }
        }

        public override bool CanSpooler { get { return false; } }
        #endregion
        public override bool LinkDrive()
        {
            // Reopens only when the last recorded state is an error, then reports whether the link
            // is now healthy.
            if (DriverState.IsLinkError) OpenDevice();
            return !DriverState.IsLinkError;
        }
        #region CheckUsbBar

        private void SetUSBBar()
        {
            SetUSBBar(true);
        }
        private delegate void SetTextCallback(string text);
        private void SetUSBBar(Boolean result)
        {
            if (result)
            {
                SetUSBStatus(Configure.Text.StatusBar.USB_Connected);

            }
            else
            {
                SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
            }
        }
        #endregion

        protected const byte LIMIT_TIMES = 5;
        protected bool bNACK;
        protected byte TWIADR;
        private bool EnbaleInt = false;
        protected readonly System.Object lock_HID = new System.Object();
        public Boolean Mass_lockTaken = false;
        public readonly System.Object Monitor_Mass = new System.Object();
        protected readonly System.Threading.Mutex mutex_Mass = new System.Threading.Mutex();
        /// <summary>
        /// The TimeSpan(long) constructor counts 100 ns ticks, so 500 ticks is 50 microseconds.
        /// DoCommand's Monitor.TryEnter gives up almost at once if another thread holds
        /// Monitor_Mass.
        /// </summary>
        public readonly System.TimeSpan lock_Masstimeout = new System.TimeSpan(500);
        /// <summary>
        /// BotSetup.FromBuffer compares the first four bytes of its val to this value to set
        /// IsInDFU.
        /// </summary>
        public const UInt32 DFU_FLAG_NORMAL = 0x49464455;
        public static UsbDevice MyUsbDevice = null;
        public const int MaxRetryTime = 5;
        public const int BUF_SIZE = 64;
    }
}
