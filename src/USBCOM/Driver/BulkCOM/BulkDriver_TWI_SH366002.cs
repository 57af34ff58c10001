namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM
{
    class BulkDriver_TWI_SH366002 : BulkDriver
    {
        public BulkDriver_TWI_SH366002(int index, int subindex) : base(index, subindex)
        {
        }

        public override MODBUS Modbus => MODBUS.TWI;

        public override byte? SlaveAddress => TWIADR;
        public override byte? SlaveAddress_R => (byte)(TWIADR | 0x01);
        public override byte? SlaveAddress_W => (byte)(TWIADR & 0xFE);
    }
}
