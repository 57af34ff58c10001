namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM
{
    /// <summary>
    /// MTools HUB 的USB连接状态 (Bulk_Driver 打开/传输时更新)
    /// </summary>
    internal static class USBBulk
    {
        public enum _USBSTATUS
        {
            USBDisconnect,
            USBConnect,
        }

        public static _USBSTATUS USBStatus = _USBSTATUS.USBDisconnect;
    }
}
