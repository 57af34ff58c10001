/*
 * Wraps a USB-attached battery interface so callers can read, write and calibrate through protocol
 * objects, and configure a HUB through the driver for a channel. Each call resolves a USBDriver
 * from a channel index via USBDriver.GetDriver. HUB methods then cast that driver to IUSBHUB and
 * forward its USBSubChannel, while Read and Write hand the driver to the USBRead or USBWrite
 * object the instance was built with. The Create factories map a per-chip protocol enum, or a
 * calibration command plus a DEVICE_ID, to those objects. Overloads without a channel use the
 * static USBChan, which every instance shares, so SetUSBChannel or the setter must run before
 * them.
 */
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.USBCOM;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.USBCOM.Protrol;
using System;

namespace Fennovel.BP.SmartBattery
{
    class USB
    {
        #region Fields

        /// <summary>
        /// Default channel for the overloads that take no index. It is static, so one value is
        /// shared by all instances and read through USBChan. It starts at 0 and is never
        /// range-checked here.
        /// </summary>
        static int ChannelIndex = 0;

        /// <summary>
        /// Protocol object behind every Read overload. When it is null (default constructor, a NULL
        /// read code or a calibration factory), each Read returns false and CanRead is false.
        /// </summary>
        USBRead usbr = null;
        /// <summary>
        /// Protocol object behind every Write overload. When it is null (default constructor, a
        /// NULL write code or a calibration command with no writer), each Write returns false and
        /// CanWrite is false.
        /// </summary>
        USBWrite usbw = null; 


        /// <summary>
        /// Last hub found by a HUB_ method other than HUB_GetStatus. Each such call overwrites it
        /// only when the channel's driver implements IUSBHUB, so a failing call leaves the previous
        /// hub in place. TestInterface relies on it having been set first.
        /// </summary>
        private static IUSBHUB usbhub = null;

        #endregion
        #region HUB TEST or Calibration
        /// <summary>
        /// Test hyperchip electronic whether reverse or not
        /// </summary>
        /// <returns>True if not reverse</returns>
        public static bool TestInterface()
        {
            // Returns false until some HUB_ setter or getter has stored a hub. The hub used is
            // whichever one the most recent such call found, whatever channel it came from.
            if (usbhub == null) return false;
            // Always targets sub-channel 0 with the fixed value 170, rather than any driver's
            // USBSubChannel, and returns the hub's own result.
            return usbhub.SetHUB_SlaveAddress(0, 170);
        }
        #region HUB GET

        //暂时作为辅助功能 不作为上位机正式功能
        /// <summary>
        /// 获取HUB状态
        /// 使用位图标志
        /// bit0	是否有控制交易（忽略，使用手动指定的形式）
        /// bit1	是否正在操作1配置的选通读取(2Byte)
        /// bit2	电流采样针配置
        /// bit3	HUB多次读取是否同一结果(HUB会提取最新的4次数据，然后多次读取结果并且CRC_BUF自动计算)
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <returns>True if occured hub communication errors</returns>
        public static bool HUB_GetStatus(int channel)
        {
            // A channel with no driver gives null here, and the is-test below rejects it the same
            // way as any non-hub driver.
            USBDriver driver = USBDriver.GetDriver(channel);
            // A missing driver and a non-hub driver both return false, so false alone does not
            // tell the caller that the hub was actually queried.
            if(!(driver is IUSBHUB))  return false;
            // Uses a local variable rather than the shared usbhub field, so this call never
            // changes which hub TestInterface talks to.
            IUSBHUB _usbhub = driver as IUSBHUB;
            return _usbhub.GetHUB_Status(driver.USBSubChannel);
        }

        //比较哪一次更新 最佳
        //计算CRC      CRC1在前
        /// <summary>
        /// 根据仪器的两次继电器选择情况，判断哪次的信息为目下最佳状态，以便用于计算BP或EP
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <param name="CRC1">If it is ture, The first result is the latest result than the second, otherwishe is ture.</param>
        /// <returns>True if occured hub communication errors</returns>
        public static bool HUB_GetSelectionCRC(int channel, out uint CRC1)
        {
            // Preset because an out parameter must be assigned on every path. On the non-hub path
            // the caller sees uint.MaxValue together with false; on the hub path the hub call
            // overwrites it.
            CRC1 = uint.MaxValue;
            USBDriver driver = USBDriver.GetDriver(channel);
            // Side effect: a hub driver is stored in the static usbhub field before the query.
            // Every HUB_ method below does the same; only HUB_GetStatus does not.
            if (driver is IUSBHUB)
            usbhub = (driver as IUSBHUB); else
                return false;
            // The channel index picks the driver, and the driver's USBSubChannel tells the hub
            // which of its sub-channels to use.
            return usbhub.GetHUB_SelectionCRC(driver.USBSubChannel, out CRC1);
        }
        #endregion

