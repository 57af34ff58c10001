namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.DeviceFirmwareUpdate
{
    /// <summary>
    /// HUB 固件更新命令 (USBCMD_DFU.Create)
    /// </summary>
    internal enum BulkDFUCMD
    {
        ReadFWVer,
        ReadBootVer,
        FWErase,
        FWProgram,
        FWRead,
        Done,
    }
}
