namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM
{
    /// <summary>
    /// HUB 命令种类 (BulkCMD_Base.Create)
    /// </summary>
    internal enum BulkCMDType
    {
        ReadStatus,
        SetModbus,
        ReadSpoolerBuf,
        ReadByte,
        ReadWord,
        ReadBufInc,
        ReadBufNoInc,
        ReadBufIncNoCMD,
        ReadBufNoIncNoCMD,
        WriteByte,
        WriteWord,
        WriteBufInc,
        WriteBufNoInc,
    }
}
