namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道读一个字 (低字节在前)
    /// </summary>
    internal class BulkCMD_HUB_ReadWord : BulkCMD_Base
    {
        public BulkCMD_HUB_ReadWord(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREAD;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(byte cmd, ref ushort data)
        {
            PrepareCmd();
            m_cmdBuffer[2] = SubChannel;
            m_cmdBuffer[3] = cmd;
            m_cmdBuffer[4] = 2;     //读长度
            bool ret = StartInvoke1(true);
            if (ret) data = (ushort)(m_dataBuffer[0] | m_dataBuffer[1] << 8);
            return ret;
        }
    }
}
