/*
 * Reads one byte from a USB device under the driver's lock, reporting the first failed step
 * through usbState and releasing the lock whenever it was taken.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class Protrol002_ReadByte : IRead_WriteU16_ReadByte {

        #region USBIO002 Interface
        /// <summary>
        /// USB IO Read a USB command for Protocol 002
        /// </summary>
        public bool DoCommand(IUSBDriver t, ushort command, ref byte data, out USB_STATE usbState) {
            usbState = USB_STATE.Undefined;
            try {
                // The do-while(false) lets each failed step break straight to the shared finally,
                // with usbState naming that step.
                do {
                    if (t == null) {
                        usbState = USB_STATE.DriverNullErr;
                        break;
                    }

                    if (!t.LockUSB()) {
                        usbState = USB_STATE.EnterLockErr;
                        break;
                    }

                    if (!t.LinkDrive()) {
                        usbState = USB_STATE.LinkErr;
                        break;
                    }

                    // Only the low 8 bits of command are sent, so 0x0123 becomes 0x23.
                    if (!t.ReadSingleByte((byte)command,ref data)) {
                        usbState = USB_STATE.ReadErr;
                        break;
                    }

                    usbState = USB_STATE.OK;
                } while (false);
            }
            finally {
                // Unlock runs after link or read failures too, but not when locking failed or the
                // driver is null.
                if (usbState != USB_STATE.EnterLockErr) {
                    if (t != null) {
                        t.UnlockUSB();
                    }
                }
            }

            return (usbState == USB_STATE.OK);
        }
        #endregion IUSB002 Interface

    }
}
