/*
 * Builds and sends in-application programming commands to an SH366002 device over a USB bridge,
 * and runs firmware update, flash readback and reset on top of them. Each command class fills a
 * byte frame from an IAP_DataBase and sends it through the one shared static _usb instance.
 * DoCommand wraps every send: it locks the channel's driver, points it at the device's slave
 * address, and restores the default address and unlocks afterwards. IAP_V0002 chains these
 * commands into whole jobs: select the memory with SetFlashCon first, then erase, blank check and
 * program, or read. The same IAP_DataBase object carries address, data and replies between calls,
 * and Program advances its Address as it goes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;

using Fennovel.BP.SmartBattery.Properties;
using Fennovel.BP.SmartBattery.Utility;

using Fennovel.BP.SmartBattery.GUI;
using Fennovel.BP.SmartBattery.USBCOM;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using System.Threading;
using Fennovel.BP.SmartBattery;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.SH366002
{
    /// <summary>
    /// Differs from IAP_V0002 only in the reported DFU version, so StartDeviceFirmwareUpdate_1
    /// expects the device to report version 3 instead of 2 and otherwise runs the same steps.
    /// </summary>
    class IAP_V0003 : IAP_V0002
    {
        public IAP_V0003(int ChannelIndex, byte twiadr) : base(ChannelIndex, twiadr) { }

        public override int GetDFUVersion()
        {
            return 3;
        }
    }

    /// <summary>
    /// Base of the command classes: holds the channel and slave address, and its subclasses
    /// override StartInvoke to build one frame. Callers get instances from Create and run them
    /// through DoCommand.
    /// </summary>
    class IAP002_V0002
    {
        /// <summary>
        /// Frame of the last command built; each StartInvoke replaces it with a new array before
        /// sending.
        /// </summary>
        protected byte[] buffer;
        public readonly int ChannelIndex;
        /// <summary>
        /// Lead byte of the frames: passed as the command to Write, placed first in the Read frames
        /// that use it, and used as the base for CalTWIChecksum.
        /// </summary>
        protected const byte IAP_BasicCMD = 0xFF;
        protected const int MaxBufLen = 32;
        public const int IAPVersion = 2;

        /// <summary>
        /// Rotates the byte left by 3 through Integer_Extend and then XORs it with 0x5A; Program
        /// applies this to every data byte before sending.
        /// </summary>
        public static byte SealByte(byte data)
        {
            return (byte)(Integer_Extend.RotShiftLeft(data, 3) ^ 0x5A);
        }
        /// <summary>
        /// Runs SealByte's two steps in reverse order: XOR with 0x5A first, then rotate right by 3.
        /// </summary>
        public static byte UnsealByte(byte data)
        {
            return Integer_Extend.RotShiftRight((byte)(data ^ 0x5A), 3);
        }
        /// <summary>
        /// Values above 32 are clamped to 32; smaller values, including zero and negatives, are
        /// kept as given.
        /// </summary>
        public int BufLen
        {
            get { return _BufLen; }
            set
            {
                _BufLen = value;
                if (_BufLen > MaxBufLen)
                    _BufLen = MaxBufLen;
            }
        }
        private int _BufLen = MaxBufLen;

        /// <summary>
        /// Slave address that DoCommand selects on the driver for the length of one command.
        /// </summary>
        private readonly byte TWIADR = 0xAA;

        public IAP002_V0002(int ChannelIndex, byte twiADR)
        {
            this.ChannelIndex = ChannelIndex;
            TWIADR = twiADR;
        }

        /// <summary>
        /// Maps a command value to its frame builder; any command value not listed here gives null,
        /// so callers must pass one of these cases.
        /// </summary>
        public static IAP002_V0002 Create(IAPCMD002 cmd, int ChannelIndex, byte twiADR)
        {
            switch (cmd)
            {
                case IAPCMD002.EnterIAP:
                    return new IAP002_V0002_EnterIAP(ChannelIndex, twiADR) { };
                case IAPCMD002.ReadVersion:
                    return new IAP002_V0002_ReadVersion(ChannelIndex, twiADR);
                case IAPCMD002.ReadState:
                    return new IAP002_V0002_ReadState(ChannelIndex, twiADR);
                case IAPCMD002.SetState:
                    return new IAP002_V0002_SetState(ChannelIndex, twiADR);
                case IAPCMD002.ReadErrorFlag:
                    return new IAP002_V0002_ReadErrorState(ChannelIndex, twiADR);
                case IAPCMD002.SetErrorFlag:
                    return new IAP002_V0002_SetErrorState(ChannelIndex, twiADR);
                case IAPCMD002.ReadFlashCon:
                    return new IAP002_V0002_ReadFlashCon(ChannelIndex, twiADR);
                case IAPCMD002.SetFlashCon:
                    return new IAP002_V0002_SetFlashCon(ChannelIndex, twiADR) { };
                case IAPCMD002.ReadLastOperate:
                    return new IAP002_V0002_ReadLastOperate(ChannelIndex, twiADR);
                case IAPCMD002.EraseSector:
                    return new IAP002_V0002_EraseSector(ChannelIndex, twiADR) { };
                case IAPCMD002.EraseAll:
                    return new IAP002_V0002_EraseAll(ChannelIndex, twiADR) { };
                case IAPCMD002.Program:
                    return new IAP002_V0002_Program(ChannelIndex, twiADR) { };
                case IAPCMD002.BlankCheck:
                    return new IAP002_V0002_BlankCheck(ChannelIndex, twiADR) { };
                case IAPCMD002.Checksum:
                    return new IAP002_V0002_Checksum(ChannelIndex, twiADR) { };
                case IAPCMD002.ReadFlash:
                    return new IAP002_V0002_ReadFlash(ChannelIndex, twiADR) { };
                case IAPCMD002.Reset:
                    return new IAP002_V0002_Reset(ChannelIndex, twiADR) { };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds cmd and every byte of buf except the last, which is the checksum slot, keeping only
        /// the low byte, and returns 0xFF minus that sum. So cmd, the payload and the checksum
        /// together add up to 0xFF modulo 256. Example with Reset's frame F7 7F 56:
        /// 0xFF+0xF7+0x7F+0x56 = 715, low byte 0xCB, and 0xFF-0xCB gives 0x34. With one byte or
        /// none, only cmd is counted.
        /// </summary>
        protected byte CalTWIChecksum(byte cmd, byte[] buf)
        {
            if (buf.Length <= 1)
                return (byte)(IAP_BasicCMD - cmd);
            byte cs = cmd;
            for (int i = 0; i < buf.Length - 1; i++)
                cs += buf[i];
            return (byte)(IAP_BasicCMD - cs);
        }

        /// <summary>
        /// Default for a command with no frame: sends nothing and reports failure.
        /// </summary>
        protected virtual bool StartInvoke(IAP_DataBase IAPData)
        {
            return false;
        }

        /// <summary>
        /// Runs one command with the driver held. If the lock cannot be taken it returns false
        /// without sending anything.
        /// </summary>
        public bool DoCommand(IAP_DataBase iapData)
        {
            bool ans;
            // Channels that cannot do IAP fail with an exception, not with a false result.
            if (!USB.CanIAP(ChannelIndex))
                throw new NotSupportedException("Current Modbus Does NOT Support IAP!");
            if (!USBDriver.GetDriver(ChannelIndex).LockUSB())
                return false;
            try
            {
                // The slave address is switched only while the lock is held; the finally block
                // below puts back the default address and releases the lock even if StartInvoke
                // throws.
                USBDriver.GetDriver(ChannelIndex).SetSlaveAddress(TWIADR);
                ans = StartInvoke(iapData);
            }
            finally
            {
                USBDriver.GetDriver(ChannelIndex).SetSlaveAddress(USBDriver.TWIADR_Default);
                USBDriver.GetDriver(ChannelIndex).UnlockUSB();
            }
            return ans;
        }

        /// <summary>
        /// One transport instance shared by every command object and channel; each call passes its
        /// channel index.
        /// </summary>
        protected static USB _usb =
            USB.Create(USBR_002.WriteMultiReadMulti, USBW_002.WriteMultiByte);

        /// <summary>
        /// Delays slept after each write so the device can finish the operation before the next
        /// frame arrives. Each one is slept whether or not the write succeeded.
        /// </summary>
        public static class IAP_TimeSpan
        {
            public static readonly TimeSpan EraseAll = TimeSpan.FromMilliseconds(15);
            public static readonly TimeSpan EraseSector = TimeSpan.FromMilliseconds(5);

            public static readonly TimeSpan Program = TimeSpan.FromMilliseconds(1);

            public static readonly TimeSpan BlankCheck = TimeSpan.FromMilliseconds(10);
            public static readonly TimeSpan CheckSum = TimeSpan.FromMilliseconds(20);
        }
    }

    class IAP002_V0002_ReadVersion : IAP002_V0002
    {
        public IAP002_V0002_ReadVersion(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// The version reply is read low byte first: reply {0x02, 0x00} gives Version 2. The
        /// replies of the 0x80 register commands are read high byte first.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[1];

            buffer[0] = 0x43;

            byte[] dataout = new byte[2];

            bool ret = _usb.Read(ChannelIndex, buffer, ref dataout);

            IAPData.Version = dataout[1] * 256 + dataout[0];
            return ret;
        }

    }

    class IAP002_V0002_ReadState : IAP002_V0002
    {
        public IAP002_V0002_ReadState(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Register command 0x80 with index 0 reads the run state; the reply is combined high byte
        /// first, so {0x01, 0x02} gives 258.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[2];
            buffer[0] = 0x80;
            buffer[1] = 0;

            byte[] dataout = new byte[2];
            bool ret = _usb.Read(ChannelIndex, buffer, ref dataout);

            IAPData.RunState = dataout[0] * 256 + dataout[1];

            return ret;
        }
    }

    class IAP002_V0002_SetState : IAP002_V0002
    {
        public IAP002_V0002_SetState(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Same register as ReadState with two value bytes appended; the device's reply overwrites
        /// RunState with the value read back.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[4];
            buffer[0] = 0x80;
            buffer[1] = 0;
            buffer[2] = Integer_Extend.GetUInt8(IAPData.RunState, 2);
            buffer[3] = Integer_Extend.GetUInt8(IAPData.RunState, 3);

            byte[] dataout = new byte[2];
            bool ret = _usb.Read(ChannelIndex, buffer, ref dataout);

            IAPData.RunState = dataout[0] * 256 + dataout[1];

            return ret;
        }
    }

    class IAP002_V0002_ReadErrorState : IAP002_V0002
    {
        public IAP002_V0002_ReadErrorState(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Register index 1 holds the error word; InApplicationProgram tests its high byte, while
        /// IsErrorSet tests only its low byte.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[2];
            buffer[0] = 0x80;
            buffer[1] = 1;

            byte[] dataout = new byte[2];
            bool ret = _usb.Read(ChannelIndex, buffer, ref dataout);

            IAPData.ErrorState = dataout[0] * 256 + dataout[1];

            return ret;
        }
    }

    class IAP002_V0002_SetErrorState : IAP002_V0002
    {
        public IAP002_V0002_SetErrorState(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Writes the two value bytes to register index 1 and stores the reply back in ErrorState.
        /// InApplicationProgram calls it with 0 to clear the flags before it erases anything.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[4];
            buffer[0] = 0x80;
            buffer[1] = 1;
            buffer[2] = Integer_Extend.GetUInt8(IAPData.ErrorState, 2);
            buffer[3] = Integer_Extend.GetUInt8(IAPData.ErrorState, 3);

            byte[] dataout = new byte[2];
            bool ret = _usb.Read(ChannelIndex, buffer, ref dataout);

            IAPData.ErrorState = dataout[0] * 256 + dataout[1];

            return ret;
        }
    }

    class IAP002_V0002_ReadLastOperate : IAP002_V0002
    {
        public IAP002_V0002_ReadLastOperate(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Only the second reply byte is kept; the first is ignored.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[2];
            buffer[0] = 0x80;
            buffer[1] = 2;

            byte[] dataout = new byte[2];
            bool ret = _usb.Read(ChannelIndex, buffer, ref dataout);

            IAPData.LastOperate = dataout[1];

            return ret;
        }
    }

    class IAP002_V0002_ReadFlashCon : IAP002_V0002
    {
        public IAP002_V0002_ReadFlashCon(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[2];
            buffer[0] = 0x80;
            buffer[1] = 3;

            byte[] dataout = new byte[2];
            bool ret = _usb.Read(ChannelIndex, buffer, ref dataout);

            // Only the second reply byte decides: zero maps to Code and any other value to E2Rom.
            if (dataout[1] == 0)
                IAPData.FlashCon = FlashConEnum.Code;
            else
                IAPData.FlashCon = FlashConEnum.E2Rom;
            return ret;
        }
    }

    class IAP002_V0002_SetFlashCon : IAP002_V0002
    {
        public IAP002_V0002_SetFlashCon(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// The enum value is sent as the one data byte, and FlashCon is then refreshed from the
        /// device's reply in the same way ReadFlashCon decodes it.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[3];
            buffer[0] = 0x80;
            buffer[1] = 3;
            buffer[2] = (byte)IAPData.FlashCon;

            byte[] dataout = new byte[2];
            bool ret = _usb.Read(ChannelIndex, buffer, ref dataout);

            if (dataout[1] == 0)
                IAPData.FlashCon = FlashConEnum.Code;
            else
                IAPData.FlashCon = FlashConEnum.E2Rom;
            return ret;
        }
    }

    class IAP002_V0002_EnterIAP : IAP002_V0002
    {
        public IAP002_V0002_EnterIAP(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Sends a fixed eight-byte sequence led by the basic command byte.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {

            buffer = new byte[8];

            buffer[0] = IAP_BasicCMD;
            buffer[1] = 0x05;
            buffer[2] = (byte)'\n';
            buffer[3] = 0x09;
            buffer[4] = 0x06;
            buffer[5] = (byte)'I';
            buffer[6] = (byte)'S';
            buffer[7] = (byte)'P';

            byte[] result = new byte[2];
            if (!_usb.Read(ChannelIndex, buffer, ref result))
                return false;
            // A reply of two zero bytes counts as refusal even when the transfer itself succeeded.
            if (result[0] == 0x00 && result[1] == 0x00)
                return false;
            return true;
        }
    }

    class IAP002_V0002_EraseSector : IAP002_V0002
    {
        public IAP002_V0002_EraseSector(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Only the high byte of Address is sent, so the low byte of the sector address plays no
        /// part; 0 in the third byte marks a sector erase, where EraseAll sends 0x55.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            byte num_ZeroByte = 0;
            bool ContinuousWrite = false;

            buffer = new byte[4];
            buffer[0] = 0xFE;
            buffer[1] = (byte)(IAPData.Address >> 8);
            buffer[2] = num_ZeroByte;
            buffer[3] = CalTWIChecksum((byte)IAP_BasicCMD, buffer);

            bool ret = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            if (ret && ContinuousWrite)
            {
                IAPData.IsContinuous = true;
            }

            // Sleeps after the write whether it succeeded or not.
            Thread.Sleep(IAP_TimeSpan.EraseSector);

            return ret;
        }
    }

    class IAP002_V0002_EraseAll : IAP002_V0002
    {
        public IAP002_V0002_EraseAll(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// First sets the memory-select register to 0, which ReadFlashCon would report as Code;
        /// neither the reply nor the result of this read is checked.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {

            buffer = new byte[3];
            buffer[0] = 0x80;
            buffer[1] = 3;
            buffer[2] = 0;

            byte[] dataout = new byte[2];

            _usb.Read(ChannelIndex, buffer, ref dataout);


            buffer = new byte[4];
            buffer[0] = 0xFE;
            buffer[1] = (byte)(IAPData.Address >> 8);
            // 0x55 in the third byte is what marks this erase as EraseAll, where EraseSector sends
            // 0; the high byte of Address is still sent.
            buffer[2] = 0x55;
            buffer[3] = CalTWIChecksum((byte)IAP_BasicCMD, buffer);

            bool ret = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            Thread.Sleep(IAP_TimeSpan.EraseAll);

            return ret;
        }
    }

    class IAP002_V0002_Program : IAP002_V0002
    {
        public IAP002_V0002_Program(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Frame layout: 0xFC, address high and low, length, the sealed data bytes, then the
        /// checksum, so a block of n bytes needs n + 5 bytes. Example: 16 bytes at 0x1001 gives a
        /// 21-byte frame with header FC 10 01 10, and Address becomes 0x1011 on success.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            int index;
            bool isZero;

            // Blocks larger than 32 bytes fail with an exception before anything is sent.
            byte buffSize = (byte)IAPData.Data.Length;
            if (buffSize > MaxBufLen) throw new ArgumentOutOfRangeException(String.Format("The Buffer Length must less than or equal with {0}!", MaxBufLen));

            buffer = new byte[5 + buffSize];

            buffer[0] = 0xFC;
            buffer[1] = (byte)(IAPData.Address >> 8);
            buffer[2] = (byte)(IAPData.Address & 0xFF);
            buffer[3] = buffSize;

            index = 4;
            isZero = true;

            for (int i = 0; i < buffSize; i++)
            {
                byte val = IAPData.Data[i];
                if (val != 0) isZero = false;
                // isZero stays true only if every data byte is zero.
                buffer[index + i] = SealByte(val);
            }

            // An all-zero block is not sent at all; Address still moves forward, so the caller's
            // block loop carries on as if it had been written.
            if (isZero)
            {
                IAPData.Address += buffSize;
                return true;
            }
            else
            {
                int idx = buffer.Length;
                // The checksum goes in the last byte, which CalTWIChecksum leaves out of its sum.
                buffer[idx - 1] = CalTWIChecksum((byte)IAP_BasicCMD, buffer);

                bool ret = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);
                Thread.Sleep(IAP_TimeSpan.Program);
                if (ret)
                {
                    IAPData.Address += buffSize;
                }

                IAPData.IsContinuous = false;

                return ret;
            }
        }
    }

    class IAP002_V0002_BlankCheck : IAP002_V0002
    {
        public IAP002_V0002_BlankCheck(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Sends the address and length to check, both high byte first, and returns only whether
        /// the write went through; any result of the check is not read back here.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[6];
            buffer[0] = 0xFB;
            buffer[1] = (byte)(IAPData.Address >> 8);
            buffer[2] = (byte)(IAPData.Address & 0xFF);
            buffer[3] = (byte)(IAPData.Length >> 8);
            buffer[4] = (byte)(IAPData.Length & 0xFF);
            buffer[5] = CalTWIChecksum((byte)IAP_BasicCMD, buffer);

            bool ret = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            Thread.Sleep(IAP_TimeSpan.BlankCheck);

            return ret;
        }
    }

    class IAP002_V0002_Checksum : IAP002_V0002
    {
        public IAP002_V0002_Checksum(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Sends address, length and the expected 16-bit checksum, all high byte first, then waits
        /// 20 ms; like BlankCheck, it returns only the write result.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[8];
            buffer[0] = 0xFA;
            buffer[1] = (byte)(IAPData.Address >> 8);
            buffer[2] = (byte)(IAPData.Address & 0xFF);
            buffer[3] = (byte)(IAPData.Length >> 8);
            buffer[4] = (byte)(IAPData.Length & 0xFF);
            buffer[5] = (byte)(IAPData.Checksum >> 8);
            buffer[6] = (byte)(IAPData.Checksum & 0xFF);
            buffer[7] = CalTWIChecksum((byte)IAP_BasicCMD, buffer);

            bool ret = _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);

            Thread.Sleep(IAP_TimeSpan.CheckSum);

            return ret;
        }
    }

    class IAP002_V0002_ReadFlash : IAP002_V0002
    {
        public IAP002_V0002_ReadFlash(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        protected override bool StartInvoke(IAP_DataBase IAPData)
        {

            // The reply holds two bytes before the data, so two extra bytes are requested, capped
            // at 32. Example: Length 16 asks for 18 bytes, and the data sits at indexes 2 to 17.
            int MaxBufLen = IAPData.Length + 2;
            if (MaxBufLen > IAP002_V0002.MaxBufLen)
                MaxBufLen = IAP002_V0002.MaxBufLen;
            buffer = new byte[6];
            buffer[0] = (byte)IAP_BasicCMD;
            buffer[1] = 0xF8;
            buffer[2] = (byte)(IAPData.Address >> 8);
            buffer[3] = (byte)(IAPData.Address & 0xFF);
            buffer[4] = (byte)MaxBufLen;
            // The command byte is inside this frame, so the checksum is started from 0 and still
            // counts 0xFF once, the same sum as the write-side frames.
            buffer[5] = CalTWIChecksum(0, buffer);

            // Data is replaced by a new array of the requested size, which the read then fills in
            // place through ref.
            IAPData.Data = new byte[MaxBufLen];
            return _usb.Read(ChannelIndex, buffer, ref IAPData.Data);
        }
    }

    class IAP002_V0002_Reset : IAP002_V0002
    {
        public IAP002_V0002_Reset(int ChannelIndex, byte twiADR) : base(ChannelIndex, twiADR) { }

        /// <summary>
        /// Fixed frame with no address or data; IAPData is not read, and nothing is slept
        /// afterwards.
        /// </summary>
        protected override bool StartInvoke(IAP_DataBase IAPData)
        {
            buffer = new byte[4];
            buffer[0] = 0xF7;
            buffer[1] = 0x7F;
            buffer[2] = 0x56;
            buffer[3] = CalTWIChecksum((byte)IAP_BasicCMD, buffer);

            return _usb.Write(ChannelIndex, IAP_BasicCMD, buffer);
        }
    }

    /// <summary>
    /// Firmware update logic for the SH366002 built on the command classes above; each command is
    /// created per job and run on this object's channel and slave address.
    /// </summary>
    public class IAP_V0002 : DFU_C51
    {
        private const int IAP_StepLen = 16;
        const byte JtagSeal = 0x33;

        /// <summary>
        /// Fixed 32-byte block at address 0x1001 in E2Rom; InApplicationProgram_FakeMain writes it,
        /// and DeviceReset only copies it into an argument that Reset ignores.
        /// </summary>
        readonly IAP_DataBase FakeMain1 = new IAP_DataBase()
        {
            Address = 0x1001,
            Length = 32,
            Data = new byte[]
            {
                0, 0, 0, 0, 0, 192, 0, 0, 16, 51, 51, 51, 51, 51, 51, 51,
                51, 0, 0, 0, 0, 0, 0, 0, 0, 0, 96, 149, 216, 44, 57, 217
            },
            FlashCon = FlashConEnum.E2Rom
        };

        /// <summary>
        /// Prefix for exception messages; StartDeviceFirmwareUpdate_1 sets it to the name of the
        /// region being updated.
        /// </summary>
        private string exheader = "Main Region";

        public IAP_V0002(int ChannelIndex, byte twiadr) : base(ChannelIndex,twiadr){}

        public override DEVICE_ID GetDeviceType()
        {
            return DEVICE_ID.SH366002;
        }

        public override int GetDFUVersion()
        {
            return 2;
        }

        /// <summary>
        /// Erases everything, selects E2Rom, then writes FakeMain1 as two 16-byte Program calls at
        /// 0x1001 and 0x1011. Each step runs only if the one before it succeeded. The first failure
        /// is turned into an exception that is thrown at the end.
        /// </summary>
        private bool InApplicationProgram_FakeMain()
        {
            bool ans = false;
            Exception ex = null;
            IAP_DataBase iap = new IAP_DataBase
            {
                Address=FakeMain1.Address,
                Length= FakeMain1.Length,
                FlashCon= FlashConEnum.Code,
                Data=FakeMain1.Data
            };
            IAP002_V0002 IAP_002SetFlashCon =IAP002_V0002.Create(IAPCMD002.SetFlashCon, channelIndex, TWIADR);
            IAP002_V0002 IAP_002Erase = IAP002_V0002.Create(IAPCMD002.EraseAll, channelIndex, TWIADR);
            IAP002_V0002 IAP_002Program = IAP002_V0002.Create(IAPCMD002.Program, channelIndex, TWIADR);
            // EraseAll ignores the FlashCon value here and sends only the high byte of the
            // address, 0x10.
            ans = IAP_002Erase.DoCommand(iap);
            if (!ans)
            {
                ex = new Exception("Erase Wrong!");
            }
            else
            {
                iap = new IAP_DataBase
                {
                    Address = FakeMain1.Address,
                    Length = FakeMain1.Length,
                    FlashCon = FakeMain1.FlashCon,
                    Data = FakeMain1.Data
                };

                ans = IAP_002SetFlashCon .DoCommand(iap);
                if(!ans)
                {
                    ex = new Exception("Set Flashcon Fail!");
                }
                else
                {
                    // Program has already advanced iap.Address by 16, so the address is set
                    // explicitly before each block.
                    iap.Address = FakeMain1.Address;
                    iap.Data = new byte[IAP_StepLen];
                    Buffer.BlockCopy(FakeMain1.Data, 0, iap.Data, 0, iap.Data.Length);
                    ans = IAP_002Program.DoCommand(iap);
                    if (!ans)
                    {
                        ex = new Exception("Program Wrong!");
                    }
                    else
                    {
                        iap.Address = FakeMain1.Address + IAP_StepLen;
                        iap.Data = new byte[FakeMain1.Data.Length - IAP_StepLen];
                        Buffer.BlockCopy(FakeMain1.Data, IAP_StepLen, iap.Data, 0, iap.Data.Length);
                        ans = IAP_002Program.DoCommand(iap);
                        if (!ans)
                        {
                            ex = new Exception("Program Wrong!");
                        }
                    }
                }
            }

            if (ex != null)
                throw ex;
            return ans;

        }

        /// <summary>
        /// Writes Firmware into one memory (code or E2ROM) sector by sector, from the highest
        /// sector down to StartAddr. Only sectors marked in the FWSector map are touched. For each
        /// one it checks the device error flags, erases, blank checks, then programs 16-byte
        /// blocks. The first failure becomes an exception thrown after the loop. If no sector in
        /// range is marked, ans stays false and the method returns false without throwing.
        /// </summary>
        private bool InApplicationProgram(IAP_Config Config, IAP_DataBase Firmware)
        {
            bool ans = false;
            Exception ex = null;

            IAP_DataBase iap = new IAP_DataBase
            {
                FlashCon = Config.FlashCon
            };

            IAP_DataBase iap_sec = new IAP_DataBase
            {
                Address = -1,
                FlashCon = Config.FlashCon,
                Length = Config.SectorLength
            };

            IAP_DataBase iap_page = new IAP_DataBase
            {
                FlashCon = Config.FlashCon
            };

            IAP002_V0002 SetFlashcon_002 = IAP002_V0002.Create(IAPCMD002.SetFlashCon, channelIndex, TWIADR);

            IAP002_V0002 IAP_Sec_Erase = IAP002_V0002.Create(IAPCMD002.EraseSector, channelIndex, TWIADR);

            IAP002_V0002 IAP_Page_Pro = IAP002_V0002.Create(IAPCMD002.Program, channelIndex, TWIADR);

            IAP002_V0002 BlanckCheck = IAP002_V0002.Create(IAPCMD002.BlankCheck, channelIndex, TWIADR);

            IAP002_V0002 CheckSum = IAP002_V0002.Create(IAPCMD002.Checksum, channelIndex, TWIADR);

            IAP002_V0002 ReadErrorState = IAP002_V0002.Create(IAPCMD002.ReadErrorFlag, channelIndex, TWIADR);
            IAP002_V0002 SetErrorState = IAP002_V0002.Create(IAPCMD002.SetErrorFlag, channelIndex, TWIADR);

            if (!SetFlashcon_002.DoCommand(iap))
                throw new Exception(exheader + " Set Flashcon Fail!");

            // Remain starts at the end of the firmware image, capped at EndAddr.
            int Remain = Config.StartAddr + Firmware.Length;
            int ProLen = 0;//每次烧写的字节数

            if (Remain > Config.EndAddr)
                Remain = Config.EndAddr;

            // IAPLen is how many bytes go into the top sector, which may be partly filled.
            // Example: 3000 bytes with 1024-byte sectors gives 3000 - 2*1024 = 952; when the end
            // falls on a sector boundary it stays at a full sector.
            int IAPLen = Config.SectorLength;
            if ((Remain % Config.SectorLength) != 0)
                IAPLen = Remain - (Remain / Config.SectorLength) * Config.SectorLength;
            // The error register is cleared before any sector is touched; the result of this call
            // is not checked.
            iap_sec.ErrorState = 0;
            SetErrorState.DoCommand(iap_sec);


            // One bit per sector, indexed by address / SectorLength; 0xFBFC / 1024 = 62 and 0x0800
            // / 256 = 8, so both configurations stay within the 64 bits.
            BitArray bitdata = new BitArray(64);
            if (Config.FlashCon == FlashConEnum.Code)
                FWSector.SetBitArray_Code(ref bitdata);
            else
                FWSector.SetBitArray_E2ROM(ref bitdata);

            long progress_steps = 0;
            long progress_maxstep = 0;
            for (int i = 0; i < bitdata.Count; i++)
            {
                if (bitdata[i])
                    progress_maxstep += Config.SectorLength;
            }
            // Progress total is the sum of the marked sectors, capped at the image length so the
            // bar can reach its end.
            progress_maxstep = Math.Min(progress_maxstep, Firmware.Length);

            iap_sec.IsContinuous = false;

            // Remain now points to the start of the top sector. Continuing the 3000-byte example
            // it is 2048, and the loop then visits 1024 and 0 before Remain drops below StartAddr.
            Remain = Remain - IAPLen;
            for (; Remain >= Config.StartAddr; Remain = Remain - Config.SectorLength)
            {
                int sectornum = Remain / Config.SectorLength;
                if (bitdata[sectornum])
                {
                    // Rounds down to the sector start, so the erase, blank check and programming
                    // all begin on a sector boundary.
                    iap_sec.Address = (Config.SectorLength * (Remain / Config.SectorLength));
                    ans = ReadErrorState.DoCommand(iap_sec);
                    if (!ans)
                    {
                        ex = new Exception(exheader + " Read State Error at 0x" + iap_sec.Address.ToString("X4"));
                        break;
                    }

                    // Only the high byte of the error word is tested here; any nonzero value, cast
                    // to ErrorBit for the message, stops the update.
                    ErrorBit EBi = (ErrorBit)(iap_sec.ErrorState >> 8);
                    if (EBi != 0)
                    {
                        ans = false;
                        ex = new Exception(string.Format("{0} {1} at 0x", exheader, EBi) + iap_sec.Address.ToString("X4"));
                        break;
                    }
                    iap_sec.ErrorState = 0;

                    ans = IAP_Sec_Erase.DoCommand(iap_sec);
                    if (!ans)
                    {
                        ex = new Exception(string.Format("{0} {1} at 0x", exheader, ErrorBit.Erase_Error) + iap_sec.Address.ToString("X4"));
                        break;
                    }
                    ans = BlanckCheck.DoCommand(iap_sec);
                    if (!ans)
                    {
                        ex = new Exception(string.Format("{0} {1} at 0x", exheader, ErrorBit.BlankCheck_Error) + iap_sec.Address.ToString("X4"));
                        break;
                    }

                    iap_page.IsContinuous = false;

                    // UpLimit is where programming in this sector stops: the image end for the top
                    // sector and the next sector start for the rest. In the example it is 2048 +
                    // 952 = 3000.
                    int UpLimit = iap_sec.Address + IAPLen;
                    iap_page.Address = iap_sec.Address;
                    do
                    {
                        //控制数据块大小
                        if (iap_page.Address < UpLimit + IAP_StepLen)
                            ProLen = IAP_StepLen;
                        else
                            ProLen = UpLimit - iap_page.Address;

                        // Sector addresses are absolute, while the image is indexed from
                        // StartAddr.
                        int offset = iap_page.Address - Config.StartAddr;

                        // The last block is shortened to what remains of the image. Example: after
                        // 59 blocks the address is 2992, so 3000 - 2992 = 8 bytes are sent and
                        // Address reaches UpLimit.
                        ProLen = Math.Min(ProLen, Firmware.Length - offset);

                        iap_page.Data = new byte[ProLen];
                        Array.Copy(Firmware.Data, offset, iap_page.Data, 0, ProLen);
                        // Program advances iap_page.Address by ProLen, and that is what moves this
                        // loop forward.
                        ans = IAP_Page_Pro.DoCommand(iap_page);
                        if (!ans)
                        {
                            ex = new Exception(string.Format("{0} {1} at 0x{2:X4}", exheader, ErrorBit.Program_Error, iap_page.Address));
                            break;
                        }
                        progress_steps += ProLen;
                        SetStatusNofify(progress_steps, progress_maxstep);
                    } while (iap_page.Address < UpLimit);
                    if (!ans)
                        break;
                }
                // Only the first sector visited uses the partial length; every lower sector is
                // filled in full.
                IAPLen = Config.SectorLength;
            }

            if (ex != null)
                throw ex;
            return ans;
        }

        /// <summary>
        /// Masks the error word with the bit and with 0xFF, so only the low byte counts. Example:
        /// ErrorState 0x0102 with bit 0x02 gives true.
        /// </summary>
        protected bool IsErrorSet(IAP_DataBase IAPData, ErrorBit errorbit)
        {
            return (IAPData.ErrorState & (int)errorbit & 0xFF) != 0;
        }

        /// <summary>
        /// The Reset frame ignores the data passed, and the result of DoCommand is discarded, so
        /// the method reports success whenever DoCommand returns without throwing.
        /// </summary>
        public override bool DeviceReset()
        {
            IAP_DataBase iap = new IAP_DataBase
            {
                Address = FakeMain1.Address,
                Length = FakeMain1.Length,
                FlashCon = FakeMain1.FlashCon,
                Data = FakeMain1.Data
            };
            IAP002_V0002 iapReset = IAP002_V0002.Create(IAPCMD002.Reset, channelIndex, TWIADR);
            iapReset.DoCommand(iap);
            return true;
        }

        /// <summary>
        /// Runs a whole update: selects the region label, checks the device's IAP version, then
        /// programs code and E2ROM in that order. Failures of the version check and false results
        /// are stored in DFU_Exception. Exceptions thrown by InApplicationProgram are not caught
        /// here and leave the method.
        /// </summary>
        protected override void StartDeviceFirmwareUpdate_1()
        {

            DFU_Exception = null;
            USBDriver.GetDriver(channelIndex).SetSlaveAddress(USBDriver.TWIADR_Default);
            bool ans = false;
            string region = "Main Region";
            // Main is tested first, so it wins when both flags are set. With neither flag set the
            // method returns with DFU_Exception still null.
            if (Region.HasFlag(DFU_Region.Main))
            {
                exheader = "Main Region";
            }
            else if (Region.HasFlag(DFU_Region.Parasite))
            {
                region = "Parasite";
                exheader = "Parasite";
            }
            else return;

            // Only the elapsed milliseconds are written to the console at the end; the timing has
            // no other effect.
            Stopwatch sw = new Stopwatch();
            sw.Start();


            IAP_DataBase iap = new IAP_DataBase();
            IAP002_V0002 iapversion = IAP002_V0002.Create(IAPCMD002.ReadVersion, channelIndex, TWIADR);
            ans = iapversion.DoCommand(iap);
            if (ans)
            {
                // The device must report exactly the version this class returns: 2 here, 3 for
                // IAP_V0003.
                if (iap.Version != GetDFUVersion()) ans = false;
            }
            if (!ans)
            {
                DFU_Exception = new Exception(string.Format("{0} IAP Version {1} Wrong!", exheader, iap.Version));
            }
            else
            {
                // A null image skips that memory; ans then stays true from the version check, so
                // E2ROM is still written.
                if (Firmware_Code != null)
                {
                    messageHeader = region + " Updating Code: ";
                    ans = InApplicationProgram(IAP_Config_Code, Firmware_Code);
                    if (!ans)
                    {
                        DFU_Exception = new Exception(exheader + " IAP Code Wrong!");
                    }
                }
                // E2ROM is written only after code succeeded or was skipped.
                if (ans && Firmware_E2ROM != null)
                {
                    messageHeader = region + " Updating E2ROM: ";
                    ans = InApplicationProgram(IAP_Config_E2ROM, Firmware_E2ROM);
                    if (!ans)
                    {
                        DFU_Exception = new Exception(exheader + " IAP E2ROM Wrong!");
                    }
                }
            }

            sw.Stop();
            Console.WriteLine(sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Address range, sector size and memory select for one memory, as used by the update and
        /// readback loops.
        /// </summary>
        private class IAP_Config
        {
            public FlashConEnum FlashCon;
            public int StartAddr;
            public int EndAddr;
            public int SectorLength;

            /// <summary>
            /// Picks a mask for the command (0x03, 0x18 or 0x60) and shifts it to the high byte for
            /// Code. It returns true only if all of those bits are set in flag. Example: Program on
            /// Code needs 0x1800, so flag 0x0800 gives false. Any other command gives false.
            /// </summary>
            public bool CheckFlag(IAPCMD002 cmd, int flag)
            {
                ushort setflag = 0x00;
                switch (cmd)
                {
                    case IAPCMD002.BlankCheck:
                        setflag = 0x03;
                        break;
                    case IAPCMD002.Program:
                        setflag = 0x18;
                        break;
                    case IAPCMD002.Checksum:
                        setflag = 0x60;
                        break;
                    default:
                        return false;
                }
                if (FlashCon == FlashConEnum.Code)
                    setflag <<= 8;
                return (ushort)(setflag & flag) == setflag;
            }
        }

        /// <summary>
        /// Reads the selected memory in 16-byte blocks and writes one text line per block to
        /// filename, overwriting it. Sectors not marked in the FWSector map are skipped. If
        /// selecting the memory fails, the method returns and leaves the file empty.
        /// </summary>
        public override void ReadCodeToFile(DFU_Region region, string filename)
        {
            IAP_Config cfg;
            BitArray bitdata = new BitArray(64);
            if (region.HasFlag(DFU_Region.Code))
            {
                cfg = IAP_Config_Code;
                FWSector.SetBitArray_Code(ref bitdata);
            }
            else
            {
                cfg = IAP_Config_E2ROM;
                FWSector.SetBitArray_E2ROM(ref bitdata);
            }
            // The finally block closes the file on every path, including a read failure.
            StreamWriter sw = new StreamWriter(filename, false);
            try
            {
                messageHeader = "Read Code ";
                int iap_steplen = IAP_StepLen;
                IAP_DataBase iap = new IAP_DataBase
                {
                    FlashCon = cfg.FlashCon,
                    Length = iap_steplen
                };
                IAP002_V0002 iapcon = IAP002_V0002.Create(IAPCMD002.SetFlashCon, channelIndex, TWIADR);
                IAP002_V0002 iapcmd = IAP002_V0002.Create(IAPCMD002.ReadFlash, channelIndex, TWIADR);
                // Memory must be selected before reading; a failure returns silently and does not
                // throw.
                if (!iapcon.DoCommand(iap)) return;

                long progress_steps = 0;
                long progress_maxstep = 0;
                for (int i = 0; i < 64; i++)
                {
                    if (bitdata[i])
                        progress_maxstep += cfg.SectorLength;
                }
                // The progress total is capped at the size of the address range.
                progress_maxstep = Math.Min(progress_maxstep, cfg.EndAddr - cfg.StartAddr);

                iapcmd.BufLen = iap_steplen;
                StringBuilder hw = new StringBuilder();

                bool needRead = true;
                // The end address is included. For E2ROM, 0x0800 is itself read as a block, with
                // needRead taken from bit 8; for code the last block starts at 0xFBF0.
                for (int addr = cfg.StartAddr; addr <= cfg.EndAddr; addr += iap_steplen)
                {
                    // needRead changes only at sector starts and then holds for every block in
                    // that sector.
                    if (addr % cfg.SectorLength == 0)
                    {
                        needRead = bitdata[addr / cfg.SectorLength];
                    }
                    if (!needRead) continue;
                    hw.Clear();
                    hw.Append(string.Format("/*0x{0:X8}*/ ", addr));
                    iap.Address = addr;
                    if (!iapcmd.DoCommand(iap))
                        throw new Exception(string.Format("Read Flash Fail at 0x{0:X4}", addr));

                    // The first two reply bytes come before the data, so bytes 2 to 17 are written
                    // as "0xNN, " after the address comment.
                    for (int j = 2; j < iap_steplen + 2; j++)
                    {
                        byte b = iap.Data[j];
                        hw.Append(string.Format("0x{0:X2}, ", b));
                    }
                    sw.WriteLine(hw.ToString());
                    progress_steps += iap_steplen;
                    SetStatusNofify(progress_steps, progress_maxstep);
                }
            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// The command classes derive from IAP002_V0002, so their IAP_TimeSpan references use that
        /// class's nested timings, not these.
        /// </summary>
        public static class IAP_TimeSpan
        {
            public static readonly TimeSpan Erase = TimeSpan.FromMilliseconds(50);

            public static readonly TimeSpan Program = TimeSpan.FromMilliseconds(5);

            public static readonly TimeSpan BlankCheck = TimeSpan.FromMilliseconds(20);
            public static readonly TimeSpan CheckSum = TimeSpan.FromMilliseconds(20);
        }

        /// <summary>
        /// Code memory: one 1024-byte sector per bit of the sector map, from address 0 up to
        /// 0xFBFC.
        /// </summary>
        private static readonly IAP_Config IAP_Config_Code = new IAP_Config()
        {
            FlashCon = FlashConEnum.Code,
            StartAddr = 0,
            EndAddr = 0xFBFC,
            SectorLength = 1024
        };
        /// <summary>
        /// E2ROM memory: 256-byte sectors from 0 to 0x0800, selected with FlashConEnum.E2Rom.
        /// </summary>
        private static readonly IAP_Config IAP_Config_E2ROM = new IAP_Config()
        {
            FlashCon = FlashConEnum.E2Rom,
            StartAddr = 0x00,
            EndAddr = 0x0800,
            SectorLength = 256
        };

    }
}
