/*
 * Implements read and write commands for a BQ30z50-style gauge through a USB driver object T,
 * returning a USB_STATE code instead of throwing on ordinary failures. Each base command locks the
 * driver, runs LinkDrive.DoCommand, performs one transfer and then unlocks in a finally block. The
 * block variants frame a two-byte command ID into a length-prefixed packet ending in a CRC8, and
 * send it under command byte 0x44. The block read then reads the reply back under the same byte.
 * The flash class and value subclasses build the command as classNo + startIndex and move bytes
 * between the caller's array and a temporary buffer around the inherited block call.
 */
using System;
using System.Text;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// Reads through ReadDualByte using only the low 8 bits of command, since it is cast to byte;
    /// 0x0109 is sent as 0x09.
    /// </summary>
    class Protrol40z50_ReadSMData : USBRead
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, ref byte[] data)
        {
            // Starting at Undefined lets the finally block unlock on every path except
            // EnterLockErr, where the lock was never taken.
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
                // On DriverNullErr t is null, so the null-conditional makes the unlock a no-op.
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }

    /// <summary>
    /// Sends a block request for command, then reads data.Length bytes of reply into data, which
    /// must be allocated by the caller.
    /// </summary>
    class Protrol40z50_ReadBlock : USBRead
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
                else
                {
                    //工欲善其事，必先利器，先进入block模式，Refervce: TRM -> 2.3.2  Using the Mode Switches
                    byte slaveAddressWrite = t.SlaveAddress_W ?? 0;
                    byte slaveAddressRead = t.SlaveAddress_R ?? 0;
                    // The same 0x44 byte is the write command, the read command and the second CRC
                    // input.
                    byte CMD = 0x44;

                    // The packet is [2, command low, command high, CRC]. BitConverter follows the
                    // machine's byte order, so on little-endian hardware 0x3EA0 becomes A0 3E.
                    byte[] cmdArray = new byte[4];
                    //#Field--1 全长
                    cmdArray[0] = 2;

                    //#Field--2 命令ID (2Byte)
                    Array.Copy(BitConverter.GetBytes(command), 0, cmdArray, 1, 2);

                    //#Field--3 计算CRC值
                    var tempValue = CRC8.Cal(0x00, slaveAddressWrite);
                    tempValue = CRC8.Cal(tempValue, CMD);
                    tempValue = CRC8.Cal(tempValue, cmdArray, 0, 3);
                    // The CRC runs over the write slave address, then 0x44, then bytes 0 to 2, and
                    // never covers its own slot. A null SlaveAddress_W enters the CRC as 0.
                    cmdArray[3] = tempValue;

                    if (!t.WriteMultiByte_CmdInc(CMD, cmdArray))
                    {
                        state = USB_STATE.WriteErr;
                    }
                    else
                    {
                        // Replies are fetched in pieces of at most 32 data bytes, each with 3
                        // leading bytes that the copy skips. For 40 bytes, the first pass reads 35
                        // bytes and keeps 32, and the second reads 11 and keeps 8.
                        const int maxPacketLen = 32;
                        // OK is set before the loop, so an empty data array returns OK after only
                        // the request write.
                        state = USB_STATE.OK;
                        for (int nIndex = 0; nIndex < data.Length; nIndex += maxPacketLen)
                        {
                            int readLength = data.Length - nIndex;
                            if (readLength > maxPacketLen) readLength = maxPacketLen;
                            var readCmdArray = new byte[readLength + 3];
                            if (!t.ReadMultiByte_CmdInc(CMD, ref readCmdArray))
                            {
                                state = USB_STATE.ReadErr;
                                // Stopping here leaves data holding the chunks already copied,
                                // with the remainder unchanged.
                                break;
                            }
                            Array.Copy(readCmdArray, 3, data, nIndex, readLength);
                        }
                    }
                }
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
    /// Reads readLen bytes at offset startIndex and places them at the same offset in data, so data
    /// mirrors the whole class layout.
    /// </summary>
    class Protrol40z50_ReadFlashClass : Protrol40z50_ReadBlock
    {
        public override USB_STATE DoCommand1<T>(T t, ushort classNo, byte readLen, ushort startIndex, ref byte[] data)
        {
            // The sum is truncated to 16 bits, so it wraps past 0xFFFF.
            ushort command = (ushort)(classNo + startIndex);
            byte[] outBuffer = new byte[readLen];
            // Calls the inherited four-argument block read, which does its own locking and
            // linking.
            USB_STATE usbState = DoCommand1(t, command, ref outBuffer);
            if (usbState == USB_STATE.OK)
            {
                try
                {
                    Array.Copy(outBuffer, 0, data, startIndex, readLen);
                    usbState = USB_STATE.OK;
                }
                catch
                {
                    // A destination too short for startIndex + readLen makes Array.Copy throw, and
                    // that failure is reported as BufferErr after a successful read.
                    usbState = USB_STATE.BufferErr;
                }
            }
            return usbState;
        }
    }
    /// <summary>
    /// Same flow as the class read, but the bytes land at the start of data whatever startIndex is.
    /// </summary>
    class Protrol40z50_ReadFlashValue : Protrol40z50_ReadBlock
    {
        public override USB_STATE DoCommand1<T>(T t, ushort classNo, byte readLen, ushort startIndex, ref byte[] data)
        {
            ushort command = (ushort)(classNo + startIndex);
            byte[] outBuffer = new byte[readLen];
            USB_STATE usbState = DoCommand1(t, command, ref outBuffer);
            if (usbState == USB_STATE.OK)
            {
                try
                {
                    Array.Copy(outBuffer, 0, data, 0, readLen);
                    usbState = USB_STATE.OK;
                }
                catch { usbState = USB_STATE.BufferErr; }
            }
            return usbState;
        }
    }

    /// <summary>
    /// Writes data through WriteDualByte using only the low byte of command, with the same lock and
    /// unlock rules as the reads.
    /// </summary>
    class Protrol40z50_WriteSMData : USBWrite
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
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }

    /// <summary>
    /// BQ30z50在0x44模式下的SM写数据格式为
    /// [1Byte(数据长度) 2Byte(ClassID 0x3E_A0) 1Byte(Data Len) 未知长度Data 1Byte(CRC值)]
    /// 数据长度定义为 out[0] 第一个BYTE -- 数据长度（2（命令ID） + 1（DataLen表示所跟数据长度）+ Data.Length）
    /// </summary>
    class Protrol40z50_WriteBlock : USBWrite
    {
        /// <summary>
        /// Builds [length, command low, command high, data..., CRC] in one buffer and writes it
        /// under 0x44.
        /// </summary>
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
                else
                {
                    //工欲善其事，必先利器，先进入block模式，Refervce: TRM -> 2.3.2  Using the Mode Switches
                    byte slaveAddressWrite = t.SlaveAddress_W ?? 0;
                    byte slaveAddressRead = t.SlaveAddress_R ?? 0;
                    byte CMD = 0x44;

                    // With 3 data bytes the buffer is 7 long and its first byte is 5, which counts
                    // the 2 ID bytes plus the data.
                    byte[] cmdArray = new byte[4 + data.Length];
                    //#Field--1 全长
                    cmdArray[0] = (byte)(cmdArray.Length - 2);

                    //#Field--2 命令ID (2Byte)
                    Array.Copy(BitConverter.GetBytes(command), 0, cmdArray, 1, 2);

                    //#Field--3 Data
                    Array.Copy(data, 0, cmdArray, 3, data.Length);

                    //#Field--4 计算CRC值
                    var tempValue = CRC8.Cal(0x00, slaveAddressWrite);
                    tempValue = CRC8.Cal(tempValue, CMD);
                    // The CRC covers the address, 0x44 and every packet byte except the final CRC
                    // slot.
                    tempValue = CRC8.Cal(tempValue, cmdArray, 0, cmdArray.Length - 1);
                    cmdArray[cmdArray.Length - 1] = tempValue;

                    if (!t.WriteMultiByte_CmdInc(CMD, cmdArray))
                    {
                        state = USB_STATE.WriteErr;
                    }
                    else
                        state = USB_STATE.OK;
                }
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
    /// Takes writeLen bytes starting at startIndex in a full class image and writes them as one
    /// block at command classNo + startIndex.
    /// </summary>
    class Protrol40z50_WriteFlashClass : Protrol40z50_WriteBlock
    {
        public override USB_STATE DoCommand1<T>(T t, ushort classNo, byte writeLen, ushort startIndex, ref byte[] data)
        {
            ushort command = (ushort)(classNo + startIndex);
            byte[] outBuffer = new byte[writeLen];
            // If data is too short, this copy throws before any USB access, because no catch
            // surrounds it.
            Array.Copy(data, startIndex, outBuffer, 0, writeLen);
            return DoCommand1<T>(t, command, outBuffer);
        }
    }
    /// <summary>
    /// Writes the first writeLen bytes of data, so the caller passes only the value rather than a
    /// class image.
    /// </summary>
    class Protrol40z50_WriteFlashValue : Protrol40z50_WriteBlock
    {
        public override USB_STATE DoCommand1<T>(T t, ushort classNo, byte writeLen, ushort startIndex, ref byte[] data)
        {
            ushort command = (ushort)(classNo + startIndex);
            byte[] outBuffer = new byte[writeLen];
            Array.Copy(data, 0, outBuffer, 0, writeLen);
            return DoCommand1<T>(t, command, outBuffer);
        }
    }
}
