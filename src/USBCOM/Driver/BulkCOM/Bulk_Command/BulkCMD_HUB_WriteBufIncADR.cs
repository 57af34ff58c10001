using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道写多个字节, 地址递增
    /// </summary>
    internal class BulkCMD_HUB_WriteBufIncADR : BulkCMD_Base
    {
        public BulkCMD_HUB_WriteBufIncADR(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMWRITEBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = DirectInOut.DirectOut;
        }

        /// <summary>
        /// 0:地址递增 1:地址不变
        /// </summary>
        protected virtual byte Mode => 0;

        public override bool StartInvoke(byte cmd, byte[] data)
        {
            PrepareCmd();
            m_cmdBuffer[2] = SubChannel;
            m_cmdBuffer[3] = cmd;
            m_cmdBuffer[4] = (byte)data.Length;     //写长度
            m_cmdBuffer[5] = Mode;     //0:地址递增 1:地址不变
            Array.Clear(m_dataBuffer, 0, m_dataBuffer.Length);
            Array.Copy(data, m_dataBuffer, data.Length);
            return StartInvoke1(true);
        }
    }
}
