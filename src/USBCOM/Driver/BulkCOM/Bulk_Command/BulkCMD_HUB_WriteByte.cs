using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道写一个字节
    /// </summary>
    internal class BulkCMD_HUB_WriteByte : BulkCMD_Base
    {
        public BulkCMD_HUB_WriteByte(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMWRITE;
            m_BlockType = USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = DirectInOut.DirectOut;
        }

        public override bool StartInvoke(byte cmd, byte data)
        {
            PrepareCmd();
            m_cmdBuffer[2] = SubChannel;
            m_cmdBuffer[3] = cmd;
            m_cmdBuffer[4] = 1;     //写长度
            Array.Clear(m_dataBuffer, 0, m_dataBuffer.Length);
            m_dataBuffer[0] = data;
            return StartInvoke1(true);
        }
    }
}
