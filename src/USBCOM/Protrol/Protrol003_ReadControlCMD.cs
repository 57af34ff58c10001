/*
 * Provides two readers of control data that share one guarded pattern: fail early on a null
 * driver, a failed lock or a failed link, do the transfer, and release the lock in finally.
 * Overloads taking a command first write it to 0x0000 and then read the reply; the others only
 * read. The first class reads with ReadDualByte from 0x40; the second uses ReadMultiByte_CmdInc
 * for replies and reads 0x0000 when no command is given.
 */
using System;
using System.Linq;

using System.Text;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class Protrol003_ReadControlCMD : USBRead
    {
        /// <summary>
        /// The command goes out big-endian: BitConverter yields little-endian bytes and Reverse
        /// swaps them, so 0x0102 is sent as 01 02. data is by ref, so the driver may fill or
        /// replace the caller's array; state becomes OK only after both the write and the read
        /// succeed.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort command, ref byte[] data)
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
                else if (!t.WriteDualByte(0x0000, BitConverter.GetBytes(command).Reverse().ToArray())) { state = USB_STATE.WriteErr; goto End; }
                else if (!t.ReadDualByte(0x40, ref data)) { state = USB_STATE.ReadErr; goto End; }
                else
                    state = USB_STATE.OK;
            // Every failure path arrives here with state already set, so ret reports the first
            // step that failed.
            End:
                ret = state;
            }
            finally
            {
                // Skipped only when LockUSB failed, since no lock is held then; a null driver
                // makes the null-conditional call a no-op, and being in finally it also runs when
                // the driver throws.
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
            return ret;
        }
        /// <summary>
        /// Writes no command and only reads from 0x40; OK once the link and the read succeed.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ref byte[] data)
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
                else if (!t.ReadDualByte(0x40, ref data)) { state = USB_STATE.ReadErr; goto End; }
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
    /// <summary>
    /// Same guarded sequence as the class above, differing only in the read calls.
    /// </summary>
    class Protrol003_ReadControlCMD2 : USBRead
    {
        /// <summary>
        /// Writes the command big-endian to 0x0000 as above, then reads with ReadMultiByte_CmdInc
        /// from 0x40 instead of ReadDualByte.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort command, ref byte[] data)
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
                else if (!t.WriteDualByte(0x0000, BitConverter.GetBytes(command).Reverse().ToArray())) { state = USB_STATE.WriteErr; goto End; }
                else if (!t.ReadMultiByte_CmdInc(0x40, ref data)) { state = USB_STATE.ReadErr; goto End; }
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
        /// <summary>
        /// Reads from 0x0000 rather than 0x40, with no command written first.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ref byte[] data)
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
                else if (!t.ReadDualByte(0x0000, ref data)) { state = USB_STATE.ReadErr; goto End; }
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
