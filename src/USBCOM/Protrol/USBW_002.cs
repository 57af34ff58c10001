namespace Fennovel.BP.SmartBattery
{
    public enum USBW_002
    {
        NULL = 0,
        WriteSM,
        WriteControl,
        WriteByte,
        WriteMultiByte,
        WriteMultiByteNoInc,
        WriteMultiByteSep,
        WriteFlashClass,
        WriteFlashValue,
        Para_WriteSM,
        Para_WriteSMCRC8,
        WriteMultiByte_NoInc,
        WriteMultiByte_Special,
    }
}
