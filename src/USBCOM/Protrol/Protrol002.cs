/*
 * Provides the register read and write operations used over the USB driver, one class per access
 * pattern. Apart from the delegating Sep reader, each DoCommand1 follows the same steps. It
 * rejects a null driver, takes the driver lock, confirms the link with LinkDrive, makes one driver
 * call, and maps its boolean result to a USB_STATE. The finally block releases the lock unless
 * taking it failed. The three parasite classes also switch the driver to Configure.Parasite_TWIADR
 * for the call and set USBDriver.TWIADR_Default again afterwards.
 */
using System;
using Fennovel.BP.SmartBattery.USBCOM.Driver;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{

    /// <summary>
    /// 读外挂SMData
    /// </summary>
    internal class Protrol002_Parasite_ReadSMData : USBRead
    {
        /// <summary>
        /// 0xA3 CHCalDataL 冲电电流校准值 FOR PARASITE
        /// 0xA4 DISCalDataL 放电电流校准值 FOR PARASITE
        /// </summary>       
        /// <param name="t"></param>
        /// <param name="command">0xA3/0xA4</param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override USB_STATE DoCommand1<T>(T t, ushort command, ref byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            // The address restored in finally is the driver default captured here, not whatever
            // address the driver held on entry.
            var orgSlaveAddress = USBDriver.TWIADR_Default;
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

                // The address is set before the link check and the read, so both run with the
                // parasite address selected.
                t.SetSlaveAddress(Configure.Parasite_TWIADR);

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                // Reads the two-byte register selected by command into data. The byte cast keeps
                // only the low eight bits, so 0xA3 and 0xA4 pass unchanged.
                if (false == t.ReadDualByte((byte)command, ref data))
                {
                    state = USB_STATE.ReadErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                // Restores the default address on every exit path with a non-null driver, before
                // the lock is released.
                t?.SetSlaveAddress(orgSlaveAddress);
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }

    /// <summary>
    /// 用CRC写数据cmd
    /// </summary>
    internal class Protrol002_Parasite_WriteSMDataCRC : USBWrite
    {
        /// <summary>
        /// 0xA3 CHCalDataL 冲电电流校准值 FOR PARASITE
        /// 0xA4 DISCalDataL 放电电流校准值 FOR PARASITE
        /// </summary>
        /// <param name="t"></param>
        /// <param name="command">0xA3/0xA4</param>
        /// <param name="data">高字节在前</param>
        /// <returns></returns>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            var orgSlaveAddress = USBDriver.TWIADR_Default;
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

                t.SetSlaveAddress(Configure.Parasite_TWIADR);

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                // data must hold at least two bytes, high byte first, and buf sends them low byte
                // first followed by a CRC8 byte. For example, {0x12, 0x34} becomes {0x34, 0x12,
                // crc}.
                var buf = new byte[3];
                buf[0] = data[1];
                buf[1] = data[0];

                // The CRC8 is chained from 0x00 over the slave address, the command byte and the
                // two data bytes in transmission order. A null SlaveAddress contributes 0.
                buf[2] = Utility.CRC8.Cal(0x00, t.SlaveAddress ?? 0);
                buf[2] = Utility.CRC8.Cal(buf[2], (byte)command);
                buf[2] = Utility.CRC8.Cal(buf[2], buf[0]);
                buf[2] = Utility.CRC8.Cal(buf[2], buf[1]);

                // All three bytes, CRC included, go out in one WriteMultiByte_CmdInc call at the
                // command register.
                if (false == t.WriteMultiByte_CmdInc((byte)command, buf))
                {
                    state = USB_STATE.WriteErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                t?.SetSlaveAddress(orgSlaveAddress);
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }

    /// <summary>
    /// 校准参数Flag
    /// </summary>
    internal class Protrol002_Parasite_WriteSM : USBWrite
    {
        /// <summary>
        /// 0xA0 ACCAL1t_DATA 充放电电流校准状态
        /// 0xA0 bit 15:8 VIL_CALIB Offset[7:0]　
        /// 0xA0 bit7 ENDIN1ST 用于后面充放电电流是否相同判断　
        /// 0xA0 bit5 DECHCEND1T 用于充电后是否已经放电判断　
        /// 0xA0 bit4:0 TABI1T 查表值
        /// 0xA0 bit7:0 ACCAL0t_DATA 　
        /// 0xA0 bit7:6 Charger Current Calibration IREF 选两档参考电流判断　
        /// 0xA0 bit5:0 Charge Current Calibration Enable 　
        /// FA5的初始值都是0，当0xA0不为0时，会进行充放电电流校准　
        /// 充电电流校准：Charge Current calibration(CCA Mode)　
        /// 放电电流校准: Discharge Current calibration (DCA Mode)
        /// </summary>
        /// <param name="t"></param>
        /// <param name="command"></param>
        /// <param name="data">高字节在前</param>
        /// <returns></returns>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // Writes a calibration flag word to the parasite device with the same address switch
            // and restore as the two classes above.
            USB_STATE state = USB_STATE.Undefined;
            var orgSlaveAddress = USBDriver.TWIADR_Default;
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

                t.SetSlaveAddress(Configure.Parasite_TWIADR);

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                // Unlike the CRC variant, data goes to WriteDualByte unchanged, with no byte swap
                // and no CRC byte.
                if (false == t.WriteDualByte((byte)command, data))
                {
                    state = USB_STATE.WriteErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                // Returns the driver to the default address before unlocking, on every exit path
                // with a non-null driver.
                t?.SetSlaveAddress(orgSlaveAddress);
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }


    /// <summary>
    /// 从chip中读取多个字节
    /// </summary>
    internal class Protrol002_ReadMultiByte : USBRead
    {
        /// <summary>
        ///有比较强的时间要求
        /// </summary>
        /// <param name="t"></param>
        /// <param name="Command"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override USB_STATE DoCommand1<T>(T t, ushort Command, ref byte[] data)
        {
            // Each failure is also printed to the console before returning, which the other
            // classes here do not do.
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    Console.WriteLine("DriverNullErr");
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    Console.WriteLine("EnterLockErr");
                    return state;
                }
               
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    Console.WriteLine("LinkErr");
                    return state;
                }

                // Waits 100 ms after the link check before reading. Protrol002_ReadMultiByteSep
                // delegates here, so it pays this delay too.
                System.Threading.Thread.Sleep(100);
                // Command is cast to a byte, so only its low eight bits select the starting
                // register. data is passed by ref to the driver for the result.
                if (!t.ReadMultiByte_CmdInc((byte)Command, ref data))
                {
                    state = USB_STATE.ReadErr;
                    Console.WriteLine("ReadErr");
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
    /// <summary>
    /// 写入chip多个字节
    /// </summary>
    internal class Protrol002_WriteMultiByte : USBWrite
    {
        /// <summary>
        /// Writes data starting at the command register in one WriteMultiByte_CmdInc call, with no
        /// delay and no read-back.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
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

                if (false == t.WriteMultiByte_CmdInc((byte)command, data))
                {
                    state = USB_STATE.WriteErr;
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

    /// <summary>
    /// 多字节读写不带自动增量
    /// </summary>
    internal class Protrol002_ReadMultiByteNoInc : USBRead
    {
        /// <summary>
        /// Same steps as Protrol002_ReadMultiByte but through ReadMultiByte_NoInc, without the 100
        /// ms delay or console output.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort Command, ref byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                if (!t.ReadMultiByte_NoInc((byte)Command, ref data))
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
    internal class Protrol002_WriteMultiByteNoInc : USBWrite
    {
        /// <summary>
        /// Write counterpart of Protrol002_ReadMultiByteNoInc, passing data to
        /// WriteMultiByte_NoInc.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                if (!t.WriteMultiByte_NoInc((byte)command, data))
                {
                    state = USB_STATE.WriteErr;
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

    /// <summary>
    /// 读Word用于读取小程序存储字
    /// </summary>
    internal class Protrol002_ReadMultiByteSep : USBRead
    {
        /// <summary>
        /// Delegates to a new Protrol002_ReadMultiByte, which takes and releases the lock itself,
        /// so this class does no locking of its own.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort Command, ref byte[] data)
        {
            return new Protrol002_ReadMultiByte().DoCommand1(t, Command, ref data);
        }
    }

    internal class Protrol002_WriteMultiByteSep : USBWrite
    {
        /// <summary>
        /// Same steps as Protrol002_WriteMultiByte, except the payload goes through
        /// WriteMultiByte_Speical.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                if (!t.WriteMultiByte_Speical((byte)command, data))
                {
                    state = USB_STATE.WriteErr;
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


    /// <summary>
    /// 多字节写，到芯片之后才进行读
    /// </summary>
    internal class Protrol002_WriteMultiReadMulti : USBRead
    {
        /// <summary>
        /// This overload takes the command as a byte array, and the driver's WriteMultiReadMulti
        /// sends it and fills data in a single call while the lock is held.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, byte[] command, ref byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                // Any false result from the combined call is reported as WriteErr, since this
                // class never returns ReadErr.
                if (!t.WriteMultiReadMulti(command, ref data))
                {
                    state = USB_STATE.WriteErr;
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
