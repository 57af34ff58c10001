/*
 * Gives this partial Data definition a constant SlaveAddress, readable without an instance.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366002_V6297 : Data
    {
        public static byte SlaveAddress
        {
            get { return 0xAA; }
        }
    }
}
