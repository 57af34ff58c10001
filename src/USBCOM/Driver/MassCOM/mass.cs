/*
 * Turns battery register reads and writes into 64-byte packets and exchanges them with the bridge
 * device over bulk endpoint 1. AppSetup lays out the request and reply: command, length, bus type,
 * slave address, result flag, register command, write and read lengths, and 54 data bytes.
 * BotSetup lays out a second 64-byte format with 60 data bytes. Each public read or write in
 * MassDriver_TWI_SH366002 fills an AppSetup, and DoCommand serializes it, writes it, sleeps WAIT
 * milliseconds, reads the reply and parses it back into the same object. The caller then takes its
 * data from val. MassDriver_HDQ_SH366002 reuses all of this with a different bus value and a
 * longer wait.
 */
using LibUsbDotNet.Main;
using System;
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.MassCOM
{
    class AppSetup
    {
        /// <summary>
        /// Packet size in bytes: 10 header bytes plus APP_SETUP_VAL_LEN (54) data bytes is 64.
        /// </summary>
        public const Int32 MaxBufLen = 64;
        private const int APP_SETUP_VAL_LEN = 54;
        public Byte cmd;
        public UInt16 dat_len;
        public MODBUS modbus;
        public Byte twiadr;
        public Boolean result;
        public Byte twicmd;
        public Byte writelen;
        public Byte readlen;
        public Byte[] val = new Byte[APP_SETUP_VAL_LEN];

        public void FromBuffer(byte[] buf)
        {
            // Resizing the local copy pads a short reply with zeros, or truncates a long one, to
            // 64 bytes without changing the caller's array. The fixed offsets below can then never
            // read past the end.
            Array.Resize(ref buf, MaxBufLen);
            this.cmd = buf[0];
            // Bytes 2 and 3 hold dat_len in BitConverter's host byte order. Byte 1 is not read.
            this.dat_len = BitConverter.ToUInt16(buf, 2);
            this.modbus = (MODBUS)buf[4];
            this.twiadr = buf[5];
            // The reply's byte 6 becomes result, which DoCommand returns as the device's verdict
            // on the request.
            this.result = buf[6] != 0 ? true : false;
            this.twicmd = buf[7];
            this.writelen = buf[8];
            this.readlen = buf[9];
            Array.Copy(buf, 10, this.val, 0, APP_SETUP_VAL_LEN);
        }
        public void ToBuffer(ref byte[] buf)
        {
            // The buffer is grown to 64 bytes only when it is shorter. It is then zeroed over its
            // whole length, so byte 1 and any bytes past 64 are always sent as zero.
            if (buf.Length < MaxBufLen) Array.Resize(ref buf, MaxBufLen);
            Array.Clear(buf, 0, buf.Length);
            buf[0] = this.cmd;
            Array.Copy(BitConverter.GetBytes(this.dat_len), 0, buf, 2, 2);
            buf[4] = (Byte)this.modbus;
            buf[5] = this.twiadr;
            // The result flag is always sent as zero, so result only carries meaning after
            // FromBuffer has parsed a reply.
            buf[6] = 0;
            buf[7] = this.twicmd;
            buf[8] = this.writelen;
            buf[9] = this.readlen;
            // Copies all 54 val bytes into bytes 10 to 63, whatever writelen says.
            Array.Copy(val, 0, buf, 10, APP_SETUP_VAL_LEN);
        }
    }

    class BotSetup
    {
        private const int BOT_SETUP_VAL_LEN = 60;
        public Byte cmd;
        public UInt16 dat_len;
        public Boolean IsInDFU;
        public UInt32 LastOperate;
        public ErrorState ErrorState;
        public Byte[] val = new Byte[BOT_SETUP_VAL_LEN];
        public const Int32 MaxBufLen = 64;
        /// <summary>
        /// 12 is the first val offset that FromBuffer does not decode into IsInDFU, ErrorState or
        /// LastOperate, which take bytes 0 to 11.
        /// </summary>
        public const Int32 Index_Read = 12;

        public void FromBuffer(byte[] buf)
        {
            Array.Resize(ref buf, MaxBufLen);
            this.cmd = buf[0];
            this.dat_len = BitConverter.ToUInt16(buf, 2);
            // The payload starts at byte 4, right after cmd, an unused byte and dat_len, and fills
            // the remaining 60 bytes.
            Array.Copy(buf, 4, this.val, 0, BOT_SETUP_VAL_LEN);
            // Bytes 0 to 3 of val are compared with Mass_Base.DFU_FLAG_NORMAL, bytes 4 to 7 are
            // cast to ErrorState, and bytes 8 to 11 become LastOperate, all in host byte order.
            IsInDFU = BitConverter.ToUInt32(val, 0) == Mass_Base.DFU_FLAG_NORMAL;
            this.ErrorState = (ErrorState)BitConverter.ToUInt32(val, 4);
            this.LastOperate = BitConverter.ToUInt32(val, 8);
        }
        public void ToBuffer(ref byte[] buf)
        {
            if (buf.Length < MaxBufLen) Array.Resize(ref buf, MaxBufLen);
            Array.Clear(buf, 0, buf.Length);
            buf[0] = this.cmd;
            Array.Copy(BitConverter.GetBytes(this.dat_len), 0, buf, 2, 2);
            // Only cmd, dat_len and val are written. IsInDFU, ErrorState and LastOperate are not
            // serialized back, so a caller that wants them sent must place them in val.
            Array.Copy(val, 0, buf, 4, BOT_SETUP_VAL_LEN);
        }
    }

    class MASS
    {
    }

     //=======================================================

    class MassDriver_TWI_SH366002 : Mass_Base
    {
        /// <summary>
        /// TWIADR is set to 0xAA only after the base constructor has already opened the device.
        /// Opening does not depend on the slave address.
        /// </summary>
        public MassDriver_TWI_SH366002(int index) : base(index)
        {
            TWIADR = 0XAA;
            SetHDQ(MODBUS.NULL);
        }
        public MassDriver_TWI_SH366002(int index, ushort PID) : base(index, PID)
        {
            TWIADR = 0XAA;
            SetHDQ(MODBUS.NULL);
        }
        public override MODBUS Modbus
        {
            get { return MODBUS.TWI; }           
        }

        public override Byte? SlaveAddress
        {
            get { return TWIADR; }
        }
        public override Byte? SlaveAddress_R
        {
            // 0xAA | 0x01 gives 0xAB for reads, and 0xAA & 0xFE gives 0xAA for writes.
            // SlaveAddress itself returns the stored value unchanged.
            get { return (Byte)(TWIADR | 0x01); }
        }

        public override Byte? SlaveAddress_W
        {
            get { return (Byte)(TWIADR & 0xFE); }        
        }
        public override bool CanDFU
        {
            get { return true; }
        }
        public override bool CanIAP
        {
            get { return true; }
        }

        protected override byte WAIT
        {
            // A 1 ms pause between writing the request and reading the reply.
            get { return 1; }
        }

        #region/*private and public method to write and read*/
        /* private method to write and read */
        //-----------------------------------------------------
        private bool DoCommand(
              AppSetup app, ref byte[] readbuffer,
              out ErrorCode errorCode)
        {
            bool ret = false;
            // Mass_lockTaken is a shared public field, reset here because Monitor.TryEnter only
            // sets it to true. If the lock is not taken within lock_Masstimeout, the method
            // returns false with errorCode IoSyncFailed and leaves LinkState and the status bar
            // unchanged.
            Mass_lockTaken = false;
            errorCode = ErrorCode.IoSyncFailed;
            Monitor.TryEnter(Monitor_Mass, lock_Masstimeout, ref Mass_lockTaken);
            if (Mass_lockTaken)
            {
                try
                {
                    using (var usbWriter = GetEndpointWriter())
                    using (var usbReader = GetEndpointReader())
                    {
                        if (usbWriter == null || usbReader == null)
                        {
                            // With no open device, the retry loop is skipped and ret stays false.
                            // The finally block then sees an errorCode other than None and marks
                            // the link as failed.
                            errorCode = ErrorCode.UserAborted;
                        }
                        else
                        {
                            byte[] buffer = new byte[BUF_SIZE];
                            int trycount;
                            // Up to MaxRetryTime (5) attempts. A failed write or read starts the
                            // next attempt, and only a successful read ends the loop, through
                            // break.
                            for (trycount = 0; trycount < MaxRetryTime; trycount++)
                            {
                                app.ToBuffer(ref buffer); int sz;
                                errorCode = usbWriter.Write(buffer, timeout, out sz);
                                ret = errorCode == ErrorCode.None;
                                // The WAIT sleep runs even after a failed write, so each failed
                                // attempt still costs WAIT ms plus any write timeout.
                                var wait = WAIT;
                                System.Threading.Thread.Sleep(wait);
                                if (!ret) continue;

                                errorCode = usbReader.Read(readbuffer, 1000, out sz);
                                ret = errorCode == ErrorCode.None;
                                if (ret)
                                {
                                    // The reply overwrites every field of app, including val.
                                    // Callers read their data from app after DoCommand returns.
                                    // The method's result is the device's result byte, not just
                                    // transfer success.
                                    app.FromBuffer(readbuffer);
                                    ret = app.result;
                                    break;
                                }
                            }
                            // After five failed attempts trycount equals MaxRetryTime and the call
                            // fails. After a break, ret keeps the device's result.
                            if (!(trycount < MaxRetryTime)) ret = false;
                        }
                    }
                }
                finally
                {
                    DriverState.LinkState = LinkState.OK;
                    // errorCode holds the last transfer's status. Anything but None marks the link
                    // as an error and shows disconnected. A clean transfer whose reply has result
                    // cleared shows a target error instead.
                    if (errorCode != 0)
                    {
                        DriverState.LinkState = LinkState.Error;
                        SetUSBStatus(Configure.Text.StatusBar.USB_Disconnected);
                    }
                    else
                    {
                        if (!ret) SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                    }
                    // Exit runs only inside the branch where the lock was taken, so it never
                    // releases a monitor this thread does not hold.
                    Monitor.Exit(Monitor_Mass);
                }
            }
            return ret;
        }
         
        public override bool ReadSingleByte(byte cmd, ref byte data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_ReadByte,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = 0,
                readlen = 1
            };
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            // data is zeroed before the result is checked, so a failed read returns 0x00.
            data = 0x00;
            if (ret) data = APP.val[0];
            return ret;
        }

        public override bool ReadDualByte(byte cmd, ref byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_ReadDualByte,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = 0,
                readlen = 2
            };
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            // data must hold at least two bytes. The two reply bytes are swapped: val[0]=0x34 and
            // val[1]=0x12 give data {0x12, 0x34}. WriteDualByte reverses this.
            Array.Clear(data, 0, 2);
            if (ret)
            {
                data[0] = APP.val[1];
                data[1] = APP.val[0];
            }
            return ret;
        }
        public override bool ReadMultiByte_CmdInc(byte cmd, ref byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_ReadMulti_Inc,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = 0,
                readlen = (byte)data.Length
            };
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            // The caller's array is zeroed before the result is checked, so a failed read leaves
            // zeros, never stale bytes.
            Array.Clear(data, 0, data.Length);
            if (ret)
            {
                Array.Copy(APP.val, data, data.Length);
            }
            return ret;
        }
        public override bool ReadMultiByte_CmdIncFU(byte cmd, ref byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            // Builds exactly the same packet as ReadMultiByte_CmdInc, including the
            // CMD_ReadMulti_Inc command code.
            var APP = new AppSetup()
            {
                cmd = CMD_ReadMulti_Inc,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = 0,
                readlen = (byte)data.Length
            };
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            Array.Clear(data, 0, data.Length);
            if (ret)
            {
                Array.Copy(APP.val, data, data.Length);
            }
            return ret;
        }
        public override bool ReadMultiByte_NoInc(byte cmd, ref byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_ReadMulti_NoInc,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = 0,
                readlen = (byte)data.Length
            };
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            Array.Clear(data, 0, data.Length);
            if (ret)
            {
                Array.Copy(APP.val, data, data.Length);
            }
            return ret;
        }
        public override bool ReadMultiByte_Speical(byte cmd, ref byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_ReadMulti_Speical,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = 0,
                readlen = (byte)data.Length
            };
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            Array.Clear(data, 0, data.Length);
            if (ret)
            {
                Array.Copy(APP.val, data, data.Length);
            }
            return ret;
        }
        public override bool WriteMultiReadMulti(byte[] cmd, ref byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            // The bytes to write are placed in val, with writelen cmd.Length and twicmd 0. The
            // reply then overwrites val, and its first data.Length bytes are returned. Both
            // lengths must fit in val's 54 bytes.
            var APP = new AppSetup()
            {
                cmd = CMD_WriteMulti_ReadMulti,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = 0,
                writelen = (byte)cmd.Length,
                readlen = (byte)data.Length
            };
            Array.Copy(cmd, APP.val, cmd.Length);
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            Array.Clear(data, 0, data.Length);
            if (ret)
            {
                Array.Copy(APP.val, data, data.Length);
            }
            return ret;
        }

        public override bool WriteSingleByte(byte cmd, byte data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_WriteByte,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = 1,
                readlen = 0,
            };
            // Write methods return only the device's result flag. Nothing from the reply's val is
            // handed back.
            APP.val[0] = data;
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            return ret;
        }
        public override bool WriteDualByte(byte cmd, byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_WriteDualByte,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = 2,
                readlen = 0,
            };
            // Stored swapped, the inverse of ReadDualByte: data {0x12, 0x34} goes out as
            // val[0]=0x34 and val[1]=0x12. data needs at least two bytes.
            APP.val[1] = data[0];
            APP.val[0] = data[1];
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            return ret;
        }
        public override bool WriteMultiByte_CmdInc(byte cmd, byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_WriteMulti_Inc,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = (byte)data.Length,
                readlen = 0,
            };
            // writelen is data.Length cast to a byte, and data.Length must be at most 54, or this
            // copy throws before anything is sent.
            Array.Copy(data, APP.val, data.Length);
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            return ret;
        }
         
        public override bool WriteMultiByte_CmdIncFU(byte cmd, byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            // Builds exactly the same packet as WriteMultiByte_CmdInc, including the
            // CMD_WriteMulti_Inc command code.
            var APP = new AppSetup()
            {
                cmd = CMD_WriteMulti_Inc,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = (byte)data.Length,
                readlen = 0,
            };
            Array.Copy(data, APP.val, data.Length);
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            return ret;
        }
        public override bool WriteMultiByte_NoInc(byte cmd, byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_WriteMulti_NoInc,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = (byte)data.Length,
                readlen = 0,
            };
            Array.Copy(data, APP.val, data.Length);
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            return ret;
        }
        public override bool WriteMultiByte_Speical(byte cmd, byte[] data)
        {
            bool ret = false;
            Byte[] usbBuffer = new Byte[BUF_SIZE];
            var APP = new AppSetup()
            {
                cmd = CMD_WriteMulti_Speical,
                dat_len = 0,
                modbus = Modbus,
                twiadr = SlaveAddress ?? 0,
                result = false,
                twicmd = cmd,
                writelen = (byte)data.Length,
                readlen = 0,
            };
            Array.Copy(data, APP.val, data.Length);
            ret = DoCommand(APP, ref usbBuffer, out ErrorCode errorCode);
            return ret;
        }
        #endregion
       
    }

    /// <summary>
    /// Inherits every read and write unchanged. Those methods read the Modbus and WAIT properties
    /// on each call, so the overrides here change the bus byte in every packet and the pause
    /// between request and reply.
    /// </summary>
    class MassDriver_HDQ_SH366002 : MassDriver_TWI_SH366002
    {       
        public MassDriver_HDQ_SH366002(int index) : base(index)
        {
            SetHDQ(MODBUS.NULL);
        }
        public MassDriver_HDQ_SH366002(int index, ushort PID) : base(index, PID)
        {
            SetHDQ(MODBUS.NULL);
        }

        public override MODBUS Modbus
        {
            // Goes into byte 4 of every AppSetup this driver sends, in place of the TWI value.
            get { return MODBUS.SWI; }
        }
        public override bool CanDFU
        {
            get { return true; }
        }
        public override bool CanIAP
        {
            get { return false; }
        }
        protected override byte WAIT
        {
            // A 15 ms pause between request and reply, compared with 1 ms for the base TWI driver.
            get { return 15; }          
        }
    }
}
