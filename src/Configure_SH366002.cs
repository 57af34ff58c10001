/*
 * Supplies the SH366002 device ID to the Configure base by overriding GetDeviceID.
 */
using Fennovel.BP.SmartBattery.Gauge;

namespace Fennovel.BP.SmartBattery
{
    class Configure_SH366002 : Configure
    {
        public Configure_SH366002()
        {
        }
        protected override DEVICE_ID GetDeviceID()
        {
            return DEVICE_ID.SH366002;
        }
    }
}
