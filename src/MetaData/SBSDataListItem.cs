/*
 * Represents one smart-battery data entry for a list: a display name, a value string, a unit and
 * log and scan flags, backed by an SBSDataStruct that converts between bytes and strings. Values
 * are read either over USB by the entry's command or by slicing a shared spooler buffer at the
 * entry's hub offset. Each read zero-fills or reallocates a local buffer, decodes it through the
 * data struct, passes a bit pattern to the optional SETBITARRAY callback and then calls
 * SetStaticVariables. A write converts the string to bytes, sends it over USB and reads the entry
 * back. Each item takes a sequential list index and the current channel index when it is
 * constructed.
 */
using System;
using System.Collections;
using System.Threading.Tasks;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBSDataListItem : DataListItemBase 
    {
        private readonly String _name;
        private String _value;
        private readonly String _unit;
        private Boolean _log;
        private Boolean _scan;
        readonly SBSDataStruct data;
        int channelIndex;
        /// <summary>
        /// Read only inside the constructors, so changing it later affects only items created
        /// afterwards.
        /// </summary>
        public static int CurrentIndex = 0;
        private SETBITARRAY delegate_SetBitArray;
        public readonly CaliCMD caliCMD;

        public readonly int SBSListIndex;
        /// <summary>
        /// Static counter shared by all items: the first constructed item gets 0 and each later one
        /// gets the next number; the copy constructor keeps the source's index instead.
        /// </summary>
        static int? index_SBSDataListItem=null;

        

        public String Name => _name;
        public String Value
        {
            // Returns an empty string while the data struct holds no value, even if a string was
            // cached.
            get => data.m_Value is null ? String.Empty : _value;
            set
            {
                // Without the Write access flag the assignment is silently ignored; otherwise the
                // write runs on a background task that is not awaited, so the getter can return
                // the old value until the read-back finishes.
                if(data.m_Access.HasFlag(ACCESS.Write))
                    SetInnerDataAsync(value);
            }
        }

        public String Unit => _unit;
        public Boolean IsLogEnabled
        {
            get => _log;
            set
            {
                // Turning logging on also turns scanning on; scanning's setter leaves logging
                // alone when given true, so the two setters do not recurse.
                _log = value; if (_log) IsScanEnabled = _log;
            }
        }
        public Boolean IsScanEnabled
        {
            get => _scan;
            set
            {
                // Turning scanning off also turns logging off, so logging is never left on without
                // scanning.
                _scan = value; if (!_scan) IsLogEnabled = _scan;
            }
        }
        public bool CanRead() => usb.CanRead;
        public bool CanWrite() => usb.CanWrite;


        public SBSDataListItem GetSBSDataListItem()
        {
            return this;
        }
        public ENDIAN GetEndian() => data.Endian;
        public int GetByteCount() => data.GetByteCount();

        public SignedFlag GetSignedFlag() => data.GetSignedFlag();

        public string GetLogString() => data.s_LogName;
        public uint GetCommand() => data.Command;
        public uint GetHubInfo() => data.GetHUBCommand();
        /// <summary>
        /// Exclusive end of this entry inside the hub buffer, e.g. offset 4 with 2 bytes gives 6.
        /// </summary>
        public int GetHubEndIndex() => data.HubOffset+ data.GetByteCount();
        public uint GetHubCommand() => data.GetHUBCommand();
        public ushort GetHubOffset() => (ushort)data.HubOffset;
        public ACCESS GetAccess() => data.n_Access;
        public void SetBuffer(ref byte[] buffer)
        {
            data.SetBuffer(ref buffer)
;        }

        /// <summary>
        /// Returns false without writing when the string can't be converted; after a successful
        /// write the result comes from re-reading the device, so _value shows what the device now
        /// reports.
        /// </summary>
        private bool SetInnerData1(String str)
        {
            bool bResult = false;
            Byte[] buffer = data.GetBufferFromString(str);
            if (buffer != null)
            {
                if (usb.Write(data.m_Command, buffer))
                {
                    bResult = GetListFromUSBCOM();
                }
            }
            return bResult;
        }
        private Task<bool> SetInnerDataAsync1(String str)
        {
            return Task.Run(() =>
                 {
                     return SetInnerData1(str);
                 });
        }
        public override bool SetInnerData(string str)
        {
            return SetInnerData1(str);
        }
        /// <summary>
        /// The task's result is discarded, so callers can't tell whether the write or the read-back
        /// succeeded.
        /// </summary>
        public void SetInnerDataAsync(string str)
        {
            SetInnerDataAsync1(str);
        }

        public USB GetUSB()
        {
            return usb;
        }

        /// <summary>
        /// Starts at 32 bytes and is resized to the entry's byte count on each USB read.
        /// </summary>
        byte[] innerdata_buf = new byte[32];
        public bool GetListFromUSBCOM()
        {
            bool bResult = false;
            // Sizing to exactly GetByteCount and clearing keeps bytes from an earlier, longer read
            // out of the decoded value.
            if (innerdata_buf==null) innerdata_buf = new byte[GetByteCount()];
            else { if (innerdata_buf.Length!=GetByteCount()) Array.Resize(ref innerdata_buf, GetByteCount()); }
            Array.Clear(innerdata_buf,0,innerdata_buf.Length);
            // With no USB object the result defaults to true, so the zeroed buffer is decoded.
            bResult = usb?.Read(channelIndex,data.m_Command, ref innerdata_buf) ?? true;
            if (data.Command == 0x55) System.Console.WriteLine();
            if (bResult)
            {
                if (data.Command == 0x55)
                {
                    // Spreads the first three bytes as [b0, 0, b1, b2]; for 0x12 0x34 0x56 on a
                    // little-endian machine ToInt32 gives 0x56340012, shown as "56340012", and the
                    // callback gets these bits and this string instead of the decoded value.
                    Byte[] ad = new byte[4];
                    Array.Clear(ad, 0 , ad.Length);
                    Array.Copy(innerdata_buf, ad, 3);
                    ad[3] = ad[2];
                    ad[2] = ad[1];
                    ad[1] = 0;
                    int Address = BitConverter.ToInt32(ad,0);
                    string strAddr = Address.ToString("X8");
                    _value = data.GetStringFromBuffer(innerdata_buf);
                    delegate_SetBitArray?.Invoke(new BitArray(ad), strAddr);
                }
                else
                {
                    _value = data.GetStringFromBuffer(innerdata_buf);
                    delegate_SetBitArray?.Invoke(GetInnerDataBitwise(), _value);
                }
                // Runs only after a successful read, so failed reads leave the static variables
                // unchanged.
                data.SetStaticVariables();
            }
                
            return bResult;
        }
        public bool GetListFromSpooler(ref Byte[] SpoolerBuffer)
        {
            bool bResult = false;
            // Allocates a fresh buffer each call; Array.Copy throws if the spooler buffer ends
            // before offset plus byte count.
            innerdata_buf = new byte[data.GetByteCount()];
            Array.Copy(SpoolerBuffer,data.HubOffset, innerdata_buf,0, data.GetByteCount());
            _value = data.GetStringFromBuffer(innerdata_buf);
            delegate_SetBitArray?.Invoke(GetInnerDataBitwise(), _value);
            data.SetStaticVariables();
            // Always reports success once the copy completes.
            bResult = true;
            return bResult;
        }
        public byte[] GetBufferFromString(string str)
        {
            return data.GetBufferFromString(str);
        }
        public string GetStringFromBuffer(byte[] buf)
        {
            return data.GetStringFromBuffer(buf);
        }

        public override BitArray GetInnerDataBitwise()
        {
            return data.GetValueBitwise();
        }

        /// <summary>
        /// Leaves both the USB object and the data struct null.
        /// </summary>
        public SBSDataListItem():this(string.Empty,string.Empty,string.Empty,false,false,null,null)
        {

        }
        public SBSDataListItem(string sName, string sValue, string sUnit, bool bLog, bool bScan, USB usb,SBSDataStruct data):base(usb)
        {
            _name = sName;
            _value = sValue;
            _unit = sUnit;
            _log = bLog;
            _scan = bScan;
            this.data = data;
            delegate_SetBitArray = null;
            caliCMD = CaliCMD.NULL;
            if (index_SBSDataListItem==null) index_SBSDataListItem = 0;
            else index_SBSDataListItem++;
            SBSListIndex = index_SBSDataListItem??0;
            channelIndex = CurrentIndex;
        }
        public SBSDataListItem(string sName, string sValue, string sUnit, bool bLog, bool bScan, USB usb, SETBITARRAY bitArray,CaliCMD caliCMD, SBSDataStruct data)
            : this(sName, sValue, sUnit, bLog, bScan, usb, data)
        {
            delegate_SetBitArray = bitArray;
            this.caliCMD = caliCMD;
            channelIndex = CurrentIndex;
        }
        private SBSDataListItem(SBSDataListItem sbs)
        {
            channelIndex = sbs.channelIndex;
            delegate_SetBitArray = sbs.delegate_SetBitArray; caliCMD = sbs.caliCMD; SBSListIndex = sbs.SBSListIndex; usb = sbs.usb;
            // Makes a new data struct of the same type from the source's, while the USB object and
            // callback are shared by reference.
            _name = sbs._name; _value = sbs._value; _unit = sbs._unit; _log = sbs._log; _scan = sbs._scan; data = SBSDataStruct.Create(sbs.data.SBSType, sbs.data);
            // Deep-copies the buffer so reads on the copy don't change the source's bytes.
            if (sbs.innerdata_buf == null) innerdata_buf = null;
            else
            {
                innerdata_buf = new byte[sbs.innerdata_buf.Length];
                Array.Copy(sbs.innerdata_buf, innerdata_buf, sbs.innerdata_buf.Length);
            }
        }
        public static SBSDataListItem Create(SBSDataListItem sbs) => new SBSDataListItem(sbs);
        /// <summary>
        /// Items built through these factories start with logging and scanning off.
        /// </summary>
        public static SBSDataListItem Create(string sName, string sValue, string sUnit, USB usb, SETBITARRAY bitArray,CaliCMD caliCMD, SBSDataStruct data)
            => new SBSDataListItem(sName, sValue, sUnit, false, false, usb, bitArray,caliCMD ,data);

        public static SBSDataListItem Create(string sName, string sValue, string sUnit, USB usb, SBSDataStruct data)
            => new SBSDataListItem(sName, sValue, sUnit, false, false, usb, data);

        public static SBSDataListItem Create(string sName, string sUnit, USB usb, SBSDataStruct data)
            => new SBSDataListItem(sName, string.Empty, sUnit, false, false, usb, data);
        /// <summary>
        /// Builds its own USB object from USBR_002.ReadSM instead of taking one from the caller.
        /// </summary>
        public static SBSDataListItem Create(string sName, string sUnit, SBSDataStruct data)
            => new SBSDataListItem(sName, string.Empty, sUnit, false, false, USB.Create(USBR_002.ReadSM), data);
    }

}
