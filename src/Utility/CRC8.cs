namespace Fennovel.BP.SmartBattery.Utility
{
    /// <summary>
    /// CRC-8 of the SMBus PEC: polynomial 0x07 (x8+x2+x1+1), MSB first, the caller starts from 0
    /// and feeds slave address, command and data in turn
    /// </summary>
    public static class CRC8
    {
        public static byte Cal(byte crc, byte data)
        {
            crc ^= data;
            for (int i = 0; i < 8; i++)
                crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            return crc;
        }

        public static byte Cal(byte crc, byte[] buf, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
                crc = Cal(crc, buf[i]);
            return crc;
        }
    }
}
