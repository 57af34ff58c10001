

/*
 * Six calibration handlers each subclass CaliCMD003 and override DoCommand1. Each passes the
 * caller's target and data to the inherited DoCalibrate, together with a calibration command fixed
 * by the class. The four voltage handlers share CMD_VoltageCalibrate, and the two temperature
 * handlers use separate commands.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// 单体电压1校准
    /// </summary>
    class Protrol003_CalibrateCell1Voltage : CaliCMD003
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // The command argument is not passed on, so the class alone decides which calibration
            // command goes out, and DoCalibrate's result is returned unchanged.
            return DoCalibrate<T>(t, data, CMD_VoltageCalibrate);
        }

    }
    /// <summary>
    /// 单体电压2校准
    /// </summary>
    class Protrol003_CalibrateCell2Voltage : CaliCMD003
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // Uses the same command as cell 1, so the class is the only difference between the
            // two.
            return DoCalibrate<T>(t, data, CMD_VoltageCalibrate);
        }

    }
    /// <summary>
    /// 电池电压校准
    /// </summary>
    class Protrol003_CalibrateBatteryVoltage : CaliCMD003
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            return DoCalibrate<T>(t, data, CMD_VoltageCalibrate);
        }

    }

    /// <summary>
    /// 整包电压
    /// </summary>
    class Protrol003_CalibratePackVoltage : CaliCMD003
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            return DoCalibrate<T>(t, data, CMD_VoltageCalibrate);
        }

    }
    /// <summary>
    /// 内部温度
    /// </summary>
    class Protrol003_CalibrateInternalTemper : CaliCMD003
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // Internal temperature has its own command, separate from the TS1 handler below.
            return DoCalibrate<T>(t, data, CMD_IntTemperCalibrate);
        }

    }
    /// <summary>
    /// TS1温度
    /// </summary>
    class Protrol003_CalibrateTS1Temper : CaliCMD003
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // TS1 is calibrated with the external temperature command.
            return DoCalibrate<T>(t, data, CMD_ExtTemperCalibrate);
        }

    }
}
