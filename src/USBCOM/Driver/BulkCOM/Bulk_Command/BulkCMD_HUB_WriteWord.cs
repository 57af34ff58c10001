using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道写一个字
    /// </summary>
    internal class BulkCMD_HUB_WriteWord : BulkCMD_Base
    {
        public BulkCMD_HUB_WriteWord(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMWRITE;
            m_BlockType = USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = DirectInOut.DirectOut;
        }

        /// <param name="data">BulkDriver.WriteDualByte 以ToUInt16([hi,lo]) 拼成, 故先发 data >> 8 (低字节)</param>
        public override bool StartInvoke(ushort cmd, ushort data)
        {
            PrepareCmd();
            m_cmdBuffer[2] = SubChannel;
            m_cmdBuffer[3] = (byte)cmd;
            m_cmdBuffer[4] = 2;     //写长度
            Array.Clear(m_dataBuffer, 0, m_dataBuffer.Length);
            m_dataBuffer[0] = (byte)(data >> 8);
            m_dataBuffer[1] = (byte)(data & 0xFF);
            return StartInvoke1(true);
        }
    }
}
