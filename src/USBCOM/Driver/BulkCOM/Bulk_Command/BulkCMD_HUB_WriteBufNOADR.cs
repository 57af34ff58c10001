namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command
{
    /// <summary>
    /// 经HUB通道写多个字节, 地址不变
    /// </summary>
    internal class BulkCMD_HUB_WriteBufNOADR : BulkCMD_HUB_WriteBufIncADR
    {
        public BulkCMD_HUB_WriteBufNOADR(byte SubChannel) : base(SubChannel) { }

        protected override byte Mode => 1;
    }
}
