namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM
{
    class BulkDriver_HDQ_SH366002 : BulkDriver
    {
        public BulkDriver_HDQ_SH366002(int index, int subindex) : base(index, subindex)
        {
        }

        public override MODBUS Modbus => MODBUS.SWI;
    }
}
