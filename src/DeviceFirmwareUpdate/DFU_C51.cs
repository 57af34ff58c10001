/*
 * Puts a battery device into in-application programming mode over a USB-to-TWI channel and picks
 * the updater class that will program it. CreateDFU chooses a concrete IAP_V000x updater for a
 * channel and region. EnterDFUMode switches the Main and/or Parasite region into programming mode.
 * Both static methods change the driver's slave address during their exchanges and set it back to
 * the default in finally, even after an exception. StartDeviceFirmwareUpdate runs the overridable
 * StartDeviceFirmwareUpdate_1 and reports failure through DFU_Exception, while SetStatusNofify
 * feeds ProBar1 and Label1.
 */
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.Utility;
using System;
using static Fennovel.BP.SmartBattery.Utility.ProgressBarDelegate<long>;
using System.Threading;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using static Fennovel.BP.SmartBattery.Utility.ErrorCode;
using Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.SH366002;
using Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.SH366003;
using Fennovel.BP.SmartBattery.USBCOM.Driver.BMTWICOM;
using System.IO;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate
{
    /// <summary>
    /// Holds one programming block and its status fields. Clone gives an independent copy, so
    /// changes to the copy's Data array do not reach the source.
    /// </summary>
    public class IAP_DataBase : ICloneable
    {
        public int Address = 0;     // Read and Write Address from Buffer
        public int Length = 0;
        public byte[] Data = new byte[32];  //Buffer 32Bytes
        public int Checksum = 0;            //Checksum For Check Data
        public int RunState = 0;                //IAP Running State
        public int ErrorState = 0;          //IAP Error State
        public int LastOperate = 0;     //IAP Last Command
        public int Version = 0;             //IAP Version Number
        public FlashConEnum FlashCon = FlashConEnum.Code;
        public bool IsContinuous = false;

        public object Clone()
        {
            IAP_DataBase data = new IAP_DataBase();
            data.Address = this.Address;
            data.Length = this.Length;
            data.LastOperate = this.LastOperate;
            data.Checksum = this.Checksum;
            data.RunState = this.RunState;
            data.ErrorState = this.ErrorState;
            data.FlashCon = this.FlashCon;
            data.Version = this.Version;
            data.IsContinuous = this.IsContinuous;

            // A fresh array the size of the source array is allocated before copying, so a resized
            // Data is copied whole instead of sharing the reference.
            data.Data = new byte[this.Data.Length];
            Buffer.BlockCopy(this.Data, 0, data.Data, 0, data.Data.Length);

            return data;
        }
    }


    public abstract class DFU_C51
    {

        public System.Exception DFU_Exception { get; protected set; } = null;

        public IAP_DataBase Firmware_Code = null;
        public IAP_DataBase Firmware_E2ROM = null;
        public DFU_Region Region { get; set; } = DFU_Region.NULL;
        public readonly int channelIndex;
        public readonly byte TWIADR = 0xAA;

        public ProgressBarDelegate<long> ProBar1;
        public Action<string> Label1;

        protected string messageHeader;

        public DFU_C51(int channelIndex, byte twiadr)
        {
            this.channelIndex = channelIndex;
            this.TWIADR = twiadr;
        }

        /// <summary>
        /// Either callback may be null. The label text is messageHeader followed directly by, for
        /// example, "12/40" for index 12 and length 40, with no separator after the header.
        /// </summary>
        protected void SetStatusNofify(long index, long length)
        {
            ProBar1?.Invoke(index, length);
            Label1?.Invoke(this.messageHeader+index.ToString() + "/" + length.ToString());
        }

        /// <summary>
        /// Returns an updater for the channel, or null. The slave address starts at the default and
        /// becomes Configure.Parasite_TWIADR when the Parasite flag is set; that same address goes
        /// to the IAP_V0002 to IAP_V0004 constructors. A version matching no case falls through to
        /// the Main check, which yields an IAP_V0001; without Main the result is null.
        /// </summary>
        public static DFU_C51 CreateDFU(int channelIndex, DFU_Region region)
        {
            try
            {
                byte twiadr = USBDriver.TWIADR_Default;
                USBDriver.GetDriver(channelIndex).SetSlaveAddress(USBDriver.TWIADR_Default);
                int ver = -1;

                if (region.HasFlag(DFU_Region.Parasite))
                {
                    twiadr = Configure.Parasite_TWIADR;
                    USBDriver.GetDriver(channelIndex).SetSlaveAddress(Configure.Parasite_TWIADR);
                }

                // The version comes from DFU_SH366003.VERSION, so the switch resolves to whichever
                // case equals that value.
                ver = DFU_SH366003.VERSION;
                switch (ver)
                {
                    default:
                        break;
                    case -1:
                        return null;
                    case 2:
                        return new IAP_V0002(channelIndex, twiadr);
                    case 3:
                        return new IAP_V0003(channelIndex, twiadr);
                    case DFU_SH366003.VERSION:
                        return new IAP_V0004(channelIndex, twiadr);
                }

                if (region.HasFlag(DFU_Region.Main)) 
                    return new IAP_V0001(channelIndex);

                return null;
            }
            finally
            {
                // This runs on every exit, including the returns inside the switch, so the channel
                // is left on the default address.
                USBDriver.GetDriver(channelIndex).SetSlaveAddress(USBDriver.TWIADR_Default);
            }
        }

        public virtual void ReadCodeToFile(DFU_Region region, string filename)
        {

        }


        /// <summary>
        /// Puts the requested regions into programming mode and returns true, or throws with a
        /// message naming the regions that failed. A region absent from the flags keeps its enable
        /// value true, so it never counts as failed.
        /// </summary>
        public static bool EnterDFUMode(int channelIndex, DFU_Region region)
        {
            try
            {
                USBDriver.GetDriver(channelIndex).SetSlaveAddress(USBDriver.TWIADR_Default);

                bool CodeEnable = true;
                bool ParasiteEnable = true;
                //Monitor Enter IAP
                if (region.HasFlag(DFU_Region.Main))
                {
                    //Write Flag
                    CodeEnable = Communicator.WriteWord(channelIndex, 0, 0xF000);
                    // These short pauses give the device time to act on the flag before the entry
                    // command is sent.
                    Thread.Sleep(5);

                    //Enter IAP Mode
                    byte[] enterIAP = new byte[8] {0xFF, 0xAA, 0x01, 0x0A, 0x09, 0x06, 0x49, 0x53};
                    Thread.Sleep(20);
                    byte[] ReadBuffer = new byte[2];

                    USBW_002 USB_Write = USBW_002.WriteMultiByte;
                    USBR_002 USB_Read = USBR_002.WriteMultiReadMulti;

                    // The entry bytes go out as one multi-byte write, and two reply bytes are read
                    // back in the same transaction. A reply of 0x00 0x00 counts as a refusal.
                    USB Master_USB = USB.Create(USB_Read, USB_Write);
                    CodeEnable = Master_USB.Read(channelIndex, enterIAP, ref ReadBuffer);
                    if (CodeEnable) CodeEnable = (ReadBuffer[0] != 0) || (ReadBuffer[1] != 0);
                }

                if (region.HasFlag(DFU_Region.Parasite))
                {
                    // The Parasite region answers on its own address, so every exchange below uses
                    // Configure.Parasite_TWIADR.
                    USBDriver.GetDriver(channelIndex).SetSlaveAddress(Configure.Parasite_TWIADR);

                    // Writes 1 to register 0xA0 and reads it back after 10 ms. Only a reply of
                    // 0x3602 lets the sequence continue.
                    ParasiteEnable = Communicator.WriteWord(channelIndex, 0xA0, 1);
                    if (!ParasiteEnable) goto ExitLabel;

                    Thread.Sleep(10);

                    ushort data16;
                    ParasiteEnable = Communicator.ReadWord(channelIndex, 0xA0, out data16);
                    if (!ParasiteEnable) goto ExitLabel;

                    ParasiteEnable = (data16 == 0x3602);
                    if (!ParasiteEnable) goto ExitLabel;

                    byte enterCmd = 0xA1;
                    byte[] data = new byte[3];
                    data[0] = 0x58;  //XI
                    data[1] = 0x49;
                    //CRC-8
                    byte crc = 0;
                    crc = CRC8.Cal(crc, Configure.Parasite_TWIADR);
                    crc = CRC8.Cal(crc, enterCmd);
                    crc = CRC8.Cal(crc, data[0]);
                    crc = CRC8.Cal(crc, data[1]);
                    data[2] = crc;


                    ParasiteEnable = Communicator.WriteBuffer(channelIndex, enterCmd, data);
                    if (!ParasiteEnable) goto ExitLabel;

                    // A second 0x3602 reply, this time from register 0x01, confirms that the
                    // region accepted the entry command.
                    ParasiteEnable = Communicator.ReadWord(channelIndex, 0x01, out data16);
                    if (!ParasiteEnable) goto ExitLabel;

                    ParasiteEnable = (data16 == 0x3602);
                    if (!ParasiteEnable) goto ExitLabel;
                }
                // This is reached by the goto on any Parasite failure and by falling through after
                // the region checks.
                ExitLabel:
                {
                    string msg = @"Cannot Enter IAP Mode: ";
                    // Bit 0 marks a Main failure and bit 1 a Parasite failure. For example, a
                    // Parasite-only failure gives 2 and failures in both give 3.
                    int failCode = (CodeEnable == false ? 1 : 0);
                    failCode += (ParasiteEnable == false ? 2 : 0);
                    switch (failCode)
                    {
                        case 1:
                            msg += @"Main Region";
                            break;
                        case 2:
                            msg += @"Parasite Region";
                            break;
                        case 3:
                            msg += @"Main & Parasite Region";
                            break;
                    }
                    if (failCode != 0)
                    {
                        throw new Exception(msg);
                    }
                }
                // Any failure has already thrown above, so this line is only reached with both
                // flags true.
                return CodeEnable && ParasiteEnable;
            }
            finally
            {
                USBDriver.GetDriver(channelIndex).SetSlaveAddress( USBDriver.TWIADR_Default);
            }
        }

        /// <summary>
        /// Clears DFU_Exception, runs the subclass work, and returns true only if that work neither
        /// threw nor stored an exception. A thrown exception is kept in DFU_Exception instead of
        /// reaching the caller.
        /// </summary>
        public bool StartDeviceFirmwareUpdate()
        {
            bool ret = false;
            try
            {
                DFU_Exception = null;
                this.StartDeviceFirmwareUpdate_1();
                if (this.DFU_Exception == null)
                {
                    ret = true;
                }
            }
            catch(Exception e)
            {
                DFU_Exception = e;
            }
            return ret;
        }

        protected virtual void StartDeviceFirmwareUpdate_1()
        {
        }

        public virtual bool DeviceReset() => false;

        public uint StartAddress => GetStartAddress();
        public uint EndAddress => GetEndAddress();

        public virtual DEVICE_ID GetDeviceType()
        {
            return DEVICE_ID.NULL;
        }

        public virtual int GetDFUVersion() => -1;

        /// <summary>
        /// The default range spans all of uint, from 0 to uint.MaxValue.
        /// </summary>
        protected virtual uint GetStartAddress()
        {
            return 0;
        }

        protected virtual uint GetEndAddress()
        {
            return uint.MaxValue;
        }

        public virtual bool IsPrarsiteEnable() => false;
    }
}
