/*
 * Drives a bulk-transfer USB hub and the targets behind its channels. Each register read or write
 * takes a per-instance mutex, is tried up to MaxRetryTime times with short pauses, and then
 * updates the status bar from its outcome. Hub settings (slave address, bus mode, channel enable,
 * selection list) are sent as SetModbus packets whose second byte picks the sub-command;
 * ReadSpoolerBuf packets read hub buffers back. Each constructed driver registers itself in a
 * static table keyed by sub-index, which GetBulkDriver searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM
{
    /// <summary>
    /// Abstract hub driver: most operations address the channel given by USBSubChannel, while hub
    /// configuration packets are always sent on channel 0 with the target channel carried in the
    /// first payload byte.
    /// </summary>
    abstract class BulkDriver : USBDriver, IUSBHUB
    {
        //USB HUB总线判断常量
        const byte code_HDQMode = 1;      //K0=1;K1=0
        const byte code_TWIMode = 2;      //K0=0,K1=1
        const byte code_FastTWIMode = 16; //K3=1

        const UInt16 VID_Fennovel = 0x258A;
        /// <summary>
        /// Every transfer method below makes at most this many attempts, sleeping 5 ms after each
        /// failed one, so a fully failing call costs about 25 ms of sleep plus transfer time.
        /// </summary>
        public const int MaxRetryTime = 5;//try MaxRetryTime times.

        /// <summary>
        /// Changes one or more settings of a hub channel without disturbing the others. It first
        /// reads the channel's status (byte 0 = TWI address, byte 1 = comm mode, byte 6 = on/off),
        /// then writes a SetModbus packet [channel, 0, address, mode, on] where any null argument
        /// keeps the value just read. If the status read fails nothing is written and false is
        /// returned. Example: channel 3, isChanOn = true sends [3, 0, status[0], status[1], 1].
        /// </summary>
        private bool setHUBOption(int channel, byte? twiadr, MODBUS? modbus, bool? isChanOn)
        {
            BulkCMD_Base bcmd_setModbus = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.ReadStatus);
            byte[] buf_original = new byte[20]; //when send does not need this buffer;
            byte[] buf_buffer = new byte[20];   //when send does not need this buffer;
            bool result = bcmd_setModbus.StartInvoke((ushort)channel, ref buf_buffer);
            byte? option_CommMode = null;
            // Only SWI (1) and TWI (2) are mapped; any other MODBUS value leaves the mode null, so
            // the current mode is written back unchanged.
            if (modbus != null)
            { 
                switch (modbus)
                {
                    case MODBUS.SWI:
                        option_CommMode = (byte)1;
                        break;
                    case MODBUS.TWI:
                        option_CommMode = (byte)2;
                        break;
                }
            }

            byte? option_ChanOn = null;
            if (isChanOn != null)
            {
                option_ChanOn = (byte)((bool)isChanOn ? 1 : 0);
            }


            if (result)
            {
                buf_original[0] = (byte)channel;
                buf_original[1] = 0;
                buf_original[2] = twiadr ?? buf_buffer[0];
                buf_original[3] = option_CommMode ?? buf_buffer[1];
                buf_original[4] = option_ChanOn ?? buf_buffer[6];
                BulkCMD_Base bcmd = BulkCMD_Base.Create(0, BulkCMDType.SetModbus);
                result = bcmd.StartInvoke((ushort)0, ref buf_original);
            }
            return result;
        }

        /// <summary>
        /// Sends a SetModbus packet with sub-command 1: byte 0 is the channel and buf_cmd is copied
        /// starting at buf_offset, so buf_offset + buf_cmd.Length must not exceed 20 or Array.Copy
        /// throws.
        /// </summary>
        private bool setHUBOptionCMD(int channel, byte[] buf_cmd, int buf_offset)
        {
            byte[] buf_original = new byte[20]; //when send does not need this buffer;
            buf_original[0] = (byte)channel;
            buf_original[1] = 1;
            Array.Copy(buf_cmd, 0, buf_original, buf_offset, buf_cmd.Length);
            BulkCMD_Base bcmd = BulkCMD_Base.Create(0, BulkCMDType.SetModbus);  //HUB 通道.
            bool result = bcmd.StartInvoke((ushort)0, ref buf_original);
            // A command whose first byte is zero is reported as false even though the packet was
            // already sent.
            if (buf_cmd[0] == 0) result = false;
            return result;
        }

        /// <summary>
        /// Pushes a new slave address for the channel to the hub itself; the status bar shows
        /// Connected unless USB has dropped, whatever the result.
        /// </summary>
        public bool SetHUB_SlaveAddress(int channel, byte slaveAddr)
        {
            bool result = setHUBOption(channel, slaveAddr, null, null);
            SetUSBBar();
            return result;
        }
        /// <summary>
        /// 配置USB HUB的所有控制管脚
        /// </summary>
        public bool SetHUB_COMMode(int channel, MODBUS mod1)
        {
            bool result = setHUBOption(channel, null, mod1, null);
            SetUSBBar();
            return result;
        }

        /// <summary>
        /// D7-D6 使能
        /// </summary>
        /// <param name="isOpen"></param>
        /// <returns></returns>
        public bool SetHUB_ChannelOnoff(int channel, bool isOpen)
        {
            bool result = setHUBOption(channel, null, null, isOpen);
            
            SetUSBBar();
            return result;
        }

        /// <summary>
        /// Packs a 7-byte command (4-byte cmd, 1-byte flag, 2-byte bufferOffset, in BitConverter's
        /// machine byte order) into packet bytes 5 to 11, leaving bytes 2 to 4 zero. Because
        /// setHUBOptionCMD tests its first byte, a cmd whose low-order byte is 0 (on little-endian
        /// hosts) returns false.
        /// </summary>
        public bool SetHUB_SelectionList(int channel, uint cmd, bool isChosen, ushort bufferOffset)
        {
            int flag = (isChosen ? 1 : 0);

            byte[] buf_original = new byte[7]; //when sending not need.
            Array.Copy(BitConverter.GetBytes(cmd), 0, buf_original, 0, 4);
            buf_original[4] = (byte)flag;
            Array.Copy(BitConverter.GetBytes(bufferOffset), 0, buf_original, 5, 2);
            bool result = setHUBOptionCMD(channel, buf_original, 5);
            SetUSBBar();
            return result;
        }

        /// <summary>
        /// Reads a hub buffer with sub-command 3: the request bytes go in from index 2, and on
        /// success the reply is copied from index 0 of the 128-byte packet into buf_data at
        /// bufoffset. buflen must be at most 128 and bufoffset + buflen must fit in buf_data,
        /// otherwise Array.Copy throws.
        /// </summary>
        private bool getHUBBuffer(int channel, byte[] buf_cmd, ref byte[] buf_data, int bufoffset, int buflen)
        {
            byte[] buf_original = new byte[128]; //when sending not need.
            buf_original[0] = (byte)channel;
            buf_original[1] = 3;
            Array.Copy(buf_cmd, 0, buf_original, 2, buf_cmd.Length);
            BulkCMD_Base bcmd = BulkCMD_Base.Create(BulkCMDType.ReadSpoolerBuf);//HUB 通道.
            bool result = bcmd.StartInvoke((ushort)0, ref buf_original);
            if (result)
            {
                Array.Copy(buf_original, 0, buf_data, bufoffset, buflen);
            }
            return result;
        }

        /// <summary>
        /// Same as getHUBBuffer but with sub-command 2, which reads the selection buffer instead of
        /// the channel buffer.
        /// </summary>
        private bool getHUBSelectionBuffer(int channel, byte[] buf_cmd, ref byte[] buf_data, int bufoffset, int buflen)
        {
            byte[] buf_original = new byte[128]; //when sending not need.
            buf_original[0] = (byte)channel;
            buf_original[1] = 2;
            Array.Copy(buf_cmd, 0, buf_original, 2, buf_cmd.Length);
            BulkCMD_Base bcmd = BulkCMD_Base.Create(BulkCMDType.ReadSpoolerBuf);//HUB 通道.
            bool result = bcmd.StartInvoke((ushort)0, ref buf_original);
            if (result)
            {
                Array.Copy(buf_original, 0, buf_data, bufoffset, buflen);
            }
            return result;
        }


        /// <summary>
        /// GetCOMStatus reports both whether the query itself worked and the target's state; the
        /// bar shows a target error when the state is false, and true is returned only when both
        /// are true.
        /// </summary>
        public bool GetHUB_Status(int channel)
        {
            bool result = false;
            bool res = BulkCMD_Base.GetCOMStatus(channel, out result);

            SetUSBBar(result);
            return res&&result;
        }




        /// <summary>
        /// 选择列的CRC校验
        /// </summary>
        /// <param name="CRC1"></param>
        /// <returns></returns>
        public bool GetHUB_SelectionCRC(int channel, out uint CRC1)
        {
            // The CRC is the 4 bytes starting at index 7 of the status reply. CRC1 is filled even
            // when the query fails, so check the return value before trusting it; this method does
            // not update the status bar.
            byte[] buf_original = new byte[32]; //when sending not need.
            bool result = BulkCMD_Base.GetCOMStatus(channel, ref buf_original);
            CRC1 = BitConverter.ToUInt32(buf_original, 7);
            return result;
        }
        /// <param name="addr">Selection数据的起始地址</param>
        /// <param name="buf">存储数据的缓冲器</param>
        /// <param name="offset">buf装载缓冲器的开始地址</param>
        /// <param name="len">长度是buf的长度</param>
        public bool GetHUB_SelectionBuffer(int channel,int addr, ref bool[] buf, int offset, int len)
        {
            // Request layout: bytes 0-1 start address, bytes 2-3 length, both truncated to 16
            // bits.
            byte[] buf_original = new byte[8]; //when sending not need.
            Array.Copy(BitConverter.GetBytes((ushort)addr), 0, buf_original, 0, 2);
            Array.Copy(BitConverter.GetBytes((ushort)len), 0, buf_original, 2, 2);
            // The reply lands in a zeroed temporary of buf's size, so every element of buf is
            // rewritten: positions outside offset..offset+len, and all of them on failure, become
            // false; any non-zero byte becomes true.
            byte[] temp_buf = new byte[buf.Length];
            bool result = getHUBSelectionBuffer(channel, buf_original, ref temp_buf, offset, len);
            for (int i = 0; i < buf.Length; i++) buf[i] = temp_buf[i] == 0 ? false : true;
            SetUSBBar();
            return result;
        }

        public bool GetHUB_ChanBuffer(int channel, int addr, ref byte[] buf, int offset, int len)
        {
            byte[] buf_original = new byte[8]; //when sending not need.
            Array.Copy(BitConverter.GetBytes((ushort)addr), 0, buf_original, 0, 2);
            Array.Copy(BitConverter.GetBytes((ushort)len), 0, buf_original, 2, 2);
            bool result = getHUBBuffer(channel, buf_original, ref buf, offset, len);
            SetUSBBar(result);
            return result;
        }

        public override HUBType HubType => HUBType.MassTools;

        public override bool IsAdminModeRequired => false;
        
        public override bool SetSN(ushort pid)
        {
            return false;
        }
        /// <summary>
        /// Probes the link by opening the USB port through a throwaway Bulk_Driver on channel 0,
        /// then records the link state and status text to match.
        /// </summary>
        public override bool OpenDevice()
        {
            Bulk_Driver TestCanLink = new Bulk_Driver((byte)0, (ushort)0);
            bool res = TestCanLink.bOpenUSBPort();
            if (!res)
            {
                DriverState.LinkState = LinkState.Error;
                SetUSBStatus(Configure.Text.StatusBar.USB_Disconnected);
            }
            else
            {
                DriverState.LinkState = LinkState.OK;
                SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
            }
            return res;
        }
        public override bool CanSpooler { get => true; }

        /// <summary>
        /// Only stores the address locally; use SetHubChanTWIADR to also program it into the hub.
        /// </summary>
        public override bool SetSlaveAddress(byte twiadr)
        {
            TWIADR = twiadr;
            return true;
        }

        public bool SetHubChanTWIADR(byte twiadr)
        {
            return SetHUB_SlaveAddress(USBSubChannel, twiadr);
        }

        public byte TWIADR { get; protected set; }

        /// <summary>
        /// Despite the name, sets whatever bus mode is passed (SWI or TWI) on this driver's
        /// channel.
        /// </summary>
        public override bool SetHDQ(MODBUS mod)
        {
            return SetHUB_COMMode(USBSubChannel, mod);
        }
        /// <summary>
        /// 链路监督
        /// </summary>
        public override bool LinkDrive()
        {
            // Reopening is tried only while the link is in error; when the port opens the state
            // returns to OK, and the result tells whether the link is now usable.
            if (DriverState.IsLinkError)
            {
                BulkCMD_Base test = BulkCMD_Base.Create(0,BulkCMDType.WriteByte);
                if (test.bOpenUSBPort()) DriverState.LinkState = LinkState.OK;
            }
            return !DriverState.IsLinkError;
        }

        protected readonly object lock_Bulk = new object();
        public bool lockTaken = false;
        public readonly object Monitor_Bulk = new object();
        /// <summary>
        /// Unnamed, so it only serializes threads that share this driver instance, and as a Mutex
        /// it must be released by the thread that acquired it.
        /// </summary>
        protected readonly Mutex mutex_Bulk = new Mutex();
        /// <summary>
        /// 获取线程锁的超时时间
        /// </summary>
        public readonly TimeSpan lock_Bulktimeout = new TimeSpan(500);
        /// <summary>
        /// 获取加进程锁，加锁成功返回True
        /// </summary>
        /// <returns></returns>
        public override bool LockUSB()
        {
            // Every transfer method returns false at once, without touching the bus or the status
            // bar, when this wait times out.
            return mutex_Bulk.WaitOne(LockTimeSpan);
        }

        public override bool UnlockUSB()
        {
            try
            {
                // ReleaseMutex throws ApplicationException when the calling thread does not own
                // the mutex; that case is ignored so an extra unlock stays harmless.
                mutex_Bulk.ReleaseMutex();
            }catch(System.ApplicationException)
            {

            }
            
            return true;
        }

        private void SetUSBBar()
        {
            SetUSBBar(true);
        }

        /// <summary>
        /// Three-way status text: a USB disconnect wins over everything, otherwise result chooses
        /// between Connected and Connected-but-target-error.
        /// </summary>
        private void SetUSBBar(bool result)
        {

            if (USBBulk.USBStatus == global::Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.USBBulk._USBSTATUS.USBDisconnect)
            {
                SetUSBStatus(Configure.Text.StatusBar.USB_Disconnected);
            }
            else if (result)
            {
                SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
            }
            else
            {
                SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
            }
        }

        public override bool WriteSingleByte(byte Command, byte Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_WRITEINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.WriteByte);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = bcmd_WRITEINC.StartInvoke(Command, Data);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;

        }

        /// <summary>
        /// Data must hold at least 2 bytes; they are combined into a ushort using BitConverter's
        /// machine byte order before sending.
        /// </summary>
        public override bool WriteDualByte(byte Command, byte[] Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_WRITEINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.WriteWord);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                var temp = BitConverter.ToUInt16(Data, 0);
                result = bcmd_WRITEINC.StartInvoke((ushort)Command, temp);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        /// <summary>
        /// A write counts as done only when both the send and a status query 5 ms later return
        /// true; the state reported in tempres does not affect the result.
        /// </summary>
        public override bool WriteMultiByte_CmdInc(byte Command, byte[] Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_WRITEINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.WriteBufInc);
            byte[] temp = new byte[32];
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = bcmd_WRITEINC.StartInvoke(Command, Data);
                Thread.Sleep(5);
                bool tempres = false;
                result &= BulkCMD_Base.GetCOMStatus(USBSubChannel, out tempres);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        /// <summary>
        /// 写SWTIMode
        /// </summary>
        public override bool WriteMultiByte_CmdIncFU(byte Command, byte[] Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_WRITEINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.WriteBufInc);
            byte[] temp = new byte[32];
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = bcmd_WRITEINC.StartInvoke(Command, Data);
                Thread.Sleep(5);
                bool tempres = false;
                result &= BulkCMD_Base.GetCOMStatus(USBSubChannel, out tempres);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        public override bool WriteMultiByte_NoInc(byte Command, byte[] Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_WRITEINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.WriteBufNoInc);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = bcmd_WRITEINC.StartInvoke(Command, Data);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        /// <summary>
        /// Same transfer as WriteMultiByte_CmdInc, including its status check.
        /// </summary>
        public override bool WriteMultiByte_Speical(byte Command, byte[] Data)
        {
            return WriteMultiByte_CmdInc(Command, Data);
        }
        public override bool ReadSingleByte(byte Command, ref byte Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_READINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.ReadByte);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = bcmd_READINC.StartInvoke(Command, ref Data);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        /// <summary>
        /// The word is returned high byte first: a read of 0x1234 gives GetBytes {0x34, 0x12} on
        /// little-endian hosts, reversed to {0x12, 0x34}. Data is replaced by a new 2-byte array on
        /// every attempt, including failed ones.
        /// </summary>
        public override bool ReadDualByte(byte Command, ref byte[] Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_READINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.ReadWord);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                ushort data=0;
                result = bcmd_READINC.StartInvoke(Command, ref data);
                Data = BitConverter.GetBytes(data).Reverse().ToArray();
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        public override bool ReadMultiByte_CmdInc(byte Command, ref byte[] Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_READINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.ReadBufInc);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = bcmd_READINC.StartInvoke(Command, ref Data);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        /// <summary>
        /// Same transfer as ReadMultiByte_CmdInc; the size of the read presumably follows Data's
        /// length as passed in.
        /// </summary>
        public override bool ReadMultiByte_CmdIncFU(byte Command, ref byte[] Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_READINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.ReadBufInc);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = bcmd_READINC.StartInvoke(Command, ref Data);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        public override bool ReadMultiByte_NoInc(byte Command, ref byte[] Data)
        {
            if (!LockUSB()) return false;
            BulkCMD_Base bcmd_READINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.ReadBufNoInc);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = bcmd_READINC.StartInvoke(Command, ref Data);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }
        public override bool ReadMultiByte_Speical(byte Command, ref byte[] Data)
        {
            return ReadMultiByte_CmdInc(Command, ref Data);
        }

        /// <summary>
        /// Command[0] is the register and the remaining bytes are the payload, so Command needs at
        /// least one byte or the array allocation throws. After the write the target gets 20 ms
        /// before the reply is read without resending a command.
        /// </summary>
        public override bool WriteMultiReadMulti(byte[] Command, ref byte[] Data)
        {
            if (!LockUSB()) return false;
            byte[] tempCMD = new byte[Command.Length - 1];
            Array.Copy(Command, 1, tempCMD, 0, tempCMD.Length);
            BulkCMD_Base WRITEINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.WriteBufInc);
            BulkCMD_Base READINC = BulkCMD_Base.Create(USBSubChannel, BulkCMDType.ReadBufIncNoCMD);
            bool result = false;
            for (int i = 0; i < MaxRetryTime; i++)
            {
                result = WRITEINC.StartInvoke(Command[0], tempCMD);
                Thread.Sleep(TimeSpan.FromMilliseconds(20));
                result &= READINC.StartInvoke(0, ref Data);
                if (result)
                {
                    break;
                }
                Thread.Sleep(5);
            }
            UnlockUSB();
            SetUSBBar(result);
            return result;
        }

        /// <summary>
        /// Looks up the driver registered under this sub-index; returns null when none exists or no
        /// driver has been built yet.
        /// </summary>
        public static BulkDriver GetBulkDriver(int index)
        {
            if (dict?.ContainsKey(index) != true) return null;
            else return dict[index];
        }
        private static Dictionary<int, BulkDriver> dict = null;
        /// <summary>
        /// Starts TWIADR at InitSlaveAddress and registers this instance under subindex; a later
        /// driver with the same subindex replaces the earlier entry.
        /// </summary>
        public BulkDriver(int index, int subindex) : base(index, subindex)
        {
            TWIADR = InitSlaveAddress;
            if (dict == null) dict = new Dictionary<int, BulkDriver>();
            if (!dict.ContainsKey(subindex)) dict.Add(subindex, this);
            else dict[subindex] = this;
        }
    }
}
