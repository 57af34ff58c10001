namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道读多个字节, 不发命令码, 地址递增
    /// </summary>
    internal class BulkCMD_HUB_ReadBufIncADRNoCMD : BulkCMD_HUB_ReadBufIncADR
    {
        public BulkCMD_HUB_ReadBufIncADRNoCMD(byte SubChannel) : base(SubChannel) { }

        protected override byte Mode => 2;
    }
}
