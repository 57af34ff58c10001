using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 读HUB通道状态: [0]TWI地址 [1]通信方式 [2..5]通信状态(1=OK) [6]通道开关 [7..10]选择列CRC
    /// </summary>
    internal class BulkCMD_Hub_ReadStatus : BulkCMD_Base
    {
        public BulkCMD_Hub_ReadStatus(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_READSTATUS;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        /// <param name="address">HUB通道</param>
        public override bool StartInvoke(ushort address, ref byte[] data)
        {
            PrepareCmd();
            m_cmdBuffer[2] = (byte)address;
            bool ret = StartInvoke1(true);
            if (ret) Array.Copy(m_dataBuffer, data, data.Length);
            return ret;
        }
    }
}
