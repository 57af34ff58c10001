/*
 * Picks the calibration protocol object for a device and calibration command, then sends
 * calibration data through it over a channel. Create maps the device ID to a chip family, and a
 * family-specific factory maps the CaliCMD to a concrete protocol. Write discards the resulting
 * state, so it reports only success or failure.
 */
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Application
{
    internal class USB_Calibrate
    {
        private readonly Protrol.IWrite_WriteU16_WriteBuf usb;

        public bool Write(int channelIndex, ushort command, byte[] data)
        {
            Protrol.USB_STATE usbState;
            return USB_Protrol_Extension.DoCommand(usb, channelIndex, command, data, out usbState);
        }

        private USB_Calibrate(Protrol.IWrite_WriteU16_WriteBuf usb)
        {
            this.usb = usb;
        }

        /// <summary>
        /// Serves every SH36xx device listed in Create. Each calibration code has its own protocol
        /// class, including the two parasite variants. NULL yields an instance with no protocol,
        /// and any other code throws.
        /// </summary>
        private static USB_Calibrate Create_SH366002(MetaData.CaliCMD caliCMD)
        {
            Protrol.IWrite_WriteU16_WriteBuf usb = null;
            switch (caliCMD)
            {
                case MetaData.CaliCMD.Board: usb = new Protrol.Protrol002_CalibrateBoardOffset(); break;
                case MetaData.CaliCMD.Current: usb = new Protrol.Protrol002_CalibrateCurrent(); break;
                case MetaData.CaliCMD.Voltage: usb = new Protrol.Protrol002_CalibrateVoltage(); break;
                case MetaData.CaliCMD.ExtTemper: usb = new Protrol.Protrol002_CalibrateExtTemper(); break;
                case MetaData.CaliCMD.IntTemper: usb = new Protrol.Protrol002_CalibrateIntTemper(); break;
                case MetaData.CaliCMD.Parasite_Current: usb = new Protrol.ProtrolParasite_CalibrateCurrent(); break;
                case MetaData.CaliCMD.Parasite_Board: usb = new Protrol.ProtrolParasite_CalibrateBoardOffset(); break;
                case MetaData.CaliCMD.NULL: break;
                default: throw new Exception("Wrong USBCali Code!");
            }
            return new USB_Calibrate(usb);
        }

        /// <summary>
        /// Only voltage calibration has a protocol for this chip. NULL, Current, Board, IntTemper
        /// and ExtTemper are accepted but leave the protocol null, while codes not listed here,
        /// such as the two parasite codes, throw.
        /// </summary>
        private static USB_Calibrate Create_BQ27542(MetaData.CaliCMD caliCMD)
        {
            Protrol.IWrite_WriteU16_WriteBuf usb = null;
            switch (caliCMD)
            {
                case MetaData.CaliCMD.Voltage: usb = new Protrol.ProtrolBQ27542_CaliVoltage(); break;
                case MetaData.CaliCMD.NULL:
                case MetaData.CaliCMD.Current:
                case MetaData.CaliCMD.Board:
                case MetaData.CaliCMD.IntTemper:
                case MetaData.CaliCMD.ExtTemper: break;
                default: throw new Exception("Wrong USBCali Code!");
            }
            return new USB_Calibrate(usb);
        }

        /// <summary>
        /// Device IDs not listed return null rather than throwing, so callers must check the result
        /// before calling Write.
        /// </summary>
        public static USB_Calibrate Create(MetaData.CaliCMD caliCMD, DEVICE_ID id)
        {
            switch (id)
            {
                case DEVICE_ID.SH366002:
                case DEVICE_ID.SH367001:
                case DEVICE_ID.SH367019:
                case DEVICE_ID.SH367001_V3:
                case DEVICE_ID.SH367009:
                    return Create_SH366002(caliCMD);
                case DEVICE_ID.BQ27542:
                    return Create_BQ27542(caliCMD);
                default: return null;
            }
        }
    }
}
