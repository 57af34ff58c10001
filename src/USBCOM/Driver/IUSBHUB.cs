namespace Fennovel.BP.SmartBattery.USBCOM.Driver
{
    /// <summary>
    /// MTools多通道HUB的设定与缓存读取 (BulkDriver实现)
    /// </summary>
    interface IUSBHUB
    {
        bool SetHUB_SlaveAddress(int subChannel, byte twiadr);
        bool SetHUB_COMMode(int subChannel, MODBUS mod);
        bool SetHUB_ChannelOnoff(int subChannel, bool isOpen);
        bool SetHUB_SelectionList(int subChannel, uint cmd, bool isChosen, ushort bufferOffset);
        bool GetHUB_Status(int subChannel);
        bool GetHUB_SelectionCRC(int subChannel, out uint CRC1);
        bool GetHUB_SelectionBuffer(int subChannel, int addr, ref bool[] buf, int offset, int len);
        bool GetHUB_ChanBuffer(int subChannel, int addr, ref byte[] buf, int offset, int len);
    }
}