        #region HUB SET
        /// <summary>
        /// 设置HUB的继电器
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <param name="cmd">Relay command</param>
        /// <param name="isChosen">True if enable the relay</param>
        /// <param name="bufferOffset">The register offset</param>
        /// <returns></returns>
        public static bool HUB_SetSelectionList(int channel,uint cmd,bool isChosen,UInt16 bufferOffset)
        {
            // Same resolve, store and forward sequence as HUB_GetSelectionCRC. cmd, isChosen and
            // bufferOffset pass through unchanged to SetHUB_SelectionList.
            USBDriver driver = USBDriver.GetDriver(channel);
            if (driver is IUSBHUB)
                usbhub = (driver as IUSBHUB); else
                return false;
            return usbhub.SetHUB_SelectionList(driver.USBSubChannel,cmd,isChosen, bufferOffset);
        }

        /// <summary>
        /// 设置HUB的选通开关
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <param name="isOpen">True if the gate will be open</param>
        /// <returns></returns>
        public static bool HUB_SetChannelOnoff(int channel,bool isOpen)
        {

            // A non-hub or missing driver returns false before any gate command is sent, leaving
            // the shared usbhub as it was.
            USBDriver driver = USBDriver.GetDriver(channel);
            if (driver is IUSBHUB)
                usbhub = (driver as IUSBHUB); else
                return false;
            return usbhub.SetHUB_ChannelOnoff(driver.USBSubChannel, isOpen);
        }

        /// <summary>
        /// 设置HUB的通讯设备地址
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <param name="twiadr">Slave address</param>
        /// <returns>True if Set HUB successfully</returns>
        public static bool HUB_SetTWIADR(int channel,byte twiadr)
        {

            // twiadr is forwarded unchanged, so no range check on the address happens here.
            USBDriver driver = USBDriver.GetDriver(channel);
            if (driver is IUSBHUB)
                usbhub = (driver as IUSBHUB); else
                return false;
            return usbhub.SetHUB_SlaveAddress(driver.USBSubChannel, twiadr);
        }


        /// <summary>
        /// 设置HUB的电快通讯速率
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <param name="mod1">MODBUS data rate</param>
        /// <returns>True if Set HUB successfully</returns>
        public static bool HUB_SetCOMMode(int channel, MODBUS mod1)
        {

            // The MODBUS rate value goes straight to the hub for the driver's sub-channel. False
            // comes either from a non-hub driver or from the hub itself.
            USBDriver driver = USBDriver.GetDriver(channel);
            if (driver is IUSBHUB)
                usbhub = (driver as IUSBHUB); else
                return false;
            return usbhub.SetHUB_COMMode(driver.USBSubChannel, mod1);
        }

        /// <summary>
        /// 读取HUB 继电器寄存器缓存
        ///   通过缓存避免真实的寄存器读写， 可以提高效率
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <param name="addr">HUB Host address</param>
        /// <param name="buf">read buffer</param>
        /// <param name="offset">Buffer offset</param>
        /// <param name="len">Read length</param>
        /// <returns>True if read successfully</returns>
        public static bool HUB_GetSelectionBuffer(int channel,int addr,ref bool[] buf , int offset, int len)
        {
            // buf is passed by ref, so the hub implementation may fill it or replace the caller's
            // array. With a non-hub driver, buf comes back untouched along with false.
            USBDriver driver = USBDriver.GetDriver(channel);
            if (driver is IUSBHUB)
                usbhub = (driver as IUSBHUB); else
                return false;
            return usbhub.GetHUB_SelectionBuffer(driver.USBSubChannel, addr, ref buf, offset, len);
        }

