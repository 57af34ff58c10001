using HidSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.HIDCOM
{
    /// <summary>
    /// Smart Tools (HID) 适配器的基类.
    /// 以Feature Report 通信, byte 0 = Report ID:
    /// 1 = 8字节命令, 2 = 16字节写后读命令, 3/4/5/6 = 8/16/32/48字节数据, 9/10 = 连接设定/读回.
    /// </summary>
    internal abstract class HIDDriver_Base : USBDriver
    {
        private const ushort VID_Fennovel = 0x258A;

        private readonly ushort PID;    //0: 不限定PID

        //句柄 -> 已打开的HID流; m_handleDev 为其中之一
        private static readonly Dictionary<int, HidStream> hidStreams = new Dictionary<int, HidStream>();
        private static int lastHandle = 0;
        //Report ID -> 句柄
        private readonly Dictionary<byte, int> subDevices = new Dictionary<byte, int>();

        protected bool lockTaken = false;
        protected readonly object Monitor_HID = new object();
        protected readonly object lock_HID = new object();
        protected readonly TimeSpan lock_HIDtimeout = TimeSpan.FromMilliseconds(500);
        private readonly Mutex mutex_HID = new Mutex();

        protected enum ErrCode_W
        {
        }

        protected HIDDriver_Base(int index) : base(index, 0)
        {
            VID = VID_Fennovel;
        }

        protected HIDDriver_Base(int index, ushort PID) : base(index, 0)
        {
            VID = VID_Fennovel;
            this.PID = PID;
        }

        public override HUBType HubType => HUBType.SmartTools;

        public override bool LockUSB()
        {
            return mutex_HID.WaitOne(LockTimeSpan);
        }

        public override bool UnlockUSB()
        {
            try
            {
                mutex_HID.ReleaseMutex();
            }
            catch (ApplicationException)
            {
            }
            return true;
        }

        public override bool OpenDevice()
        {
            bool ret = OpenHidSubDevice(1);
            if (ret) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
            return ret;
        }

        /// <summary>
        /// 打开含有该Report ID 的HID子设备, m_handleDev 指向它
        /// </summary>
        protected bool OpenHidSubDevice(byte reportId)
        {
            int handle;
            lock (hidStreams)
            {
                if (!subDevices.TryGetValue(reportId, out handle) || !hidStreams.ContainsKey(handle))
                {
                    handle = -1;
                    try
                    {
                        foreach (HidDevice dev in DeviceList.Local.GetHidDevices(VID, PID == 0 ? (int?)null : PID))
                        {
                            if (!dev.GetReportDescriptor().FeatureReports.Any(r => r.ReportID == reportId)) continue;

                            handle = hidStreams.FirstOrDefault(p => p.Value.Device.DevicePath == dev.DevicePath).Key;
                            if (handle == 0)
                            {
                                HidStream stream;
                                if (!dev.TryOpen(out stream))
                                {
                                    handle = -1;
                                    continue;
                                }
                                handle = ++lastHandle;
                                hidStreams.Add(handle, stream);
                            }
                            subDevices[reportId] = handle;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        handle = -1;
                    }
                }
            }

            m_handleDev = handle;
            if (handle == -1)
            {
                DriverState.LinkState = LinkState.Error;
                SetUSBStatus(Configure.Text.StatusBar.USB_Disconnected);
                return false;
            }
            DriverState.LinkState = LinkState.OK;
            return true;
        }

        private static void CloseHidStream(int HidDeviceObject)
        {
            lock (hidStreams)
            {
                HidStream stream;
                if (hidStreams.TryGetValue(HidDeviceObject, out stream))
                {
                    hidStreams.Remove(HidDeviceObject);
                    stream.Close();
                }
            }
        }

        protected static bool HidD_SetFeature(int HidDeviceObject, byte[] lpReportBuffer, int ReportBufferLength)
        {
            HidStream stream;
            lock (hidStreams)
            {
                if (!hidStreams.TryGetValue(HidDeviceObject, out stream)) return false;
            }
            try
            {
                stream.SetFeature(lpReportBuffer, 0, ReportBufferLength);
                return true;
            }
            catch (Exception)
            {
                CloseHidStream(HidDeviceObject);
                return false;
            }
        }

        protected static bool HidD_GetFeature(int HidDeviceObject, byte[] lpReportBuffer, int ReportBufferLength)
        {
            HidStream stream;
            lock (hidStreams)
            {
                if (!hidStreams.TryGetValue(HidDeviceObject, out stream)) return false;
            }
            try
            {
                stream.GetFeature(lpReportBuffer, 0, ReportBufferLength);
                return true;
            }
            catch (Exception)
            {
                CloseHidStream(HidDeviceObject);
                return false;
            }
        }

        /// <summary>
        /// 数据所用的Report ID (3/4/5/6) 与其长度
        /// </summary>
        private static byte DataReportID(byte Length, out byte ReportLength)
        {
            if (Length > 31)
            {
                ReportLength = 48;
                return 6;
            }
            else if (Length > 15)
            {
                ReportLength = 32;
                return 5;
            }
            else if (Length > 7)
            {
                ReportLength = 16;
                return 4;
            }
            else
            {
                ReportLength = 8;
                return 3;
            }
        }

        /// <summary>
        /// 发送命令Report, WriteBuffer[0] 为Report ID
        /// </summary>
        protected bool Hid_WriteOperation(byte WriteLength, byte[] WriteBuffer)
        {
            lock (lock_HID)
            {
                if (!OpenHidSubDevice(WriteBuffer[0])) return false;
                return HidD_SetFeature(m_handleDev, WriteBuffer, WriteLength);
            }
        }

        /// <summary>
        /// 发送命令后的数据 (Data[0..DataLength-1]), 放在Report 3/4/5/6 的byte 1 起
        /// </summary>
        protected bool Hid_WriteData(byte DataLength, byte[] Data)
        {
            lock (lock_HID)
            {
                byte ReportLength;
                byte reportId = DataReportID(DataLength, out ReportLength);
                byte[] report = new byte[ReportLength];
                report[0] = reportId;
                Array.Copy(Data, 0, report, 1, DataLength);

                if (!OpenHidSubDevice(reportId)) return false;
                return HidD_SetFeature(m_handleDev, report, ReportLength);
            }
        }

        /// <summary>
        /// 读写操作的状态: ReadBuffer[1] (Report 3)
        /// </summary>
        protected bool Hid_ReadStatus(ref byte[] ReadBuffer)
        {
            lock (lock_HID)
            {
                ReadBuffer[0] = 3;
                if (!OpenHidSubDevice(3)) return false;
                return HidD_GetFeature(m_handleDev, ReadBuffer, 8);
            }
        }

        /// <summary>
        /// 读回数据: [Report ID, data..., status]; ReadLength = 数据长度 + 1
        /// </summary>
        private bool Hid_ReadData(byte ReadLength, ref byte[] ReadBuffer)
        {
            byte ReportLength;
            ReadBuffer[0] = DataReportID(ReadLength, out ReportLength);
            if (!OpenHidSubDevice(ReadBuffer[0])) return false;
            return HidD_GetFeature(m_handleDev, ReadBuffer, ReportLength);
        }

        protected virtual bool Hid_ReadOperation(byte WriteLength, byte[] WriteBuffer, byte ReadLength, ref byte[] ReadBuffer)
        {
            lock (lock_HID)
            {
                if (!Hid_WriteOperation(WriteLength, WriteBuffer)) return false;

                //wait some time to read signal
                Thread.Sleep(ReadLength > 7 ? 8 : 4);

                return Hid_ReadData(ReadLength, ref ReadBuffer);
            }
        }

        /// <summary>
        /// 同Hid_ReadOperation, 供IAP (FU) 使用, 等待更久
        /// </summary>
        protected bool Hid_ReadOperationFU(byte WriteLength, byte[] WriteBuffer, byte ReadLength, ref byte[] ReadBuffer)
        {
            lock (lock_HID)
            {
                if (!Hid_WriteOperation(WriteLength, WriteBuffer)) return false;

                Thread.Sleep(20);

                return Hid_ReadData(ReadLength, ref ReadBuffer);
            }
        }

        protected abstract bool Hid_WriteDataReadStatus(byte WriteLength, ref byte[] WriteBuffer, ref byte[] ReadBuffer);
    }
}
