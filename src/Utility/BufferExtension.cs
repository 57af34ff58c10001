/*
 * Byte-array helpers: an inverted-sum checksum and a CRC over a range, range clearing, and element
 * access that returns null instead of throwing when out of bounds.
 */
namespace Fennovel.BP.SmartBattery.Utility
{
    public static class BufferExtension
    {
        public static (byte checksumORCRC8, byte checksumMinus255) CalChecksum(this byte[] buffer, int startIndex, int len)
        {
            // If the range runs past the end of the array, both results are (0, 0) and no
            // exception is thrown.
            if (buffer.Length < startIndex + len)
                return (0, 0);

            byte checksum = 0;
            byte cksum = 0;
            for (int i = startIndex; i < startIndex + len; i++)
            {
                checksum += buffer[i];
                cksum = CRC8.Cal(cksum, buffer[i]);
            }
            // The byte sum wraps modulo 256 and is then subtracted from 0xFF. For example, bytes
            // 0x10 and 0x20 sum to 0x30 and give 0xCF. The first tuple item is the CRC8.Cal value,
            // seeded with 0 and fed the bytes in order.
            checksum =(byte) (0xff - checksum);
            return (cksum, checksum);
        }

        public static void Clear(this byte[] buffer, int index, int length)
        {
            System.Array.Clear(buffer, index, length);
        }

        public static (byte checksumORCRC8, byte checksumMinus255) CalChecksum(this byte[] buffer, int len)
        {
            return CalChecksum(buffer, 0, len);
        }

        /// <summary>
        /// 取第index个元素; 数组为null或index越界时返回null
        /// </summary>
        public static T? GetNullableElement<T>(this T[] array, int index) where T : struct
        {
            return array != null && index >= 0 && index < array.Length ? array[index] : (T?)null;
        }
    }
}
