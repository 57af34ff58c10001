/*
 * Packs a sub-channel, a 16-bit address and the caller's array length into the command header,
 * runs the command, and on success fills that array from the shared data buffer.
 */
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    internal class BulkCMD_Hub_SpoolerBuffer : BulkCMD_Hub_Buffer
    {
        #region  /* Construction and Destruction */
        public BulkCMD_Hub_SpoolerBuffer(byte SubChannel) : base(SubChannel) { }
        #endregion

        public override bool StartInvoke(ushort address, ref byte[] data)
        {
            PrepareCmd();
            m_cmdBuffer[2] = SubChannel;
            m_cmdBuffer[3] = 1;
            // Address is stored low byte first: 0x1234 puts 0x34 here and 0x12 next.
            m_cmdBuffer[4] = (byte)(address & 0xFF);
            m_cmdBuffer[5] = (byte)(address >> 8);
            m_cmdBuffer[6] = (byte)(data.Length);
            m_cmdBuffer[7] = (byte)(data.Length >> 8);

            bool ret = StartInvoke1(true);
            // On a nonzero error code the caller's array is left untouched and false is returned.
            if (GetErrorCode() == 0) Array.Copy(m_dataBuffer, data, data.Length);
            else ret = false;
            return ret;
        }

    }
}
