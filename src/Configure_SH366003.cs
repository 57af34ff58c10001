/*
 * Specializes the shared Configure behaviour for one device by reporting DEVICE_ID.SH366003 as its
 * identity.
 */
using Fennovel.BP.SmartBattery;
namespace Fennovel.BP.SmartBattery
{
    class Configure_SH366003 : Configure
    {
        public Configure_SH366003()
        {
        }

        protected override DEVICE_ID GetDeviceID()
        {
            return DEVICE_ID.SH366003;
        }
    }
}
