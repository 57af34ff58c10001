namespace Fennovel.BP.SmartBattery
{
    public enum USBR_002
    {
        NULL = 0,
        ReadSM,
        ReadControl,
        ReadByte,
        RWConsAtom,
        ReadMultiByte,
        ReadMultiByteNoInc,
        WriteMultiReadMulti,
        ReadFlashClass,
        ReadFlashValue,
        ReadRam32Byte,
        ReadManuBlock,
        ReadGauge32Byte,
        Para_ReadSM,
        ReadConStatus,
        ReadWorkS,
        UnsealChip,
        ReadMultiByte_NoInc,
        ReadMultiByte_Special,
    }
}
