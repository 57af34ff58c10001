
/*
 * Runs board-offset calibration on the device. After the null, lock and link checks it sends the
 * enter-calibrate control command, waits 50 ms, sends the board-offset command, then waits 3.25 s
 * in total before returning. Any non-OK state jumps to End and skips the remaining steps.
 */
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class Protrol003_CalibrateBoardOffset : CaliCMD003
    {

        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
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

                Protrol003_ReadControlStatus status = new Protrol003_ReadControlStatus();
                Protrol003_WriteControlCMD writecontrol = new  Protrol003_WriteControlCMD();

                state = writecontrol.DoCommand1(t, CaliCMD003.CMD_EnterCalibrate);
                if (state != USB_STATE.OK) { goto End; }
                Thread.Sleep(50);

                state = writecontrol.DoCommand1(t, CaliCMD003.CMD_BoardOffsetCalibrate);
                if (state != USB_STATE.OK) { goto End; }

                Thread.Sleep(3000);//等待DFC完成计算 耗时3s

                Thread.Sleep(250);
            End:
                ret = state;
            }
            finally
            {
                // Unlock is skipped only when LockUSB failed, because no lock is held then; with a
                // null driver the null-conditional call does nothing. Being in finally, it also
                // runs when an exception escapes.
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
            return ret;
        }
    }
}
