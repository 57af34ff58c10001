namespace Fennovel.BP.SmartBattery
{
    public enum USBR_003
    {
        NULL = 0,
        ReadSM,
        ReadControl,
        ReadControl2,
        ReadControl3,
        ReadByte,
        RWConsAtom,
        ReadMultiByte,
        ReadMultiByteFU,
        ReadMultiByteNoInc,
        WriteMultiReadMulti,
        ReadFlashClass,
        ReadFlashValue,
        ReadRam32Byte,
        ReadRam,
        ReadManuBlock,
        ReadGauge32Byte,
        Para_ReadSM,
    }
}
