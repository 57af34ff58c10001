/*
 * Runs in-application programming commands on a device through a USB driver channel that is
 * addressed by a slave address. Create maps an IAPCMD003 value to a subclass, and callers run that
 * subclass through DoCommand. DoCommand locks the channel's driver, points it at the instance's
 * slave address and calls the subclass's StartInvoke; afterwards it restores the default address
 * and unlocks. Each StartInvoke builds its frame in the buffer field and exchanges it through the
 * static _usb object, reading inputs from the IAP_DataBase passed in and writing results back into
 * it. Write frames end in either a 0xFF-minus-sum checksum or a CRC8 PEC, and several commands
 * sleep afterwards so the device has time to finish.
 */
namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.SH366003
{
    using System;
    using System.Threading;
    using Fennovel.BP.SmartBattery.USBCOM.Driver;
    using Fennovel.BP.SmartBattery.Utility;

    internal class IAP003_V0004
    {
        /// <summary>
        /// Scratch frame that each StartInvoke replaces with a new array sized for its command; it
        /// belongs to the instance, so two instances never share one.
        /// </summary>
        protected byte[] buffer;
        public readonly int ChannelIndex;
        protected const byte IAP_BasicCMD = 0x3e;
        /// <summary>
        /// Upper limit on frame length, enforced by the BufLen setter, the Program length check and
        /// the ReadFlash length cap.
        /// </summary>
        protected const int MaxBufLen = 40;
        public const int IAPVersion = 4;

        /// <summary>
        /// Applies RotShiftLeft by 3 and then XOR with 90. UnsealByte applies the XOR first and
        /// RotShiftRight by 3 second, which is the reverse order, so that it undoes SealByte when
        /// those shifts are inverse rotations.
        /// </summary>
        public static byte SealByte(byte data)
        {
            return (byte) (data.RotShiftLeft<byte>(3) ^ 90);
        }
        public static byte UnsealByte(byte data)
        {
            return ((byte)(data ^ 90)).RotShiftRight<byte>(3);
        }

        /// <summary>
        /// Values above MaxBufLen are clamped, so setting 64 stores 40. Values at or below it,
        /// including zero and negatives, are stored unchanged.
        /// </summary>
        public int BufLen
        {
            get => _BufLen;
            set
            {
                _BufLen = value;
                if (_BufLen > MaxBufLen) _BufLen = MaxBufLen;
            }
        }
        private int _BufLen = 40;
        /// <summary>
        /// The 170 initializer never survives, because the only constructor overwrites it with
        /// twiADR; DoCommand sends this value to the driver before each command.
        /// </summary>
        private readonly byte TWIADR = 170;

        public IAP003_V0004(int ChannelIndex, byte twiADR)
        {
            this.ChannelIndex = ChannelIndex;
            TWIADR = twiADR;
        }

        /// <summary>
        /// Returns a new subclass instance bound to the given channel and slave address.
        /// IAPCMD003.NULL and any unlisted value fall through to null, so callers must check the
        /// result before calling DoCommand.
        /// </summary>
        public static IAP003_V0004 Create(IAPCMD003 cmd, int ChannelIndex, byte twiADR)
        {
            switch (cmd)
            {
                case IAPCMD003.EnterIAP:
                    return new IAP003_V0004_EnterIAP(ChannelIndex, twiADR);
                case IAPCMD003.ReadVersion:
                    return new IAP003_V0004_ReadVersion(ChannelIndex, twiADR);
                case IAPCMD003.ReadState:
                    return new IAP003_V0004_ReadState(ChannelIndex, twiADR);
                case IAPCMD003.SetState:
                    return new IAP003_V0004_SetState(ChannelIndex, twiADR);
                case IAPCMD003.ReadErrorFlag:
                    return new IAP003_V0004_ReadErrorState(ChannelIndex, twiADR);
                case IAPCMD003.SetErrorFlag:
                    return new IAP003_V0004_SetErrorState(ChannelIndex, twiADR);
                case IAPCMD003.ReadFlashCon:
                    return new IAP003_V0004_ReadFlashCon(ChannelIndex, twiADR);
                case IAPCMD003.SetFlashCon:
                    return new IAP003_V0004_SetFlashCon(ChannelIndex, twiADR);
                case IAPCMD003.ReadLastOperate:
                    return new IAP003_V0004_ReadLastOperate(ChannelIndex, twiADR);
                case IAPCMD003.EraseSector:
                    return new IAP003_V0004_EraseSector(ChannelIndex, twiADR);
                case IAPCMD003.EraseAll:
                    return new IAP003_V0004_EraseAll(ChannelIndex, twiADR);
                case IAPCMD003.Program:
                    return new IAP003_V0004_Program(ChannelIndex, twiADR);
                case IAPCMD003.BlankCheck:
                    return new IAP003_V0004_BlankCheck(ChannelIndex, twiADR);
                case IAPCMD003.Checksum:
                    return new IAP003_V0004_Checksum(ChannelIndex, twiADR);
                case IAPCMD003.ReadFlash:
                    return new IAP003_V0004_ReadFlash(ChannelIndex, twiADR);
                case IAPCMD003.Reset:
                    return new IAP003_V0004_Reset(ChannelIndex, twiADR);
                case IAPCMD003.Send_Cmd:
                    return new IAP003_V0004_Send_Cmd(ChannelIndex, twiADR);
                case IAPCMD003.Read_Cmd:
                    return new IAP003_V0004_Read_Cmd(ChannelIndex, twiADR);
                case IAPCMD003.NULL:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Adds cmd to every buffer byte except the last, which is the slot the result will fill,
        /// lets the byte sum wrap modulo 256, and returns 0xFF minus that sum. For the Reset frame,
        /// 0x3E+0xF7+0x7F+0x56 = 522, which wraps to 0x0A and gives 0xF5. A buffer of one byte or
        /// fewer uses cmd alone.
        /// </summary>
        protected byte CalTWIChecksum(byte cmd, byte[] buf)
        {
            if (buf.Length <= 1) return (byte)(0xFF - cmd);
            else
            {
                byte sum = cmd;
                for (int index = 0; index < buf.Length - 1; index++) sum += buf[index];
                return (byte)(0xFF - sum);
            }
        }

        /// <summary>
        /// Does nothing and returns false, so DoCommand on a plain IAP003_V0004 reports failure;
        /// only subclasses send anything.
        /// </summary>
        protected virtual bool StartInvoke(IAP_DataBase IAPData)
        {
            return false;
        }

        /// <summary>
        /// Throws NotSupportedException when the channel cannot do IAP, and returns false without
        /// sending anything when the driver lock is not obtained. Otherwise the command runs with
        /// the instance's slave address in place. The finally block puts back the default address
        /// and releases the lock even if StartInvoke throws, as Read_Cmd does on error replies.
        /// </summary>
        public bool DoCommand(IAP_DataBase iapData)
        {
            if (!USB.CanIAP(ChannelIndex)) throw new NotSupportedException("Current Modbus Does NOT Support IAP!");
            if (!USBDriver.GetDriver(ChannelIndex).LockUSB()) return false;

            try
            {
                USBDriver.GetDriver(ChannelIndex).SetSlaveAddress(TWIADR);
                return StartInvoke(iapData);
            }
            finally
            {
                // Restoring the address while the lock is still held keeps the next user of the
                // driver from running with the IAP slave address.
                USBDriver.GetDriver(ChannelIndex).SetSlaveAddress(USBDriver.TWIADR_Default);
                USBDriver.GetDriver(ChannelIndex).UnlockUSB();
            }
        }

        /// <summary>
        /// A single USB object, built from the 003 multi-byte read and write functions, is shared
        /// by every instance; each call picks its channel through ChannelIndex.
        /// </summary>
        protected static USB _usb = USB.Create(USBR_003.ReadMultiByteFU, USBW_003.WriteMultiByteFU);

        /// <summary>
        /// Delays that EraseSector, EraseAll, BlankCheck and Checksum sleep after their write,
        /// whether or not the write succeeded, before the caller can issue the next command.
        /// </summary>
        public static class IAP_TimeSpan
        {
            /// <summary>
            /// 全擦时间15ms
            /// </summary>
            public static readonly TimeSpan EraseAll = TimeSpan.FromMilliseconds(15);

            /// <summary>
            /// 擦SECTOR时间5ms
            /// </summary>
            public static readonly TimeSpan EraseSector = TimeSpan.FromMilliseconds(5);

            /// <summary>
            /// 编程单Word时间1ms
            /// </summary>
            public static readonly TimeSpan Program = TimeSpan.FromMilliseconds(1);

            /// <summary>
            /// 空检查单Word时间10ms
            /// </summary>
            public static readonly TimeSpan BlankCheck = TimeSpan.FromMilliseconds(10);

            /// <summary>
            /// 校验值计算时间20ms
            /// </summary>
            public static readonly TimeSpan CheckSum = TimeSpan.FromMilliseconds(20);
        }
    }

    /// <summary>
    /// 读IAP版本号
    /// </summary>
    internal class IAP003_V0004_ReadVersion : IAP003_V0004
    {
        public IAP003_V0004_ReadVersion(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Sends the single byte 0x43 and reads two bytes as a little-endian value, so a reply of
        /// 0x04, 0x00 gives Version 4. Version is assigned whatever the read returns, so callers
        /// should rely on it only when the result is true.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[1];
            buffer[0] = 0x43;
            byte[] rdata = new byte[2];
            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);

            IAPData.Version = (rdata[1] * 256) + rdata[0];
            return result;
        }
    }

    /// <summary>
    /// 同版本ProgramState命令
    /// </summary>
    internal class IAP003_V0004_ReadState : IAP003_V0004
    {
        public IAP003_V0004_ReadState(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Selector 0x80 0x00 reads the run state. Unlike ReadVersion, the two reply bytes are
        /// combined big-endian, so 0x12, 0x34 gives 0x1234.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[2];
            buffer[0] = 0x80;
            buffer[1] = 0x00;
            byte[] rdata = new byte[2];
            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);

            IAPData.RunState = (rdata[0] * 256) + rdata[1];
            return result;
        }
    }

    internal class IAP003_V0004_SetState : IAP003_V0004
    {
        public IAP003_V0004_SetState(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Writes the same 0x80 0x00 selector followed by two bytes taken from RunState, then
        /// replaces RunState with the device's big-endian reply. The data object therefore ends up
        /// holding what the device reports rather than what was sent.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[4];
            buffer[0] = 0x80;
            buffer[1] = 0x00;
            buffer[2] = IAPData.RunState.GetUInt8(2);
            buffer[3] = IAPData.RunState.GetUInt8(3);
            byte[] rdata = new byte[2];
            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);

            IAPData.RunState = (rdata[0] * 256) + rdata[1];
            return result;
        }
    }

    /// <summary>
    /// 读错误号
    /// </summary>
    internal class IAP003_V0004_ReadErrorState : IAP003_V0004
    {
        public IAP003_V0004_ReadErrorState(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Selector 0x80 0x01 reads the error state, combined big-endian like the run state.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[2];
            buffer[0] = 0x80;
            buffer[1] = 0x01;
            byte[] rdata = new byte[2];
            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);

            IAPData.ErrorState = (rdata[0] * 256) + rdata[1];
            return result;
        }
    }

    /// <summary>
    /// 设置错误号
    /// </summary>
    internal class IAP003_V0004_SetErrorState : IAP003_V0004
    {
        public IAP003_V0004_SetErrorState(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Mirrors SetState on selector 0x80 0x01: two bytes of ErrorState are sent and the reply
        /// overwrites ErrorState.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[4];
            buffer[0] = 0x80;
            buffer[1] = 0x01;
            buffer[2] = IAPData.ErrorState.GetUInt8(2);
            buffer[3] = IAPData.ErrorState.GetUInt8(3);
            byte[] rdata = new byte[2];
            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);

            IAPData.ErrorState = (rdata[0] * 256) + rdata[1];
            return result;
        }
    }

    /// <summary>
    /// 读最后操作
    /// </summary>
    internal class IAP003_V0004_ReadLastOperate : IAP003_V0004
    {
        public IAP003_V0004_ReadLastOperate(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Selector 0x80 0x02. Only the second reply byte is kept, so LastOperate ranges from 0 to
        /// 255 and the first byte is dropped.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[2];
            buffer[0] = 0x80;
            buffer[1] = 0x02;
            byte[] rdata = new byte[2];

            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);
            IAPData.LastOperate = rdata[1];

            return result;
        }
    }

    /// <summary>
    /// 读闪存控制
    /// </summary>
    internal class IAP003_V0004_ReadFlashCon : IAP003_V0004
    {
        public IAP003_V0004_ReadFlashCon(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Selector 0x80 0x03. Any second reply byte other than 0x00 maps to E2Rom, not just 0x01.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[2];
            buffer[0] = 0x80;
            buffer[1] = 0x03;
            byte[] rdata = new byte[2];

            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);

            //rdata[1]:FLASH_CON
            //0x00:Code Flash
            //0x01:E2ROM
            if (rdata[1] == 0x00)
                IAPData.FlashCon = FlashConEnum.Code;
            else
                IAPData.FlashCon = FlashConEnum.E2Rom;

            return result;
        }
    }

    /// <summary>
    /// 写闪存控制
    /// </summary>
    internal class IAP003_V0004_SetFlashCon : IAP003_V0004
    {
        public IAP003_V0004_SetFlashCon(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Sends the enum's numeric value as the third byte after selector 0x80 0x03, then sets
        /// FlashCon from the reply using the same zero-or-not rule as ReadFlashCon.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[3];
            buffer[0] = 0x80;
            buffer[1] = 0x03;
            //0x00 Code FLASH
            //0x01 E2ROM
            buffer[2] = (byte)IAPData.FlashCon;
            byte[] rdata = new byte[2];

            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);

            //rdata[1]:FLASH_CON
            //0x00 Code FLASH
            //0x01 E2ROM
            if (rdata[1] == 0x00)
                IAPData.FlashCon = FlashConEnum.Code;
            else
                IAPData.FlashCon = FlashConEnum.E2Rom;

            return result;
        }
    }

    /// <summary>
    /// 进入IAP
    /// </summary>
    internal class IAP003_V0004_EnterIAP : IAP003_V0004
    {
        public IAP003_V0004_EnterIAP(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Sends a fixed eight-byte sequence that begins with 0x3E and ends with the ASCII letters
        /// I, S, P. Success needs both a successful read and a two-byte reply that is not all
        /// zeros.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[8];
            buffer[0] = IAP_BasicCMD;
            buffer[1] = 0x05;
            buffer[2] = 0x0A;
            buffer[3] = 0x09;
            buffer[4] = 0x06;
            buffer[5] = (byte)'I';
            buffer[6] = (byte)'S';
            buffer[7] = (byte)'P';
            byte[] rdata = new byte[2];
            if (!_usb.Read(ChannelIndex, buffer, ref rdata)) return false;
            else if ((rdata[0] == 0) && (rdata[1] == 0)) return false;
            else return true;
        }
    }

    /// <summary>
    /// 擦写指定扇区
    /// </summary>
    internal class IAP003_V0004_EraseSector : IAP003_V0004
    {
        public IAP003_V0004_EraseSector(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// The frame is 0xFE, the high byte of Address's low 16 bits, a low byte fixed at 0x00, and
        /// then the TWI checksum, so address 0x1234 goes out as 0x12, 0x00.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            byte AddrL = 0x00;
            bool IsSealed = false;
            buffer = new byte[4];
            buffer[0] = 0xFE;
            buffer[1] = (byte)(((ushort)IAPData.Address) >> 8);
            buffer[2] = AddrL;
            buffer[3] = CalTWIChecksum(IAP_BasicCMD, buffer);
            bool result = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            /* 
             * 续延标示
             * 当SealOption=’1’，执行此命令前无须执行编程密封命令；
             */
            if (result && IsSealed)
            {
                IAPData.IsContinuous = true;
            }

            // The 5 ms wait happens even after a failed write.
            Thread.Sleep(IAP_TimeSpan.EraseSector);
            return result;
        }
    }

    /// <summary>
    /// 擦写所有非保留扇区
    /// </summary>
    internal class IAP003_V0004_EraseAll : IAP003_V0004
    {
        public IAP003_V0004_EraseAll(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// First writes selector 0x80 0x03 with value 0, which the flash-control comments list as
        /// Code Flash. It then sends an 0xFE frame laid out like EraseSector but with 0x55 in the
        /// low-address slot. The method returns the outcome of that erase write, and the 15 ms wait
        /// follows it.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[3];
            buffer[0] = 0x80;
            buffer[1] = 0x03;
            buffer[2] = 0b0;
            byte[] rdata = new byte[2];
            bool result = _usb.Read(ChannelIndex, buffer, ref rdata);

            buffer = new byte[4];
            buffer[0] = 254;
            buffer[1] = (byte)(((ushort)IAPData.Address) >> 8);
            buffer[2] = 0x55;//AddrL
            buffer[3] = CalTWIChecksum(IAP_BasicCMD, buffer);
            result = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            Thread.Sleep(IAP_TimeSpan.EraseAll);
            return result;
        }
    }

    /// <summary>
    /// 编程
    /// 连续发送Program指令,直至全部Word编程完毕
    /// </summary>
    internal class IAP003_V0004_Program : IAP003_V0004
    {
        public IAP003_V0004_Program(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Sends Data followed by a CRC8 PEC computed over 0xAA, the basic command byte 0x3E and
        /// each data byte. A length above MaxBufLen throws ArgumentOutOfRangeException before any
        /// write. On success, Address advances by the data length, so 32 bytes written at 0x0100
        /// leave Address at 0x0120 for the next call; IsContinuous is cleared either way.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            byte BufLen = (byte)IAPData.Data.Length;
            byte[] NewData = new byte[BufLen];
            Array.Copy(IAPData.Data, 0, NewData, 0, NewData.Length);
            //编程ADDR（使用前Word，ADDRESS为System Block的倍数），最多读取40个字节
            if (BufLen > MaxBufLen)
                throw new ArgumentOutOfRangeException(string.Format("The Buffer Length must less than or equal with {0}!", MaxBufLen));

            // One extra trailing byte holds the PEC.
            buffer = new byte[1 + BufLen];
            Array.Copy(NewData, 0, buffer, 0, NewData.Length);
            int length = buffer.Length;
            byte pec = 0x00;
            pec = CRC8.Cal(pec, 0xAA);//0xAA,chip addr!
            pec = CRC8.Cal(pec, IAP_BasicCMD);//62
            //计算PEC
            for (byte index = 0; index < NewData.Length; index++)
            {
                pec = CRC8.Cal(pec, NewData[index]);
            }
            buffer[buffer.Length - 1] = pec;
            bool result = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            int address = IAPData.Address;
            /* 
             * 续延标示
             * 当前ProgramAddr=上一个ProgramAddr+ProgramBufLen，则不执行编程密封命令
             */
            if (result)
            {
                IAPData.Address += BufLen;
            }
            IAPData.IsContinuous = false;

            return result;
        }
    }

    /// <summary>
    /// 空检查
    /// </summary>
    internal class IAP003_V0004_BlankCheck : IAP003_V0004
    {
        public IAP003_V0004_BlankCheck(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// The frame is 0xFB, then Address and Length as big-endian 16-bit values, then the TWI
        /// checksum. Address 0x0200 with Length 0x0080 goes out as 02 00 00 80. Only the write
        /// result is returned, and the 10 ms wait follows regardless.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[6];
            buffer[0] = 0xFB;
            buffer[1] = (byte)((ushort)IAPData.Address >> 8);
            buffer[2] = (byte)((ushort)IAPData.Address & 0xFF);
            buffer[3] = (byte)((ushort)IAPData.Length >> 8);
            buffer[4] = (byte)((ushort)IAPData.Length & 0xFF);
            buffer[5] = CalTWIChecksum(IAP_BasicCMD, buffer);
            bool result = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            Thread.Sleep(IAP_TimeSpan.BlankCheck);
            return result;
        }
    }

    /// <summary>
    /// 读程序段Word数量、读PPCLK Word数量
    /// </summary>
    internal class IAP003_V0004_Checksum : IAP003_V0004
    {
        public IAP003_V0004_Checksum(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Extends the BlankCheck layout, starting with 0xFA and adding the expected Checksum as a
        /// third big-endian pair; all three values are cut to 16 bits before sending.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[8];
            buffer[0] = 0xFA;
            buffer[1] = (byte)((ushort)IAPData.Address >> 8);
            buffer[2] = (byte)((ushort)IAPData.Address & 0xFF);
            buffer[3] = (byte)((ushort)IAPData.Length >> 8);
            buffer[4] = (byte)((ushort)IAPData.Length & 0xFF);
            buffer[5] = (byte)((ushort)IAPData.Checksum >> 8);
            buffer[6] = (byte)((ushort)IAPData.Checksum & 0xFF);
            buffer[7] = CalTWIChecksum(IAP_BasicCMD, buffer);
            bool result = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            Thread.Sleep(IAP_TimeSpan.CheckSum);
            return result;
        }
    }

    /// <summary>
    /// 读Flash数据
    /// </summary>
    internal class IAP003_V0004_ReadFlash : IAP003_V0004
    {
        public IAP003_V0004_ReadFlash(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Requests Length plus two bytes, capped at MaxBufLen, so Length 32 requests 34 bytes and
        /// Length 50 requests 40. Because 0x3E sits inside this frame, the checksum uses cmd 0 and
        /// sums 0x3E, 0xF8, the address bytes and the length.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            //实际读取长度=Word的长度+2bit的CRC
            int Len = (IAPData.Length) + 2;
            if (Len > MaxBufLen)
                Len = MaxBufLen;
            //读取FLASH数据ADDR为实际FLASH地址，最多读取38个字节
            buffer = new byte[6];
            buffer[0] = IAP_BasicCMD;
            buffer[1] = 0xF8;
            buffer[2] = (byte)((ushort)IAPData.Address >> 8);
            buffer[3] = (byte)((ushort)IAPData.Address & 0xFF);
            buffer[4] = (byte)Len;
            buffer[5] = CalTWIChecksum(0, buffer);

            // Data is replaced by a new array of the requested size and passed to the read, so its
            // previous contents are gone even if the read fails.
            IAPData.Data = new byte[Len];
            return _usb.Read(ChannelIndex, buffer, ref IAPData.Data);
        }
    }

    /// <summary>
    /// 发现IAP后需发此指令重启,此指令后线程终止
    /// </summary>
    internal class IAP003_V0004_Reset : IAP003_V0004
    {
        public IAP003_V0004_Reset(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Sends 0xF7 0x7F 0x56 with checksum 0xF5, as worked out at CalTWIChecksum; nothing is
        /// read back.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[4];
            buffer[0] = 0xF7;
            buffer[1] = 0x7F;
            buffer[2] = 0x56;
            buffer[3] = CalTWIChecksum(IAP_BasicCMD, buffer);
            return _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);
        }
    }

    /// <summary>
    /// 发送固件命令
    /// </summary>
    internal class IAP003_V0004_Send_Cmd : IAP003_V0004
    {
        public IAP003_V0004_Send_Cmd(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Copies the first Length bytes of Data and appends a CRC8 PEC over 0xAA, 0x3E and those
        /// bytes, then writes all Length+1 bytes. Data must hold at least Length bytes, or
        /// Array.Copy throws.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            //Send_CMD ADDR_H,CMD,XX XX XX XX,PEC(S_ADR,0xAA,0x3E,CMD,XX........,XX);
            /*  发送时共计Length + 1 = buffer.Length 个Byte
             *  第0个为Send_CMD
             *  第1个为下级Addr_H
             *  第2个为CMD
             *  第3个为XX
             *  ...
             *  第n个为XX
             *  第n+1个为PEC
             */

            buffer = new byte[IAPData.Length + 1];
            Array.Copy(IAPData.Data, 0, buffer, 0, IAPData.Length);
            byte pec = 0x00;
            //计算PEC
            pec = CRC8.Cal(pec, 0xAA);  //0xAA,chip addr!
            pec = CRC8.Cal(pec, IAP_BasicCMD);  //62
            for (byte index = 0; index < IAPData.Length; index++)
            {
                pec = CRC8.Cal(pec, buffer[index]);
            }
            buffer[buffer.Length - 1] = pec;
            bool result = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            return result;
        }
    }

    /// <summary>
    /// 读取固件返回字节
    /// </summary>
    internal class IAP003_V0004_Read_Cmd : IAP003_V0004
    {
        public IAP003_V0004_Read_Cmd(int ChannelIndex, byte twiADR)
            : base(ChannelIndex, twiADR)
        { }

        /// <summary>
        /// Reads three bytes, using the first Data byte as the read target, and checks the last
        /// byte against a CRC8 over 0xAA, 0x62, 0xAB and the first two reply bytes. It returns true
        /// only when the PEC matches and the reply is 0x80 0x01. Every other outcome throws, and
        /// DoCommand's finally block still restores the channel.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            //第0个为下级Addr_H
            //第1个为CMD
            //第2个为PEC(app_adr,0xAA,0x3E,下级Addr_H,0x62,0xAB,rdata[0],rdata[1])
            System.Exception ex = null;
            buffer = new byte[IAPData.Length];
            Array.Copy(IAPData.Data, 0, buffer, 0, IAPData.Length);
            byte[] rdata = new byte[3];
            bool result = _usb.Read(ChannelIndex, (ushort)buffer[0], ref rdata);

            byte pec = 0x00;
            pec = CRC8.Cal(pec, 0xAA);    //0xAA,chip addr!
            pec = CRC8.Cal(pec, 0x62);    //0x62
            pec = CRC8.Cal(pec, 0xAB);       //0xAB
            for (byte index = 0; index < rdata.Length - 1; index++) //从第0个读到第二个
            {
                pec = CRC8.Cal(pec, rdata[index]);
            }

            // A valid PEC with a reply other than 0x80 0x01 is reported as a program error code.
            // BitConverter takes rdata[0] as the low byte on little-endian hosts, so 0x80 0x02
            // shows as 0x0280.
            if (rdata[rdata.Length - 1] == pec) //接收到最后一个就是PEC结尾
            {
                if ((rdata[0] != 0x80) || (rdata[1] != 0x01))
                {
                    ushort err = BitConverter.ToUInt16(rdata, 0);
                    ex = new Exception(string.Format("Program_Error_Code is 0x{0:X4}", err));
                    throw ex;  //返回错误码
                }
            }
            else
            {
                // With a bad PEC, a clear bit 0 in the second byte is still read as a status: 0x80
                // 0x00 means the device is not in full-access mode, and anything else is an error
                // code. A set bit 0 is treated as a corrupted reply.
                if ((rdata[1] & 0x01) == 0x00)
                {
                    if ((rdata[0] == 0x80) && (rdata[1] == 0x00))
                        ex = new Exception("Device is not in full-access mode, FW update inhibited!");
                    else
                    {
                        ushort err = BitConverter.ToUInt16(rdata, 0);
                        ex = new Exception(string.Format("Program_Error_Code is 0x{0:X4}", err));
                    }
                }
                else
                {
                    ex = new Exception("PEC  is Wrong！");
                }
                throw ex;
            }

            return true;
        }
    }
}
