
/*
 * Supplies the base Configure class with the SH366002_V6297 device ID and reports
 * _is_AFIConvert_Visible as true for this device.
 */
namespace Fennovel.BP.SmartBattery
{
    class Configure_SH366002_V6297 : Configure
    {
        public Configure_SH366002_V6297()
            : base()
        {
        }

        protected override DEVICE_ID GetDeviceID()
        {
            return DEVICE_ID.SH366002_V6297;
        }

        protected override bool _is_AFIConvert_Visible()
        {
            return true;
        }
    }
}
