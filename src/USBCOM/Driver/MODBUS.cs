namespace Fennovel.BP.SmartBattery.USBCOM.Driver
{
    /// <summary>
    /// 总线模式; 与HUBType相加得到驱动种类 (USBDriver.SetDriver)
    /// </summary>
    public enum MODBUS
    {
        NULL = 0,
        SWI = 1,
        TWI = 2,
    }

    /// <summary>
    /// USB适配器种类
    /// </summary>
    public enum HUBType
    {
        NULL = 0,
        SmartTools = 0x10000,
        MassTools = 0x20000,
        BSTools = 0x40000,
    }

    public enum USBLockTime
    {
        Normal,
        IAP,
    }

    public delegate void SETUSBSTATUS(int channelIndex, string status);
}
