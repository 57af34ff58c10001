

/*
 * Calibrates voltage by handing the caller's data and CMD_VoltageCalibrate to the inherited
 * DoCalibrate.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class Protrol003_CalibrateVoltage : CaliCMD003
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            return DoCalibrate(t, data, CMD_VoltageCalibrate);
        }
    }
}
