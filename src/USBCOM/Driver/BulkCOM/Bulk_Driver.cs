using LibUsbDotNet;
using LibUsbDotNet.Main;
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM
{
    /// <summary>
    /// MTools HUB 的Bulk 传输 (EP01):
    /// 先发16字节命令块 m_cmdBuffer ([0..1] = m_cmd), 再按m_DirectIn 读或写64字节数据块 m_dataBuffer.
    /// </summary>
    internal class Bulk_Driver
    {
        public enum USBBlockType
        {
            USBCMD_TYPE_OUT16,  //HUB 回16字节
            USBCMD_TYPE_IN64,   //HUB 收64字节
            USBCMD_TYPE_OUT64,  //HUB 回64字节
        }

        public enum DirectInOut
        {
            DirectIn,   //HUB -> PC
            DirectOut,  //PC -> HUB
        }

        private const int VID_Fennovel = 0x258A;
        private const int PID_Fennovel = 0x8000;
        private const string Serial_MTools = "886600000002";
        private const int timeout = 1000;

        //所有通道共用一个HUB
        private static UsbDevice MyUsbDevice = null;
        private static readonly object lock_USB = new object();

        protected ushort m_cmd;
        protected byte[] m_cmdBuffer = new byte[16];
        protected byte[] m_dataBuffer = new byte[64];
        protected USBBlockType m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
        protected DirectInOut m_DirectIn = DirectInOut.DirectIn;
        protected readonly byte SubChannel;
        private int m_ErrorCode = 0;

        public Bulk_Driver(byte SubChannel) : this(SubChannel, 0)
        {
        }

        public Bulk_Driver(byte SubChannel, ushort cmd)
        {
            this.SubChannel = SubChannel;
            m_cmd = cmd;
        }

        /// <summary>
        /// 打开HUB (已打开则直接返回true)
        /// </summary>
        public bool bOpenUSBPort()
        {
            lock (lock_USB)
            {
                if (MyUsbDevice == null)
                {
                    try
                    {
                        var usbRegistry = UsbDevice.AllDevices.Find(new UsbDeviceFinder(VID_Fennovel, PID_Fennovel, Serial_MTools));
                        if (usbRegistry == null || !usbRegistry.Open(out MyUsbDevice) || !MyUsbDevice.OpenEndpointReader(ReadEndpointID.Ep01).Flush())
                            MyUsbDevice = null;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        MyUsbDevice = null;
                    }
                }

                USBBulk.USBStatus = MyUsbDevice == null ? USBBulk._USBSTATUS.USBDisconnect : USBBulk._USBSTATUS.USBConnect;
                return MyUsbDevice != null;
            }
        }

        public bool USB_Init()
        {
            return bOpenUSBPort();
        }

        /// <summary>
        /// 0 = OK, -1 = HUB未打开, 其余为传输的ErrorCode
        /// </summary>
        public int GetErrorCode()
        {
            return m_ErrorCode;
        }

        protected void PrepareCmd()
        {
            Array.Clear(m_cmdBuffer, 0, m_cmdBuffer.Length);
            m_cmdBuffer[0] = (byte)(m_cmd >> 8);
            m_cmdBuffer[1] = (byte)(m_cmd & 0xFF);
        }

        /// <summary>
        /// 发送命令块; isDataStage: 之后再传数据块
        /// </summary>
        protected bool StartInvoke1(bool isDataStage)
        {
            lock (lock_USB)
            {
                m_ErrorCode = -1;
                if (!bOpenUSBPort()) return false;

                int len;
                ErrorCode ec = MyUsbDevice.OpenEndpointWriter(WriteEndpointID.Ep01).Write(m_cmdBuffer, timeout, out len);
                if (ec == ErrorCode.None && isDataStage)
                {
                    if (m_DirectIn == DirectInOut.DirectIn)
                        ec = MyUsbDevice.OpenEndpointReader(ReadEndpointID.Ep01).Read(m_dataBuffer, timeout, out len);
                    else
                        ec = MyUsbDevice.OpenEndpointWriter(WriteEndpointID.Ep01).Write(m_dataBuffer, timeout, out len);
                }

                m_ErrorCode = (int)ec;
                if (ec != ErrorCode.None)
                {
                    MyUsbDevice = null;
                    USBBulk.USBStatus = USBBulk._USBSTATUS.USBDisconnect;
                }
                return m_ErrorCode == 0;
            }
        }

        public virtual bool StartInvoke(ushort address, ref byte[] data)
        {
            return false;
        }

        public virtual bool StartInvoke(byte cmd, byte data)
        {
            return false;
        }

        public virtual bool StartInvoke(ushort cmd, ushort data)
        {
            return false;
        }

        public virtual bool StartInvoke(byte cmd, byte[] data)
        {
            return false;
        }

        public virtual bool StartInvoke(byte cmd, ref byte data)
        {
            return false;
        }

        public virtual bool StartInvoke(byte cmd, ref ushort data)
        {
            return false;
        }
    }
}
