/*
 * Exposes a fixed byte, 0xAA, through a static getter with no setter.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    internal partial class DataDef_SH366003 : Data
    {

        public static byte SlaveAddress
        {
            get
            {
                return 0xAA;
            }
        }
    }
}