        /// <summary>
        /// 读取HUB 选频开关寄存器缓存
        /// </summary>
        /// <param name="channel">Channel index</param>
        /// <param name="addr">HUB Host address</param>
        /// <param name="buf">read buffer</param>
        /// <param name="offset">Buffer offset</param>
        /// <param name="len">Read length</param>
        /// <returns>True if read successfully</returns>
        public static bool HUB_GetChanBuffer(int channel, int addr, ref byte[] buf, int offset, int len)
        {
            // Byte-buffer counterpart of HUB_GetSelectionBuffer with the same ref behaviour. addr,
            // offset and len are forwarded without checks.
            USBDriver driver = USBDriver.GetDriver(channel);
            if (driver is IUSBHUB)
                usbhub = (driver as IUSBHUB); else
                return false;
            return usbhub.GetHUB_ChanBuffer(driver.USBSubChannel, addr, ref buf, offset, len);
        }
        #endregion
        #endregion
        #region USB Interaction

        #region READ
        /// <summary>
        /// Each channel-indexed Read resolves the driver and lets the configured USBRead object run
        /// the exchange. The ?. and ?? pair returns false without any I/O when no reader was
        /// supplied. A null driver is passed through as is.
        /// </summary>
        public bool Read(int channelIndex, UInt16 command, ref byte data)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            return usbr?.DoCommand<USBDriver>(driver, command, ref data)??false;
        }
        /// <summary>
        /// Overload without a command: what gets read is decided entirely by the USBRead
        /// implementation.
        /// </summary>
        public bool Read(int channelIndex, ref byte[] data)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            return usbr?.DoCommand<USBDriver>(driver, ref data)??false;
        }
        public bool Read(int channelIndex, UInt16 command, ref byte[] data)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            return usbr?.DoCommand<USBDriver>(driver, command, ref data) ?? false;
        }
        /// <summary>
        /// classNo, readLen and startIndex address a block and are forwarded unchanged to the
        /// reader.
        /// </summary>
        public bool Read(int channelIndex, UInt16 classNo, Byte readLen, UInt16 startIndex, ref byte[] data)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            return usbr?.DoCommand<USBDriver>(driver, classNo, readLen, startIndex, ref data) ?? false;
        }
        /// <summary>
        /// Takes the command as raw bytes instead of a 16-bit code.
        /// </summary>
        public bool Read(int channelIndex, byte[] command, ref byte[] data)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            return usbr?.DoCommand<USBDriver>(driver, command, ref data) ?? false;
        }

        /// <summary>
        /// The overloads from here down use the shared USBChan. They follow whatever channel was
        /// set last, even if another instance set it.
        /// </summary>
        public bool Read(UInt16 command, ref byte data)
        {
            return Read(USBChan, command, ref data);
        }
        public bool Read(ref byte[] data)
        {
            return Read(USBChan, ref data);
        }
        public bool Read(UInt16 command, ref byte[] data)
        {
            return Read(USBChan, command, ref data);
        }
        public bool Read(byte[] command, ref byte[] data)
        {
            return Read(USBChan, command, ref data);
        }
        /// <summary>
        /// The byte classNo and startIndex widen implicitly to UInt16 to reach the channel-indexed
        /// overload; for example, classNo 0x40 arrives as 0x0040.
        /// </summary>
        public bool Read(byte classNo, byte readLen, byte startIndex, ref byte[] data)
        {
            return Read(USBChan, classNo, readLen, startIndex, ref data);
        }
        #endregion
        #region WRITE
        /// <summary>
        /// Write mirrors Read: it resolves the driver and then delegates to the configured
        /// USBWrite. A null writer, as in read-only or default instances, yields false.
        /// </summary>
        public bool Write(int channelIndex, UInt16 command, byte data)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            return usbw?.DoCommand<USBDriver>(driver, command, data) ?? false;
        }
        public bool Write(int channelIndex, UInt16 command, byte[] data)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            return usbw?.DoCommand<USBDriver>(driver, command, data)??false;
        }

        public bool Write(int channelIndex, UInt16 classNo, Byte readLen, UInt16 startIndex, byte[] data)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            // data goes to DoCommand by ref, but this method received it by value. A reassignment
            // by the protocol therefore does not reach the caller's variable, while changes to the
            // array contents do.
            return usbw?.DoCommand<USBDriver>(driver, classNo, readLen, startIndex,ref data)??false;
        }

        /// <summary>
        /// Uses the shared USBChan like the channel-less Read overloads.
        /// </summary>
        public bool Write(UInt16 command, byte data)
        {
            return Write(USBChan, command, data);
        }
        public bool Write(UInt16 command, byte[] data)
        {
            return Write(USBChan, command, data);
        }
        /// <summary>
        /// classNo and startIndex widen from byte to UInt16 on the way to the channel-indexed
        /// overload.
        /// </summary>
        public bool Write(byte classNo, byte readLen, byte startIndex, byte[] data)
        {
            return Write(USBChan, classNo, readLen, startIndex, data);
        }
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// True only when a reader was supplied at construction. The fields are assigned only in
        /// the constructors, so this value is fixed per instance.
        /// </summary>
        public bool CanRead { get { return usbr != null; } }
        public bool CanWrite { get { return usbw != null; } }

        /// <summary>
        /// A missing driver reports false rather than throwing; otherwise the driver's own flag is
        /// returned.
        /// </summary>
        public static bool CanIAP(int index)
        {
            USBDriver driver = USBDriver.GetDriver(index);
            return driver == null ? false:driver.CanIAP;
        }
        /// <summary>
        /// Same null handling as CanIAP, reading the driver's CanDFU flag instead.
        /// </summary>
        public static bool CanDFU(int index)
        {
            USBDriver driver = USBDriver.GetDriver(index);
            return driver == null ? false : driver.CanDFU;
        }
        /// <summary>
        /// Static, so the channel is global to all instances. The setter goes through
        /// SetUSBChannel, which stores the value without validation.
        /// </summary>
        public static int USBChan
        {
            get
            {
                return ChannelIndex;
            }
            set { SetUSBChannel(value); }
        }
        #endregion
        #region helper
        /// <summary>
        /// Any int is accepted. An index with no driver only shows up later, as false results or a
        /// null driver passed to the protocol objects.
        /// </summary>
        public static void SetUSBChannel(int index)
        {
            ChannelIndex = index;
        }

        public static USBDriver GetDriver(int index)
        {return USBDriver.GetDriver(index);}
        /// <summary>
        /// The literal "NULL" string marks a channel with no driver, distinct from whatever
        /// USBStatus text a real driver reports.
        /// </summary>
        public static String GetStatus(int index)
        {
            USBDriver driver = USBDriver.GetDriver(index);
            return driver == null ? "NULL" : driver.USBStatus;
        }
        /// <summary>
        /// Opens the device on the current USBChan only, so call SetUSBChannel first to target
        /// another channel. A missing driver gives false.
        /// </summary>
        public static bool LinkUSB()
        { 
            USBDriver driver = USBDriver.GetDriver(USBChan);
            return driver == null ? false : driver.OpenDevice();
        }
        /// <summary>
        /// Checks the driver on the current USBChan. A missing driver reports false rather than
        /// throwing.
        /// </summary>
        public static bool IsAdminModeRequired()
        {
            USBDriver driver = USBDriver.GetDriver(USBChan);
            return driver == null ? false : driver.IsAdminModeRequired;
        }
        #endregion
        #region create

        /// <summary>
        /// Builds an instance with neither protocol: CanRead and CanWrite are false and every Read
        /// or Write returns false. Create(CaliCMD, DEVICE_ID) returns this for devices it does not
        /// list.
        /// </summary>
        public USB()
        { usbr = null; usbw = null; }

        /// <summary>
        /// Either argument may be null. The factories rely on this for read-only, write-only and
        /// calibration instances.
        /// </summary>
        public USB(USBRead usbr, USBWrite usbw)
        {
            this.usbr = usbr;
            this.usbw = usbw;
        }



        /// <summary>
        /// USB Connector for 0x40z50
        /// </summary>
        public static USB Create(USBR_40z50 ID_R)
        {
            // The single-argument form builds a read-only instance by pairing the reader with the
            // NULL writer code.
            return Create(ID_R,USBW_40z50.NULL);
        }
        /// <summary>
        /// USB Connector for 0x40z50
        /// </summary>
        public static USB Create(USBR_40z50 ID_R,USBW_40z50 ID_W)
        {
            // Each enum value maps to one protocol class. NULL leaves the slot null, and any
            // unlisted value, such as an integer cast to the enum, throws.
            USBRead usbr = null;
            switch (ID_R)
            {
                case USBR_40z50.NULL:break;
                case USBR_40z50.ReadSM: usbr = new Protrol40z50_ReadSMData(); break;
                case USBR_40z50.ReadFlashClass: usbr = new Protrol40z50_ReadFlashClass(); break;
                case USBR_40z50.ReadFlashValue: usbr = new Protrol40z50_ReadFlashValue(); break;
                case USBR_40z50.ReadBlock:  usbr = new Protrol40z50_ReadBlock(); break;

                default: throw new Exception("Wrong USBRead Code!");
            }
            USBWrite usbw = null;
            switch (ID_W)
            {
                case USBW_40z50.NULL: break;
                case USBW_40z50.WriteSM: usbw = new Protrol40z50_WriteSMData(); break;
                case USBW_40z50.WriteFlashClass: usbw = new Protrol40z50_WriteFlashClass(); break;
                case USBW_40z50.WriteFlashValue: usbw = new Protrol40z50_WriteFlashValue(); break;
                case USBW_40z50.WriteBlock:  usbw = new Protrol40z50_WriteBlock(); break;

                default: throw new Exception("Wrong USBWrite Code!");
            }
            return new USB(usbr, usbw);
        }


        /// <summary>
        /// USB Connector for 0x0002
        /// </summary>
        public static USB Create(USBR_002 ID_R)
        {
            // Read-only variant: pairs the reader with USBW_002.NULL so the writer stays null.
            return Create(ID_R,USBW_002.NULL);
        }
        /// <summary>
        /// USB Connector for 0x0002
        /// </summary>
        public static USB Create(USBR_002 ID_R,USBW_002 ID_W)
        {
            // Same mapping scheme as the 40z50 factory. The reader and writer are chosen
            // independently, so any pair of codes, including two NULLs, is valid.
            USBRead usbr = null;
            switch (ID_R)
            {
                case USBR_002.NULL:break;
                case USBR_002.ReadControl:usbr = new Protrol002_ReadControlCMD();  break;
                case USBR_002.ReadSM:usbr = new Protrol002_ReadSMData(); break;
                case USBR_002.ReadByte:usbr = new Protrol002_ReadCMD(); break;
                case USBR_002.RWConsAtom:usbr = new Protrol002_AtomReadWriteControlStatus(); break;
                case USBR_002.ReadMultiByte:usbr = new Protrol002_ReadMultiByte();  break;
                case USBR_002.ReadMultiByteNoInc:usbr = new Protrol002_ReadMultiByteNoInc();  break;
                case USBR_002.WriteMultiReadMulti:usbr = new Protrol002_WriteMultiReadMulti(); break;

                case USBR_002.ReadFlashClass:usbr = new Protrol002_ReadFlashClass(); break;
                case USBR_002.ReadFlashValue:usbr = new Protrol002_ReadFlashValue();  break;
                case USBR_002.ReadRam32Byte:usbr = new Protrol002_ReadRam32byte(); break;
                case USBR_002.ReadManuBlock:usbr = new Protrol002_ReadManufactureBlock(); break;

                case USBR_002.ReadGauge32Byte:usbr = new Protrol002_ReadGauge32byte(); break;
                case USBR_002.Para_ReadSM:usbr = new Protrol002_Parasite_ReadSMData(); break;
                default: throw new Exception("Wrong USBRead Code!");
            }
            USBWrite usbw = null;
            switch (ID_W)
            {
                case USBW_002.NULL:break;
                case USBW_002.WriteSM:usbw = new Protrol002_WriteSMData();  break;
                case USBW_002.WriteControl:usbw = new Protrol002_WriteControl();  break;
                case USBW_002.WriteByte:usbw = new Protrol002_WriteCMD();  break;
                case USBW_002.WriteMultiByte:usbw = new Protrol002_WriteMultiByte();  break;
                case USBW_002.WriteMultiByteNoInc:usbw = new Protrol002_WriteMultiByteNoInc(); break;
                case USBW_002.WriteMultiByteSep:usbw = new Protrol002_WriteMultiByteSep();  break;
                case USBW_002.WriteFlashClass:usbw = new Protrol002_WriteFlashClass(); break;
                case USBW_002.WriteFlashValue:usbw = new Protrol002_WriteFlashValue(); break;

                case USBW_002.Para_WriteSM: usbw = new Protrol002_Parasite_WriteSM(); break;
                case USBW_002.Para_WriteSMCRC8: usbw = new Protrol002_Parasite_WriteSMDataCRC(); break;
                default: throw new Exception("Wrong USBWrite Code!");
            }
            return new USB(usbr, usbw);
        }

        /// <summary>
        /// Maps a calibration command to a 002 calibration writer and returns a write-only
        /// instance. The two Parasite commands use the shared ProtrolParasite classes. Unlisted
        /// commands, including the cell and pack ones, throw.
        /// </summary>
        private static USB Create_SH366002(CaliCMD caliCMD)
        {
            USBWrite usbw = null;
            switch (caliCMD)
            {
                case CaliCMD.NULL:break;
                case CaliCMD.Board:usbw = new Protrol002_CalibrateBoardOffset();  break;
                case CaliCMD.Current:usbw = new Protrol002_CalibrateCurrent();  break;
                case CaliCMD.Voltage:usbw = new Protrol002_CalibrateVoltage();  break;
                case CaliCMD.ExtTemper: usbw = new Protrol002_CalibrateExtTemper();  break;
                case CaliCMD.IntTemper:usbw = new Protrol002_CalibrateIntTemper(); break;
                case CaliCMD.Parasite_Current: usbw = new ProtrolParasite_CalibrateCurrent(); break;
                case CaliCMD.Parasite_Board: usbw = new ProtrolParasite_CalibrateBoardOffset(); break;
                default: throw new Exception("Wrong USBCali Code!");
            }
            return new USB(null, usbw);
        }
        /// <summary>
        /// Only Voltage gets a writer here. Current, Board, IntTemper and ExtTemper give an
        /// instance with no writer, so its Write returns false. Other CaliCMD values, such as
        /// Cell1Voltage or the Parasite ones, throw.
        /// </summary>
        private static USB Create_BQ27542(CaliCMD caliCMD)
        {
            USBWrite usbw = null;
            switch (caliCMD)
            {
                case CaliCMD.NULL: break;
                case CaliCMD.Voltage: usbw = new ProtrolBQ27542_CaliVoltage(); break;
                case CaliCMD.Current:break;
                case CaliCMD.Board: break;
                case CaliCMD.IntTemper:break;
                case CaliCMD.ExtTemper: break;
                default: throw new Exception("Wrong USBCali Code!");
            }
            return new USB(null, usbw);
        }

        /// <summary>
        /// USB Connector for 0x0003
        /// </summary>
        public static USB Create(USBR_003 ID_R)
        {
            // Read-only variant: pairs the reader with USBW_003.NULL.
            return Create(ID_R,USBW_003.NULL);
        }
        /// <summary>
        /// USB Connector for 0x0003
        /// </summary>
        public static USB Create(USBR_003 ID_R,USBW_003 ID_W)
        {
            // Adds the ReadControl2, ReadControl3, FU, ReadRam and other 003 readers. Writer and
            // reader choices are independent, and an unlisted value in either switch throws.
            USBRead usbr = null;
            switch (ID_R)
            {
                case USBR_003.NULL:break;
                case USBR_003.ReadControl: usbr = new Protrol003_ReadControlCMD(); break;
                case USBR_003.ReadControl2: usbr = new Protrol003_ReadControlCMD2(); break;
                case USBR_003.ReadControl3: usbr = new Protrol003_ReadControlCMD3(); break;

                case USBR_003.ReadSM: usbr = new Protrol003_ReadSMData(); break;
                case USBR_003.ReadByte: usbr = new Protrol003_ReadCMD(); break;
                case USBR_003.RWConsAtom: usbr = new Protrol003_AtomReadWriteControlStatus(); break;
                case USBR_003.ReadMultiByte: usbr = new Protrol003_ReadMultiByte(); break;
                case USBR_003.ReadMultiByteFU: usbr = new Protrol003_ReadMultiByteFU(); break;

                case USBR_003.ReadMultiByteNoInc: usbr = new Protrol003_ReadMultiByteNoInc(); break;
                case USBR_003.WriteMultiReadMulti: usbr = new Protrol003_WriteMultiReadMulti(); break;
                case USBR_003.ReadFlashClass: usbr = new Protrol003_ReadFlashClass(); break;
                case USBR_003.ReadFlashValue: usbr = new Protrol003_ReadFlashValue(); break;
                case USBR_003.ReadRam32Byte: usbr = new Protrol003_ReadRam32byte(); break;

                case USBR_003.ReadManuBlock: usbr = new Protrol003_ReadManufactureBlock(); break;
                case USBR_003.ReadGauge32Byte: usbr = new Protrol003_ReadGauge32byte(); break;
                case USBR_003.ReadRam: usbr = new Protrol003_ReadRam(); break;
                case USBR_003.Para_ReadSM: usbr = new Protrol003_Parasite_ReadSMData(); break;

                default: throw new Exception("Wrong USBRead Code!");
            }
            USBWrite usbw = null;
            switch (ID_W)
            {
                case USBW_003.NULL:break;
                case USBW_003.WriteSM: usbw = new Protrol003_WriteSMData(); break;
                case USBW_003.WriteControl: usbw = new Protrol003_WriteControl(); break;
                case USBW_003.WriteByte: usbw = new Protrol003_WriteCMD(); break;
                case USBW_003.WriteMultiByte: usbw = new Protrol003_WriteMultiByte(); break;
                case USBW_003.WriteMultiByteFU: usbw = new Protrol003_WriteMultiByteFU(); break;

                case USBW_003.WriteMultiByteNoInc: usbw = new Protrol003_WriteMultiByteNoInc(); break;
                case USBW_003.WriteMultiByteSep: usbw = new Protrol003_WriteMultiByteSep(); break;
                case USBW_003.WriteFlashClass: usbw = new Protrol003_WriteFlashClass(); break;
                case USBW_003.WriteFlashValue: usbw = new Protrol003_WriteFlashValue(); break;
                case USBW_003.Para_WriteSM: usbw = new Protrol003_Parasite_WriteSM(); break;

                case USBW_003.Para_WriteSMCRC8: usbw = new Protrol003_Parasite_WriteSMDataCRC(); break;
                default: throw new Exception("Wrong USBWrite Code!");
            }
            return new USB(usbr, usbw);
        }
        /// <summary>
        /// Covers the commands of Create_SH366002 plus the per-cell, battery, pack, internal and
        /// TS1 calibrations. The Parasite commands use the shared ProtrolParasite classes rather
        /// than 003 ones.
        /// </summary>
        private static USB Create_SH366003(CaliCMD caliCMD)
        {
            USBWrite usbw = null;
            switch (caliCMD)
            {
                case CaliCMD.NULL:break;
                case CaliCMD.Board:usbw = new Protrol003_CalibrateBoardOffset();  break;
                case CaliCMD.Current:usbw = new Protrol003_CalibrateCurrent();  break;
                case CaliCMD.Voltage:usbw = new Protrol003_CalibrateVoltage();  break;
                case CaliCMD.ExtTemper: usbw = new Protrol003_CalibrateExtTemper();  break;
                case CaliCMD.IntTemper: usbw = new Protrol003_CalibrateIntTemper();break;

                case CaliCMD.Cell1Voltage: usbw = new Protrol003_CalibrateCell1Voltage(); break;
                case CaliCMD.Cell2Voltage: usbw = new Protrol003_CalibrateCell2Voltage(); break;
                case CaliCMD.BatteryVoltage: usbw = new Protrol003_CalibrateBatteryVoltage(); break;
                case CaliCMD.PackVoltage: usbw = new Protrol003_CalibratePackVoltage(); break;
                case CaliCMD.InternalTemper: usbw = new Protrol003_CalibrateInternalTemper(); break;
                case CaliCMD.TS1Temper: usbw = new Protrol003_CalibrateTS1Temper(); break;

                case CaliCMD.Parasite_Current: usbw = new ProtrolParasite_CalibrateCurrent(); break;
                case CaliCMD.Parasite_Board: usbw = new ProtrolParasite_CalibrateBoardOffset(); break;
                default: throw new Exception("Wrong USBCali Code!");
            }
            return new USB(null, usbw);
        }
        #region Interface
        /// <summary>
        /// Calibration factory: the DEVICE_ID picks the builder and caliCMD picks the writer. The
        /// instances returned carry no reader, so their Read calls return false.
        /// </summary>
        public static USB Create(CaliCMD caliCMD,DEVICE_ID id)
        {
            switch (id)
            {
                case DEVICE_ID.SH366002:
                case DEVICE_ID.SH366002zc:
                case DEVICE_ID.SH366002_V0162:
                // All four SH366002 ids fall through to the Create_SH366003 builder, the same one
                // SH366003 uses below.
                case DEVICE_ID.SH366002_V0163: return Create_SH366003(caliCMD);
                case DEVICE_ID.SH366003: return Create_SH366003(caliCMD);
                case DEVICE_ID.BQ27542: return Create_BQ27542(caliCMD);

                // Unknown devices get an empty instance instead of an exception, unlike an unknown
                // caliCMD inside the builders.
                default: return new USB();
            }
        }
        #endregion
        #endregion

    }
}
