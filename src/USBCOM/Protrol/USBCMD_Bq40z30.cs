/*
 * Wraps four direct SM register operations on an IUSBDriver: single-byte write, single-byte read,
 * two-byte write and two-byte read. Each DoCommand1 checks for a null driver, takes LockUSB, runs
 * LinkDrive.DoCommand and performs one transfer, mapping the first failure to a USB_STATE.
 * UnlockUSB runs in a finally unless the lock itself failed. The calibration code uses
 * Protrol002_ReadCMD and Protrol002_ReadSMData to fetch its counter and raw values.
 */
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    #region 直接SM命令集合
    /// <summary>
    /// 写一个byte(0x00-0xFF)至相应地址
    /// </summary>
    class Protrol002_WriteCMD : USBWrite
    {
        /// <param name="command">CMDID, 0x00-0xFF</param>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte data)
        {
            // Undefined as the starting value makes the finally unlock even when a driver call
            // throws before state is set.
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                }
                else if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    state = USB_STATE.LinkErr;
                }
                else if (!t.WriteSingleByte((byte)command, data))
                {
                    // Reached when WriteSingleByte reports failure. command is cast to byte before
                    // sending, so only its low 8 bits address the register: 0x1A5 reaches 0xA5.
                    state = USB_STATE.WriteErr;
                }
                else
                    state = USB_STATE.OK;
                return state;
            }
            finally
            {
                // A failed LockUSB leaves nothing to release, so that state alone skips UnlockUSB.
                // A null driver is skipped by the ?. operator.
                if (state != USB_STATE.EnterLockErr) t?.UnlockUSB();
            }
        }
    }
    /// <summary>
    /// 从相应地址读一个byte
    /// </summary>
    class Protrol002_ReadCMD : USBRead
    {
        /// <param name="command">CMDID, 0x00-0xFF</param>
        public override USB_STATE DoCommand1<T>(T t, ushort command, ref byte data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                }
                else if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    state = USB_STATE.LinkErr;
                }
                else if (!t.ReadSingleByte((byte)command, ref data))
                {
                    // The caller's data goes to ReadSingleByte by ref, so after a ReadErr it holds
                    // whatever the driver left there.
                    state = USB_STATE.ReadErr;
                }
                else
                    state = USB_STATE.OK;
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr) t?.UnlockUSB();
            }
        }

    }



    /// <summary>
    /// Sends a two-byte value to register command. data goes straight to WriteDualByte, so any
    /// check of its length and byte order is left to the driver.
    /// </summary>
    class Protrol002_WriteSMData : USBWrite
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                }
                else if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    state = USB_STATE.LinkErr;
                }
                else if (!t.WriteDualByte((byte)command, data))
                {
                    state = USB_STATE.WriteErr;
                }
                else
                    state = USB_STATE.OK;
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr) t?.UnlockUSB();
            }
        }

    }

    /// <summary>
    /// Fills the caller's buffer from a two-byte register read. GetRawData allocates 2 bytes for it
    /// and reverses them before converting to a short.
    /// </summary>
    class Protrol002_ReadSMData : USBRead
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, ref byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                }
                else if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                }
                else if (!LinkDrive.DoCommand<T>(t))
                {
                    state = USB_STATE.LinkErr;
                }
                else if (!t.ReadDualByte((byte)command, ref data))
                {
                    state = USB_STATE.ReadErr;
                }
                else
                    state = USB_STATE.OK;
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr) t?.UnlockUSB();
            }
        }
        

    }
    



    #endregion

}
