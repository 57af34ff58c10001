using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道读多个字节, 地址递增
    /// </summary>
    internal class BulkCMD_HUB_ReadBufIncADR : BulkCMD_Base
    {
        public BulkCMD_HUB_ReadBufIncADR(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_COMREADBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
        }

        /// <summary>
        /// 0:地址递增 1:地址不变 2:无命令码,地址递增 3:无命令码,地址不变
        /// </summary>
        protected virtual byte Mode => 0;

        public override bool StartInvoke(ushort cmd, ref byte[] data)
        {
            PrepareCmd();
            m_cmdBuffer[2] = SubChannel;
            m_cmdBuffer[3] = (byte)cmd;
            m_cmdBuffer[4] = (byte)data.Length;     //读长度
            m_cmdBuffer[5] = Mode;     //0:地址递增 1:地址不变 2:无命令码,地址递增 3:无命令码,地址不变
            bool ret = StartInvoke1(true);
            if (ret) Array.Copy(m_dataBuffer, data, data.Length);
            return ret;
        }
    }
}
