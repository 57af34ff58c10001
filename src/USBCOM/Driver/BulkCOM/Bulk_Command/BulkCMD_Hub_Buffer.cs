using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 读HUB缓冲器: data[0..5] = [通道, 缓冲器种类, 地址(LE), 长度(LE)], 读回的数据放回data
    /// </summary>
    internal class BulkCMD_Hub_Buffer : BulkCMD_Base
    {
        public BulkCMD_Hub_Buffer(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_READBUF;
            m_BlockType = USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = DirectInOut.DirectIn;
        }

        public override bool StartInvoke(ushort address, ref byte[] data)
        {
            PrepareCmd();
            Array.Copy(data, 0, m_cmdBuffer, 2, 6);
            bool ret = StartInvoke1(true);
            if (ret) Array.Copy(m_dataBuffer, data, Math.Min(data.Length, m_dataBuffer.Length));
            return ret;
        }
    }
}
