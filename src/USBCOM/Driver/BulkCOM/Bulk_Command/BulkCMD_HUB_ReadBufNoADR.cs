namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道读多个字节, 地址不变
    /// </summary>
    internal class BulkCMD_HUB_ReadBufNoADR : BulkCMD_HUB_ReadBufIncADR
    {
        public BulkCMD_HUB_ReadBufNoADR(byte SubChannel) : base(SubChannel) { }

        protected override byte Mode => 1;
    }
}
