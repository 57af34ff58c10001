/*
 * Writes one byte over USB for protocol 002, through either a driver looked up by channel index or
 * a driver passed in directly. The direct overload takes the USB lock, links the driver, sends the
 * byte at the command and reports the outcome as a USB_STATE, releasing the lock in a finally
 * block.
 */
using Fennovel.BP.SmartBattery.USBCOM.Driver;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class Protrol002_WriteByte : IWrite_WriteU16_WriteByte {
        #region USBIO002 Interface
        /// <summary>
        /// USB IO Write a byte Command For Protocol 002. 
        /// </summary>
        /// <param name="channelIndex">Device Index.</param>
        /// <returns></returns>
        public bool DoCommand(int channelIndex, ushort command, byte data, out USB_STATE usbState) {
            // A channel with no driver fails here with DriverNullErr before any lock is attempted.
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) {
                usbState = USB_STATE.DriverNullErr;
                return false;
            }
            else {
                return DoCommand((IUSBDriver)driver, command, data, out usbState);
            }
        }

        public bool DoCommand(IUSBDriver driver, ushort command, byte data, out USB_STATE usbState) {
            usbState = USB_STATE.Undefined;
            try {
                do {
                    if (driver == null) {
                        usbState = USB_STATE.DriverNullErr;
                        break;
                    }

                    // If the lock cannot be taken, EnterLockErr makes the finally block skip
                    // UnlockUSB, so a lock this call never held is not released.
                    if (!driver.LockUSB()) {
                        usbState = USB_STATE.EnterLockErr;
                        break;
                    }

                    if (!driver.LinkDrive()) {
                        usbState = USB_STATE.LinkErr;
                        break;
                    }

                    // The ushort command is cast to byte, so 0x0145 is sent as register 0x45.
                    if (!driver.WriteSingleByte((byte)command, data)) {
                        usbState = USB_STATE.WriteErr;
                        break;
                    }

                    usbState = USB_STATE.OK;
                } while (false);
            }
            finally {
                if (usbState != USB_STATE.EnterLockErr) {
                    if (driver != null) {
                        driver.UnlockUSB();
                    }
                }
            }

            return (usbState == USB_STATE.OK);


        }
        #endregion IUSB002 Interface

    }
}
