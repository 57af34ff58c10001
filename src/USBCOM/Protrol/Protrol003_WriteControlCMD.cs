

/*
 * Sends a control command by writing its bytes with WriteDualByte to address 0x3E, inside the
 * usual guard of null check, lock and link, with the lock released in finally unless locking
 * failed. The overload taking a command word ignores it and forwards data as the command bytes, so
 * callers put the whole command in data.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class Protrol003_WriteControlCMD : USBWrite
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            return this.DoCommand1<T>(t, data); //内含数据交换的类型
        }
        public override USB_STATE DoCommand1<T>(T t, byte[] command)
        {
            USB_STATE state = USB_STATE.Undefined;
            USB_STATE ret = state;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    goto End;
                }

                else if (!t.LockUSB()) { state = USB_STATE.EnterLockErr; goto End; }

                else if (!LinkDrive.DoCommand<T>(t)) { state = USB_STATE.LinkErr; goto End; }
                else if (!t.WriteDualByte(0x3E, command)) { state = USB_STATE.WriteErr; goto End; }
                else
                    state = USB_STATE.OK;
            End:
                ret = state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
            return ret;
        }
    }
}
