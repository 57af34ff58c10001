

/*
 * Calibrates internal temperature by passing the caller's data and CMD_IntTemperCalibrate to the
 * inherited DoCalibrate.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class Protrol003_CalibrateIntTemper : CaliCMD003
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            return DoCalibrate<T>(t, data, CMD_IntTemperCalibrate);
        }

    }
}
