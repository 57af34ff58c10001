namespace Fennovel.BP.SmartBattery
{
    public enum USBW_003
    {
        NULL = 0,
        WriteSM,
        WriteControl,
        WriteByte,
        WriteMultiByte,
        WriteMultiByteFU,
        WriteMultiByteNoInc,
        WriteMultiByteSep,
        WriteFlashClass,
        WriteFlashValue,
        Para_WriteSM,
        Para_WriteSMCRC8,
    }
}
