/*
 * Two protocol classes exchange raw two-byte control words with the device through a driver of
 * type T. Each public method runs the same steps: it rejects a null driver, takes the driver's USB
 * lock and runs LinkDrive.DoCommand. It then writes and/or reads two bytes at offset 0 and returns
 * the first failing step as a USB_STATE value. The finally block releases the lock on every exit
 * except a failed lock attempt, so callers never unlock themselves. The write class sends
 * caller-supplied bytes; the read class either sends a ushort command and reads the reply, or only
 * reads.
 */
using System;
using System.Linq;
using Fennovel.BP.SmartBattery.USBCOM.Driver;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// cmd命令模式和读写控制字腹肌需要的协议不同哦
    /// 可以用于校准
    /// </summary>
    internal class Protrol002_WriteControlCMD : USBWrite
    {
        /// <summary>
        /// Forwards only data to the two-argument overload, so the bytes in data are what get
        /// written as the command and the ushort argument plays no part.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            return this.DoCommand1(t, data);
        }

        public override USB_STATE DoCommand1<T>(T t, byte[] command)
        {
            // State stays Undefined if an exception escapes a driver call, which still lets the
            // finally block unlock.
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                if (false == t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                if (false == t.WriteDualByte(0, command))
                {
                    state = USB_STATE.WriteErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                // Unlocks unless LockUSB itself failed, because there is then no lock to release;
                // a null driver is skipped by the ?. operator.
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }

    /// <summary>
    /// 生产的时候会用到0x0000命令，用这个函数来读取
    /// </summary>
    internal class Protrol002_ReadControlCMD : USBRead
    {
        /// <summary>
        /// 这个函数仅供改长命令使用
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="command"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override USB_STATE DoCommand1<T>(T t, ushort command, ref byte[] data)
        {
            // The command is sent high byte first: on a little-endian host 0x1234 becomes
            // {0x34,0x12} from BitConverter and {0x12,0x34} after Reverse. A failed write returns
            // WriteErr before any read is attempted.
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                if (false == t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                // 写命令和读寄存器一样
                if (false == t.WriteDualByte(0, BitConverter.GetBytes(command).Reverse().ToArray()))
                {
                    state = USB_STATE.WriteErr;
                    return state;
                }

                // data is passed by ref so ReadDualByte can fill or replace the caller's buffer
                // with the reply.
                if (false == t.ReadDualByte(0, ref data))
                {
                    state = USB_STATE.ReadErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                // Same unlock rule as the write path: skipped only when the lock was never taken.
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }

        /// <summary>
        /// Reads only, with no command written first, so the result is whatever the device returns
        /// at offset 0 after linking.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ref byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                if (false == t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                if (false == t.ReadDualByte(0, ref data))
                {
                    state = USB_STATE.ReadErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }
}
