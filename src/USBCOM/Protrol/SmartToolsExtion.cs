/*
 * Provides a device-dependent check that a buffer matches the chip's copy. It compares a locally
 * computed checksum pair with two bytes read back from register 0x75 through the ReadControl
 * protocol.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    internal static class SmartToolsExtion
    {
        /// <summary>
        /// MAX RETRY
        /// </summary>
        public const int MaxRetry = 0;

        /// <summary>
        /// 是否有校验和函数
        /// </summary>
        /// <returns></returns>
        public static bool HasCheckFunction
        {
            get
            {
                // Only SH367309, SH367323 and SH366003 report a checksum, and any other
                // Configure.DeviceID yields false.
                switch (Configure.DeviceID)
                {
                    case DEVICE_ID.SH367309:
                    case DEVICE_ID.SH367323:
                    case DEVICE_ID.SH366003:
                        {
                            return true;
                        }

                    default:
                        break;
                }

                return false;
            }
        }

        /// <summary>
        /// 校验buffer数据是否和芯片一致 使用校验和的方法
        /// </summary>
        /// <param name="t"></param>
        /// <param name="buf"></param>
        /// <param name="startIndex"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static bool IsChecksumOK<T>(this T t, ref byte[] buf, int startIndex, int len) where T : IUSBDriver
        {
            USBRead protrolReadControlStatus2 = USBRead.Create(ProtR_002.ReadControl);

            // On devices without the checksum function the check always passes, so callers cannot
            // tell that case from a real match.
            if (false == HasCheckFunction)
                return true;

            var sum = Utility.BufferExtension.CalChecksum(buf, startIndex, len);
            var checksum1 = sum.checksumORCRC8;
            var checksum2 = sum.checksumMinus255;

            var dataReceive = new byte[2];
            // A failed read of register 0x75 counts as a mismatch.
            if (USB_STATE.OK != protrolReadControlStatus2.DoCommand1(t, (ushort)0x75, ref dataReceive))
                return false;

            // Byte 0 must equal checksumMinus255 and byte 1 must equal checksumORCRC8, both
            // computed over len bytes of buf starting at startIndex.
            if (checksum2 != dataReceive[0] || checksum1 != dataReceive[1])
                return false;

            return true;
        }
    }
}
