namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道读一个字节
    /// </summary>
    internal class BulkCMD_HUB_ReadByte : BulkCMD_Base
    {
        public BulkCMD_HUB_ReadByte(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREAD;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(byte cmd, ref byte data)
        {
            PrepareCmd();
            m_cmdBuffer[2] = SubChannel;
            m_cmdBuffer[3] = cmd;
            m_cmdBuffer[4] = 1;     //读长度
            bool ret = StartInvoke1(true);
            if (ret) data = m_dataBuffer[0];
            return ret;
        }
    }
}
