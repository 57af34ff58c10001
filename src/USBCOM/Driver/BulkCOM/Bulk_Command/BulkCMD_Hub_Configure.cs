using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 设置HUB通道: data = [通道, 0:选项/1:选择列, ...]
    /// </summary>
    internal class BulkCMD_Hub_Configure : BulkCMD_Base
    {
        public BulkCMD_Hub_Configure(byte SubChannel) : base(SubChannel)
        {
            m_cmd |= USB_HUB_SETMODBUS;
            m_BlockType = USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = DirectInOut.DirectOut;
        }

        public override bool StartInvoke(ushort address, ref byte[] data)
        {
            PrepareCmd();
            Array.Clear(m_dataBuffer, 0, m_dataBuffer.Length);
            Array.Copy(data, m_dataBuffer, data.Length);
            return StartInvoke1(true);
        }
    }
}
