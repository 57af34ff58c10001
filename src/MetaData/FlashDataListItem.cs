/*
 * Represents one flash parameter of a smart-battery gauge. It holds the parameter's display text,
 * its unit and an optional flag-bit layout, and a FlashDataStruct that owns the raw bytes and
 * converts them to and from text. Reads and writes go through a USB object for the item's channel,
 * addressed by the struct's class ID and class offset. While a transfer runs, the channel's SBS
 * scan and channel configuration are switched off, and a finally block restores both and raises
 * UpdateWinformGUI_FlashScan. SetFlashBuffer takes bytes from a bulk scan and uses oldValue and
 * fvStatus to flag values that changed since the last scan or write.
 */
using Fennovel.BP.SmartBattery.Gauge;
using Fennovel.BP.SmartBattery.GUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class FlashDataListItem : DataListItemBase, IGUI_ChemID
    {
        /// <summary>
        /// Last text accepted as the known value. SetFlashBuffer, WriteFlashValueToChip and
        /// SetFlashValue update it, and SetFlashBuffer compares against it.
        /// </summary>
        private String oldValue = null;
        /// <summary>
        /// Starts at NULL, so the first SetFlashBuffer call always reports OK whatever the value.
        /// </summary>
        private FlashValueStatus fvStatus = FlashValueStatus.NULL;
        private readonly String name;
        private readonly List<FlagBitStruct> bitStruct;
        private String value;
        private readonly String unit;
        private FlashUpdateStatus updateStatus = FlashUpdateStatus.Normal;
        private String errMessage;
        
        FlashDataStruct data;
        readonly int channelIndex;
        /// <summary>
        /// Static channel index that each constructor copies into channelIndex. It must be set
        /// before items for a channel are created. The copy constructor takes the source's channel
        /// instead.
        /// </summary>
        public static int CurrentChanIndex=0;
        
        public readonly ClassTypes ClassType;
        

        public static event Action<String> UpdateWinformGUI_FlashScan;
        public string Name => name;

        public string Value
        {
            get {
                // Returns the cached text, not a fresh render of the struct. It is empty only when
                // the struct holds no value.
                if (data.GetValue() is null) return String.Empty;
                return value;
            }

            set {
                try
                {
                    // Assigning writes to the chip synchronously. The getter shows the read-back
                    // text afterwards, not necessarily the assigned string.
                    WriteFlashValueToChip(value);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public string Unit => unit;
        public Flash_TYPE GetFlashType() => data.FlashType;
        public FlashValueStatus GetValueStatus()
        {
            return this.fvStatus;
        }
        public ENDIAN GetEndian() => data.Endian;
        public String GetValue() => value;
        public Object GetObjValue() => data.Value;
        public byte[] GetFlashValue() => data.GetInnerData();
        /// <summary>
        /// A missing address becomes 0xFFFF.
        /// </summary>
        public ushort GetCommand() => data.Address ?? 0xFFFF;
        public uint GetHubCommand() => HUB_Command.Flash | GetCommand();
        public ushort GetClassID() => data.GetClassID();
        public ushort GetClassID(ushort address) => data.GetClassID(address);
        public ushort GetClassOffset() => data.GetClassOffset();
        public int GetByteCount() => data.GetByteCount();
        /// <summary>
        /// -1 means the struct defines no limit. The same holds for GetMinValue.
        /// </summary>
        public long GetMaxValue() => data.MaxValue ?? -1;
        public long GetMinValue() => data.MinValue ?? -1;
        
        public bool GetBufferFromString(String sValue,ref byte[] buffer, FlashCheckOption checkOption= FlashCheckOption.NULL, ENDIAN endian=ENDIAN.Big)
        {
            return data.GetBufferFromString(sValue,data.s_Fmt,ref buffer,checkOption,endian);
        }
        public string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian)
        {   
            return data.GetStringFromBuffer(ref buffer,endian,data.s_Fmt);
        }
        public void SetFlashBuffer(byte[] Buffer, int StartIndex = 0,string fmt="")
        {
            // Copies GetByteCount() bytes starting at StartIndex, so one scan buffer can feed many
            // items.
            data.SetBuffer(Buffer, StartIndex, GetByteCount());
            value = data.GetStringFromBuffer(fmt);
            // Example: after construction the status is NULL, so a first scan of "100" gives OK. A
            // later scan of "100" stays OK, and "101" gives Err. The next scan compares against
            // "101", so Err lasts only one scan unless the value keeps changing.
            if (fvStatus != FlashValueStatus.NULL)
            {
                if (oldValue != value)
                {
                    fvStatus = FlashValueStatus.Err;
                }
                else {
                    fvStatus = FlashValueStatus.OK;
                }
            }
            else
            {
                fvStatus = FlashValueStatus.OK;
            }
            oldValue = value;
        }
        public override BitArray GetInnerDataBitwise()
        {
            return data.GetValueBitwise();
        }
        
        public List<FlagBitStruct> GetBitStruct()
        {
            return bitStruct;
        }
        /// <summary>
        /// The bits are stored in the struct, then rendered as text and written on a background
        /// task. The method returns before the write finishes, so callers must read the outcome
        /// later through GetUpdateStatus.
        /// </summary>
        public void WriteBitToData(ref BitArray bit)
        {
            data.SetValueBitWise(ref bit);
            string str = data.GetStringFromBuffer();
            WriteFlashValueToChipAsync(str);
        }
        public bool AddClassSelected(Func<ushort,bool> func)
        {
            return data.AddClassSelected(func);
        }
        public bool AddClassSelected(Func<ushort,ushort,byte[],bool> func)
        {
            return data.AddClassSelected(func);
        }
        public bool ReadFlashValueFromChip()
        {
            bool bResult = false;
            try
            {
                // Scan and configuration are paused so nothing else talks to the channel during
                // the read. The finally block re-enables them on every path.
                Form_SBS.GetInstance(channelIndex).CanSBSScan = false;
                MainForm.IsChanConfigEnable = false;
                byte[] buf = new byte[GetByteCount()];
                bResult = usb.Read(channelIndex,GetClassID(),(byte)buf.Length, GetClassOffset(), ref buf);
                data.SetBuffer(ref buf);
                value = data.GetStringFromBuffer();
            }
            catch (Exception e)
            {
                // Any exception becomes a false result with OutRange status and its message kept
                // for GetErrMessage.
                bResult = false;
                errMessage = e.Message;
                updateStatus = FlashUpdateStatus.OutRange;
            }
            finally
            {
                Form_SBS.GetInstance(channelIndex).CanSBSScan = true;
                MainForm.IsChanConfigEnable = true;
                // Raised with an empty message even after a failed read.
                UpdateWinformGUI_FlashScan?.Invoke("");
            }
            return bResult;
        }
        //写入Chip数据，当执行时，会断开SPOOLER。
        public void WriteFlashValueToChip(string strin)
        {
            try
            {
                Form_SBS.GetInstance(channelIndex).CanSBSScan = false;
                MainForm.IsChanConfigEnable = false;

                byte[] buf = new byte[GetByteCount()];
                // The round trip turns the input into the struct's own format. Comparing it with
                // the read-back text then reflects the stored bytes, not how the caller typed the
                // value.
                data.GetBufferFromString(strin, data.s_Fmt, ref buf, FlashCheckOption.CheckandWarn);
                strin = data.GetStringFromBuffer(ref buf, data.s_Fmt);
                // Recording the written text here lets the next SetFlashBuffer with the same value
                // report OK instead of Err.
                oldValue = strin;

                usb.Write(channelIndex,GetClassID(),(byte)buf.Length, GetClassOffset(), buf);
                
                // Pauses 20 ms between the write and the verifying read.
                Util.Delay(TimeSpan.FromMilliseconds(20));

                bool bRead = usb.Read(channelIndex, GetClassID(), (byte)buf.Length, GetClassOffset(), ref buf);
                data.SetBuffer(buf,0, buf.Length);
                value = data.GetStringFromBuffer();
                
                // Verification fails if the read-back fails or its text differs from the
                // normalized input.
                if (!bRead || value != strin) updateStatus = FlashUpdateStatus.ValueChangeFail;
                else updateStatus = FlashUpdateStatus.Normal;
                // Cleared only when no exception occurred; the catch block overwrites it with the
                // exception message.
                errMessage = "";
            }
            catch (Exception e)
            {
                errMessage = e.Message;
                updateStatus = FlashUpdateStatus.OutRange;
            }
            finally
            {
                // Subscribers receive an empty string on success or the exception message
                // otherwise.
                UpdateWinformGUI_FlashScan?.Invoke(errMessage);
                MainForm.IsChanConfigEnable = true;
                Form_SBS.GetInstance(channelIndex).CanSBSScan = true;
            }
        }
        //写入Chip数据，当执行时，会断开SPOOLER。
        public Task WriteFlashValueToChipAsync(String value)
        {
            // Runs the synchronous write on the thread pool. The returned task completes when that
            // write finishes.
            Task t = Task.Run(() =>
            {
                WriteFlashValueToChip(value);
            });
            return t;
        }
        /// <summary>
        /// Sets the text and the comparison baseline without touching the chip, so the next scan of
        /// this value reports OK.
        /// </summary>
        public void SetFlashValue(String value)
        {
            this.value = value;
            oldValue = value;
            data.SetValueDummy();
        }
        public void SetFlashInnerValue(String value)
        {
            // Parses the text into the struct with no range check. The cached display text is left
            // unchanged.
            data.GetBufferFromString(value, FlashCheckOption.NULL);
        }
        public FlashUpdateStatus GetUpdateStatus()
        {
            return updateStatus;
        }
        public String GetErrMessage()
        {
            return errMessage;
        }
        /// <summary>
        /// Creates an item with empty name, value and unit, class type 0, and no USB object or data
        /// struct.
        /// </summary>
        public FlashDataListItem():this(string.Empty, string.Empty, string.Empty, 0,null,null)
        {

        }
        /// <summary>
        /// Copies the bit-layout list into a new list whose elements are shared. The USB object is
        /// shared, and the data struct is rebuilt through FlashDataStruct.Create from the source's
        /// type and struct.
        /// </summary>
        public FlashDataListItem(FlashDataListItem flash)
        {
            this.name = flash.name;
            if (flash.bitStruct is null) this.bitStruct = null;
            else this.bitStruct = new List<FlagBitStruct>(flash.bitStruct);
            this.value = flash.value;
            this.oldValue = flash.oldValue;
            this.fvStatus = flash.fvStatus;
            this.unit = flash.unit;
            this.updateStatus = flash.updateStatus;
            this.errMessage = flash.errMessage;
            this.channelIndex = flash.channelIndex;
            this.usb = flash.usb;
            this.ClassType = flash.ClassType;
            this.data = FlashDataStruct.Create(flash.data.FlashType, flash.data);
        }
        private FlashDataListItem(string sName, string sValue, string sUnit,ClassTypes ClassType, USB usb, FlashDataStruct data):base(usb,data)
        {
            this.name = sName;
            this.value = sValue;
            this.unit = sUnit;
            this.usb = usb;
            this.data = data;
            // Binds the item to whichever channel was current when it was constructed.
            channelIndex = CurrentChanIndex;
            this.ClassType = ClassType;
        }
        private FlashDataListItem(string sName, string sValue, string sUnit, bool bLog, bool bScan, USB usb, List<FlagBitStruct> BitStruct,FlashDataStruct data,ClassTypes ClassType) 
            : this(sName, sValue, sUnit, ClassType, usb, data)
        {
            this.bitStruct = BitStruct;
        }
        public static FlashDataListItem Create(FlashDataListItem flash) => new FlashDataListItem(flash);
        /// <summary>
        /// Without a USB argument, a new USB object is built from the flash read and write
        /// handlers.
        /// </summary>
        public static FlashDataListItem Create(string sName, string sUnit, FlashDataStruct data, ClassTypes ClassType = ClassTypes.Normal)
            =>new FlashDataListItem(sName, string.Empty, sUnit, false, false, USB.Create(USBR_003.ReadFlashValue, USBW_003.WriteFlashValue), null, data,ClassType);

        public static FlashDataListItem Create(string sName, string sUnit, USB usb, FlashDataStruct data, ClassTypes ClassType = ClassTypes.Normal)
            => new FlashDataListItem(sName, string.Empty, sUnit, false, false, usb, null, data,ClassType);

        public static FlashDataListItem Create(string sName, string sUnit, USB usb, List<FlagBitStruct> BitStruct, FlashDataStruct data, ClassTypes ClassType = ClassTypes.Normal)
            => new FlashDataListItem(sName, string.Empty, sUnit, false, false, usb, BitStruct, data,ClassType);
    }
}
