/*
 * Defines the base record for one battery-gauge register entry (command code, access mode, format
 * string, log name, byte order and raw byte buffer) plus a factory that turns a command
 * description into the matching derived type. Create builds a plain entry through the private
 * constructor, which stamps it with a running hub offset and the current channel, then
 * copy-constructs the subclass chosen by SBS_TYPE. Init must run once per channel before that
 * channel's entries are created: it resets the offset counter, records the channel and appends one
 * slot to the per-channel string lists and to the device state list. Raw bytes go in through
 * GetStringFromBuffer, which formats them and hands the text to registered callbacks; the static
 * setters have a matching signature and can serve as those callbacks. SetStaticVariables copies a
 * decoded value into the channel's device state record.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Fennovel.BP.SmartBattery.MetaData
{   
    /// <summary>
    /// eBMS Data struct
    /// </summary>
    [Serializable()]
    class SBSDataStruct:BasicTuple
    {
        #region class and properties

        /// <summary>
        /// Holds at run time a list of device-specific state records. The list is created on the
        /// first Init for the device configured then, and each later Init adds one record.
        /// SetStaticVariables indexes it by channelIndex, so a channel's record exists only after
        /// Init has run for it.
        /// </summary>
        static protected dynamic StaticValue = null;
        /// <summary>
        /// Set only on the BQ40z50 path, by reflection from a type name; stays null for the other
        /// devices.
        /// </summary>
        static protected Type StaticType = null;

        /// <summary>
        /// pack-mcu command
        /// &#8544;USB_HID_bP: Sub_Code for SBS protocol<br/>
        /// &#8545;SBS_Type: SBS_Type for eBMS<br/>
        /// &#8546;Command: Controller command for operating : Read,Write or ReadWrite
        /// </summary>
        public readonly uint Command;

        /// <summary>
        /// The format string used to convert value to string
        /// </summary>
        public readonly string Formatter;

        /// <summary>
        /// OffsetBuf record parameter Indicate number of bytes occpuied in GetSendBuf function <br/>
        /// OffsetBuf=0，normal SBS_Type Value<br/>
        /// OffsetBuf=1，normal SBS_Type Block<br/>
        /// OffsetBuf=2，CRCSBS_Type Value<br/>
        /// OffsetBuf=3，CRCSBS_Type Block<br/>
        /// </summary>
        public Int32 Offset_buf;
        
        /// <summary>
        /// Offset to find all the data if it is under a super-command environment
        /// </summary>
        public readonly Int32 HubOffset;

        /// <summary>
        /// Running byte total handed out as HubOffset by the private constructor. Init resets it to
        /// 0, so offsets restart for each channel. Example: after Init, three Create calls give
        /// HubOffset 0, 2 and 4.
        /// </summary>
        protected static Int32 HubOffsetInit = 0;

        public readonly ACCESS n_Access;

        /// <summary>
        /// Decoded value, boxed. SetStaticVariables unboxes it to an exact type (Double, Int16 or
        /// UInt16), so it must hold that type when those methods run.
        /// </summary>
        protected Object nValue;

        /// <summary>
        /// Reset value used by ClrRam; every Create overload in this class passes null for it.
        /// </summary>
        protected readonly Object n_MinValue;

        protected readonly Object n_MaxValue;
        
        public readonly string s_LogName;

        /// <summary>
        /// Raw register bytes. Null after the default constructor, so SetBuffer, or a copy from an
        /// entry with a non-null buffer, must come before GetStringFromBuffer, ClrRam or
        /// GetValueBitwise, which all dereference it.
        /// </summary>
        protected Byte[] buffer;

        /// <summary>
        /// Byte order<br/>
        /// &#8544;Big Endian，MSBs are placed at the lowest memory addresses and LSBs are placed at the highest ones<br/>
        /// &#8545;Little Endian，LSBs are placed at the lowest memory addresses and MSBs are placed at the highest ones
        /// </summary>
        public readonly ENDIAN Endian = ENDIAN.Little;

        /// <summary>
        /// Delegates to the virtual GetSBSType, so it reports the derived type's code; the base
        /// type reports NULL.
        /// </summary>
        public SBS_TYPE SBSType
        {
            get { return GetSBSType(); }
        }

        /// <summary>
        /// Captured from currentChanIndex when the private constructor runs, which is the index
        /// passed to the most recent Init. It picks the slot in StaticValue and is passed to each
        /// callback.
        /// </summary>
        public readonly Int32 channelIndex;

        /// <summary>
        /// Channel set by Init and stamped onto every entry built through Create afterwards.
        /// </summary>
        private static Int32 currentChanIndex;

        /// <summary>
        /// Callbacks run with (channelIndex, formatted text) after each GetStringFromBuffer. The
        /// copy constructor shares this list object rather than copying it.
        /// </summary>
        protected List<Action<Int32, String>> actionSetValue;

        /// <summary>
        /// Latest display text per channel. Each Init appends one slot, so a value's position in
        /// the list is its channel number; Init's index argument is not used to place it.
        /// </summary>
        private static List<String> str_Current;
        private static List<String> str_Voltage;
        private static List<String> str_Temperature1;
        private static List<String> str_Temperature2;
        private static List<String> str_SBSSOC;

        //advance data
        private static List<String> str_Cell1Voltage;
        private static List<String> str_Cell2Voltage;
        private static List<String> str_BatteryVoltage;
        private static List<String> str_PackVoltage;
        private static List<String> str_InternalTemper;
        private static List<String> str_TS1Temper;

        protected const Int32 XDATAClass59 = 704;
        protected const Int32 XDATAClass66 = 753;
        protected const Int32 XDATAClass80 = 608;
        protected const Int32 XDATAClass82 = 384;
        protected const Int32 XDATAClass83 = 1056;
        protected const Int32 XDATAClass84 = 1138;
        protected const Int32 XDATAClass85 = 800;
        protected const Int32 XDATAClass88 = 768;
        protected const Int32 XDATAClass89 = 1024;
        protected const Int32 XDATAClass100 = 928;
        protected const Int32 XDATAClass101 = 960;
        protected const Int32 XDATAClass102 = 1232;
        protected const Int32 XDATAClass103 = 992;
        protected const Int32 XDATAClass108 = 832;

        protected const Int32 Block9Addr = 32;
        protected const Int32 Block20Addr = 384;
        protected const Int32 Block23Addr = 480;
        protected const Int32 Block30Addr = 704;
        protected const Int32 Block37Addr = 928;
        protected const Int32 Block38Addr = 960;
        protected const Int32 Block39Addr = 992;
        protected const Int32 Block46Addr = 1216;
        protected const Int32 Block47Addr = 1248;

        #endregion

        #region constructor and initialization 

        /// <summary>
        /// initialize variables
        /// </summary>
        public SBSDataStruct()
        {
            // Endian keeps its field initializer (Little); HubOffset, channelIndex and Formatter
            // keep their defaults. Create returns this blank shape for SBS_TYPE.NULL.
            Command = 0;
            n_Access = ACCESS.Read;
            nValue = null;
            n_MinValue = null;
            n_MaxValue = null;
            s_LogName = "";
            buffer = null;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="data1"></param>
        public SBSDataStruct(SBSDataStruct data1):this()
        {
            // Copies every setting except Offset_buf. HubOffset and channelIndex come from the
            // source, so a copy does not take a new offset from the running counter.
            this.Command = data1.Command;
            this.Formatter = data1.Formatter;
            this.n_Access = data1.n_Access;
            this.nValue = data1.nValue;
            this.n_MaxValue = data1.n_MaxValue;
            this.n_MinValue = data1.n_MinValue;
            this.s_LogName = data1.s_LogName;
            // The buffer is deep-copied so each copy decodes into its own bytes, while nValue and
            // the min/max objects are copied as references.
            if (data1.buffer == null)
                this.buffer = null;
            else
            {
                this.buffer = new Byte[data1.buffer.Length];
                Array.Copy(data1.buffer, this.buffer, data1.buffer.Length);
            }
            this.HubOffset = data1.HubOffset;
            this.channelIndex = data1.channelIndex;
            // Same list instance: adding a callback through either object affects both.
            this.actionSetValue = data1.actionSetValue;
            this.Endian = data1.Endian;
        }

        /// <summary>
        /// initialize variables
        /// </summary>
        /// <param name="nCommand"></param>
        /// <param name="sFmt"></param>
        /// <param name="nAccess"></param>
        private SBSDataStruct(uint nCommand, string sFmt, ACCESS nAccess, Object nMinValue, Object nMaxValue, List<Action<Int32,String>> action, string sLogName, ENDIAN Endian = ENDIAN.Little)
        {
            Command = nCommand;
            Formatter = sFmt;
            n_Access = nAccess;
            nValue = null;
            n_MinValue = nMinValue;
            n_MaxValue = nMaxValue;
            s_LogName = sLogName;
            // Reserves this entry's place in the hub layout. GetByteCount is called on a plain
            // SBSDataStruct here, so it returns the base default of 2, whatever SBS_TYPE the entry
            // later becomes.
            HubOffset = HubOffsetInit;
            HubOffsetInit += GetByteCount();
            this.channelIndex = currentChanIndex;
            this.actionSetValue = action;
            this.Endian = Endian;
        }

        /// <summary>
        /// Builds a plain entry, which takes the next hub offset, and converts it to the requested
        /// type; the callbacks list ends up shared with the result.
        /// </summary>
        public static SBSDataStruct Create(SBS_TYPE type, uint nCommand, string sFmt, ACCESS nAccess, List<Action<Int32, String>> action, string LogName, ENDIAN Endian = ENDIAN.Little)
        {
            SBSDataStruct CmdTable1 = new SBSDataStruct(nCommand,sFmt,nAccess,null,null,action,LogName, Endian);
            return SBSDataStruct.Create(type, CmdTable1);
        }

        /// <summary>
        /// Same as the overload above, but with no callbacks.
        /// </summary>
        public static SBSDataStruct Create(SBS_TYPE type, uint nCommand, string sFmt, ACCESS nAccess, string LogName, ENDIAN Endian = ENDIAN.Little)
        {
            SBSDataStruct CmdTable1 = new SBSDataStruct(nCommand, sFmt, nAccess, null, null, null, LogName, Endian);
            return SBSDataStruct.Create(type, CmdTable1);
        }

        /// <summary>
        /// Read-only shortcut: access is fixed to ACCESS.Read and no callbacks are attached.
        /// </summary>
        public static SBSDataStruct Create(SBS_TYPE type, uint nCommand, string sFmt, string LogName, ENDIAN Endian = ENDIAN.Little)
        {
            SBSDataStruct CmdTable1 = new SBSDataStruct(nCommand, sFmt, ACCESS.Read, null, null, null, LogName, Endian);
            return SBSDataStruct.Create(type, CmdTable1);
        }

        /// <summary>
        /// Maps a type code to its derived class and copy-constructs that class from data1. NULL
        /// ignores data1 and returns a blank entry. Some codes share a class: SBS40z50_FilterCap
        /// uses SBS40z50BlockRead, and SBS003_Guage_Ram0, Ram1 and RamBlock0x24 use
        /// SBS003_Guage_Ram.
        /// </summary>
        public static SBSDataStruct Create(SBS_TYPE type, SBSDataStruct data1)
        {

            switch (type)
            {
                case SBS_TYPE.NULL: return new SBSDataStruct();

                case SBS_TYPE.SBS_Control: return new SBS_Control002(data1);

                case SBS_TYPE.SBS_Int16: return new SBS_Int16(data1);

                case SBS_TYPE.SBS_UInt16: return new SBS_UInt16(data1);

                case SBS_TYPE.SBS_ControlCMD: return new SBS_ControlCMD(data1);

                case SBS_TYPE.SBS_ControlCMD2: return new SBS_ControlCMD2(data1);

                case SBS_TYPE.SBS_ControlCMD3: return new SBS_ControlCMD3(data1);

                case SBS_TYPE.SBS_Temperature: return new SBS_Temperature(data1);

                case SBS_TYPE.SBS002RamRead: return new SBS002RamRead(data1);

                case SBS_TYPE.SBS002RamRead_RotSeal: return new SBS002RamRead_RotSeal(data1);

                case SBS_TYPE.SBS002_GroupRa: return new SBS002Group_Ra(data1);

                case SBS_TYPE.SBS002_Group9: return new SBS002Group_Jeita1(data1);

                case SBS_TYPE.SBS002_Group12: return new SBS002Group_TrueSBS(data1);

                case SBS_TYPE.SBS002_Group15: return new SBS002Group_DeltaCap_Timer(data1);

                case SBS_TYPE.SBS002_Group20: return new SBS002Group_GaugeConfig(data1);

                case SBS_TYPE.SBS002_Group23: return new SBS002Group_Jeita(data1);

                case SBS_TYPE.SBS002_Group30: return new SBS002Group_BlackBox(data1);

                case SBS_TYPE.SBS002_Group37: return new SBS002Group_QmaxFlag(data1);

                case SBS_TYPE.SBS002_Group38: return new SBS002Group_DODGrid(data1);

                case SBS_TYPE.SBS002_Group43: return new SBS002Group_Tout(data1);

                case SBS_TYPE.SBS002_Group46: return new SBS002Group_CoulombOffset(data1);

                case SBS_TYPE.SBS002_GaugeBlock0xE3: return new SBS002Group_GaugeBlock0xE3(data1);

                case SBS_TYPE.SBS002_GaugeBlock0xE4: return new SBS002Group_GaugeBlock0xE4(data1);

                case SBS_TYPE.SBS002_GaugeBlock0xE5: return new SBS002Group_GaugeBlock0xE5(data1);

                case SBS_TYPE.SBS002_GaugeBlock0xE6: return new SBS002Group_GaugeBlock0xE6(data1);

                case SBS_TYPE.SBS002_GaugeBlock0xE7: return new SBS002Group_GaugeBlock0xE7(data1);

                case SBS_TYPE.Parasite_Int16: return new SBS_Parasite_Int16(data1);

                case SBS_TYPE.Parasite_UInt16: return new SBS_Parasite_UInt16(data1);

                case SBS_TYPE.ParasiteCRC_Int16: return new SBS_ParasiteCRC_Int16(data1);

                case SBS_TYPE.ParasiteCRC_UInt16: return new SBS_ParasiteCRC_UInt16(data1);

                case SBS_TYPE.Parasite_Control: return new SBS_Parasite_Control(data1);

                case SBS_TYPE.SBS542_ClassQmax: return new SBS542Class_Qmax(data1);

                case SBS_TYPE.SBS542_ClassRa: return new SBS542Class_Ra(data1);

                case SBS_TYPE.SBS40z50_Block: return new SBS40z50BlockRead(data1);

                case SBS_TYPE.SBS40z50_CBStatus: return new SBS40z50_CBStatus(data1);

                case SBS_TYPE.SBS40z50_DAStatus1: return new SBS40z50_DAStatus1(data1);

                case SBS_TYPE.SBS40z50_DAStatus2: return new SBS40z50_DAStatus2(data1);

                case SBS_TYPE.SBS40z50_FilterCap: return new SBS40z50BlockRead(data1);

                case SBS_TYPE.SBS40z50_GaugeStatus1: return new SBS40z50_GaugeStatus1(data1);

                case SBS_TYPE.SBS40z50_GaugeStatus2: return new SBS40z50_GaugeStatus2(data1);

                case SBS_TYPE.SBS40z50_GaugeStatus3: return new SBS40z50_GaugeStatus3(data1);

                case SBS_TYPE.SBS40z50_Qmax: return new SBS40z50_Qmax(data1);

                case SBS_TYPE.SBS40z50_Ra: return new SBS40z50_Ra(data1);

                case SBS_TYPE.SBS40z50_SOH: return new SBS40z50_StateOfHealth(data1);

                case SBS_TYPE.SBS40z50_BlockStatus: return new SBS40z50_BlockStatus(data1);

                case SBS_TYPE.SBS40z50_GaugingStatus: return new SBS40z50_GaugingStatus(data1);

                case SBS_TYPE.SBS_Control_Temperature: return new SBS_Control_Temperature(data1);

                case SBS_TYPE.SBS_CellVotage: return new SBS_CellVotage(data1);

                case SBS_TYPE.SBS_ControlCMD_Super: return new SBS_ControlCMD_Super(data1);

                case SBS_TYPE.SBS003RamRead: return new SBS003RamRead(data1);

                case SBS_TYPE.SBS003RamRead_RotSeal: return new SBS003RamRead_RotSeal(data1);

                case SBS_TYPE.SBS003_GroupRa: return new SBS003Group_Ra(data1);

                case SBS_TYPE.SBS003_Group9: return new SBS003Group_Jeita1(data1);

                case SBS_TYPE.SBS003_Group12: return new SBS003Group_TrueSBS(data1);

                case SBS_TYPE.SBS003_Group15: return new SBS003Group_DeltaCap_Timer(data1);

                case SBS_TYPE.SBS003_Group20: return new SBS003Group_GaugeConfig(data1);

                case SBS_TYPE.SBS003_Group23: return new SBS003Group_Jeita(data1);

                case SBS_TYPE.SBS003_Group30: return new SBS003Group_BlackBox(data1);

                case SBS_TYPE.SBS003_Group37: return new SBS003Group_QmaxFlag(data1);

                case SBS_TYPE.SBS003_Group38: return new SBS003Group_DODGrid(data1);

                case SBS_TYPE.SBS003_Group43: return new SBS003Group_Tout(data1);

                case SBS_TYPE.SBS003_Group46: return new SBS003Group_CoulombOffset(data1);

                case SBS_TYPE.SBS003_GaugeBlock0xE3: return new SBS003Group_GaugeBlock0xE3(data1);

                case SBS_TYPE.SBS003_GaugeBlock0xE4: return new SBS003Group_GaugeBlock0xE4(data1);

                case SBS_TYPE.SBS003_GaugeBlock0xE5: return new SBS003Group_GaugeBlock0xE5(data1);

                case SBS_TYPE.SBS003_GaugeBlock0xE6: return new SBS003Group_GaugeBlock0xE6(data1);

                case SBS_TYPE.SBS003_GaugeBlock0xE7: return new SBS003Group_GaugeBlock0xE7(data1);

                case SBS_TYPE.SBS003_Guage001: return new SBS003Group_Guage001Block(data1);

                case SBS_TYPE.SBS003_Guage002: return new SBS003Group_Guage002Block(data1);

                case SBS_TYPE.SBS003_Guage003: return new SBS003Group_Guage003Block(data1);

                case SBS_TYPE.SBS003_Guage004: return new SBS003Group_Guage004Block(data1);

                case SBS_TYPE.SBS003_Guage005: return new SBS003Group_Guage005Block(data1);

                case SBS_TYPE.SBS003_Guage006: return new SBS003Group_Guage006Block(data1);

                case SBS_TYPE.SBS003_Guage_Ram: return new SBS003_Guage_Ram(data1);

                case SBS_TYPE.SBS003_Guage_Ram0: return new SBS003_Guage_Ram(data1);

                case SBS_TYPE.SBS003_Guage_Ram1: return new SBS003_Guage_Ram(data1);

                case SBS_TYPE.SBS003_Guage_RamBlock0x1C: return new SBS003_Guage_RamBlock0x1C(data1);

                case SBS_TYPE.SBS003_Guage_RamBlock0x24: return new SBS003_Guage_Ram(data1);

                // Reached for any code not listed above, so a new SBS_TYPE value needs its own
                // case here or Create throws.
                default: throw new Exception("Wrong SBS-Type Code!");
            }

        }

        #endregion

        #region basic functions

        /// <summary>
        /// Get the SBS-Type
        /// </summary>
        /// <returns></returns>
        public virtual SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.NULL;
        }

        /// <summary>
        /// Casts to 16 bits, so in the default unchecked context only the low 16 bits survive:
        /// 16777222 becomes 6. Code that needs the full value uses GetHUBCommand instead.
        /// </summary>
        protected override UInt16 GetCommand()
        {
            return (UInt16)Command;
        }

        /// <summary>
        /// Get the command for ControllerHUB to use
        /// </summary>
        /// <returns></returns>
        public virtual uint GetHUBCommand()
        {
            return Command;
        }

        /// <summary>
        /// property, get byte count
        /// </summary>
        public int ByteCount
        {
            get { return GetByteCount(); }
        }

        /// <summary>
        /// Base size of 2 bytes; derived types can override this through ByteCount and
        /// GetByteCount.
        /// </summary>
        public virtual int GetByteCount()
        {
            return 2; //default
        }
        
        /// <summary>
        /// obtain access attribute
        /// </summary>
        /// <returns></returns>
        protected override ACCESS GetAccess()
        {
            return n_Access;
        }

        /// <summary>
        /// get the value
        /// </summary>
        /// <returns></returns>
        protected override Object GetValue()
        {
            return nValue;
        }

        /// <summary>
        /// Set the value
        /// </summary>
        /// <param name="value"></param>
        protected override void SetValue(Object value)
        {
            nValue = value;
        }

        /// <summary>
        /// Stores the caller's array itself, so later decoding and clearing act on that same array.
        /// Its length fixes how many bytes GetStringFromBuffer keeps.
        /// </summary>
        public void SetBuffer(ref Byte[] buffer)
        {
            this.buffer = buffer;
        }

        /// <summary>
        /// Reverses the bytes before building the BitArray, whose bit 0 is the lowest bit of its
        /// first byte, so bit 0 here is the lowest bit of the last buffer byte. Example: buffer
        /// {0x01, 0x80} reverses to {0x80, 0x01}, setting bits 7 and 8.
        /// </summary>
        public override BitArray GetValueBitwise()
        {
            return new BitArray(buffer.Reverse().ToArray());
        }

        public override String GetStringFromBuffer(Byte[] buf1)
        {
            // Clearing first means input shorter than the buffer leaves zeros in the tail, and
            // extra input bytes are dropped. Example: a 2-byte buffer fed {0x34} holds {0x34,
            // 0x00}; fed {0x34, 0x12, 0x99} it holds {0x34, 0x12}.
            Array.Clear(buffer, 0, buffer.Length);
            Array.Copy(buf1, buffer, Math.Min(buf1.Length, buffer.Length));
            // Formats from the bytes just copied in, so the buffer must be filled before this
            // call.
            String str = GetStringFromValue();
            if (actionSetValue != null)
            {
                // Each registered callback receives this entry's channel and the text; the static
                // setters below fit because their (Int32, String) signature matches.
                actionSetValue.ForEach(fun => fun(channelIndex, str));
            }
            return str;
        }

        public virtual SignedFlag GetSignedFlag()
        {
            return SignedFlag.Unsigned;
        }

        /// <summary>
        /// A null value stays null; otherwise it returns to n_MinValue, which is null for entries
        /// built by the Create overloads here. The buffer is zeroed in place, so an array passed to
        /// SetBuffer is also cleared for its owner.
        /// </summary>
        public override void ClrRam()
        {
            //clear variable
            if (nValue != null)
            {
                //If it was contained in minvalue , assign minvalue to it. Otherwise clear
                nValue = n_MinValue;
            }
            //clear buffer
            Array.Clear(buffer, 0, buffer.Length);
        }

        #endregion

        #region Functions handling two ENDIAN and three typedefs

        /// <summary>
        /// Little endian uses BitConverter, which reads in the machine's byte order; big endian
        /// treats the first byte as the high one. Example, big endian {0x12, 0x34}: 0x12*256 + 0x34
        /// = 0x1234 = 4660.
        /// </summary>
        private Int16 ToInt16(Byte[] buffer, int index)
        {
            if (Endian == ENDIAN.Little) return BitConverter.ToInt16(buffer, index);
            else return (Int16)(buffer[index] * 256 + buffer[index + 1]);
        }

        /// <summary>
        /// Same byte-order rule as ToInt16, giving an unsigned result: big endian {0xFF, 0x01}
        /// gives 65281.
        /// </summary>
        private UInt16 ToUInt16(Byte[] buffer, int index)
        {
            if (Endian == ENDIAN.Little) return BitConverter.ToUInt16(buffer, index);
            else return (UInt16)(buffer[index] * 256 + buffer[index + 1]);
        }

        /// <summary>
        /// Big endian weights the four bytes by 2^24, 2^16, 2^8 and 1, first byte highest: {0x00,
        /// 0x00, 0x01, 0x02} gives 258.
        /// </summary>
        private Int32 ToInt32(Byte[] buffer, int index)
        {
            if (Endian == ENDIAN.Little) return BitConverter.ToInt32(buffer, index);
            else return (Int32)(buffer[index] * 256 * 256 * 256 + buffer[index + 1] * 256 * 256 + buffer[index + 2] * 256 + buffer[index + 3]);
        }

        private UInt32 ToUInt32(Byte[] buffer, int index)
        {
            if (Endian == ENDIAN.Little) return BitConverter.ToUInt32(buffer, index);
            else return (UInt32)(buffer[index] * 256 * 256 * 256 + buffer[index + 1] * 256 * 256 + buffer[index + 2] * 256 + buffer[index + 3]);
        }
        
        #endregion

        /// <summary>
        /// Call once per channel, in order 0, 1, 2…, before creating that channel's entries. It
        /// restarts the hub offset at 0 and stamps later entries with this index. The slot each
        /// list gains sits at a position set by how many Init calls came before, not by index.
        /// </summary>
        public static void Init(Int32 index)
        {
            HubOffsetInit = 0;
            currentChanIndex = index;
            InitStaticVariable();
            // The lists are created on the first Init and never cleared here, so repeated Init
            // calls keep growing them.
            if (str_Current == null)
                str_Current = new List<string>();
            str_Current.Add("");
            if (str_Voltage == null)
                str_Voltage = new List<string>();
            str_Voltage.Add("");
            if (str_Temperature1 == null)
                str_Temperature1 = new List<string>();
            str_Temperature1.Add("");
            if (str_Temperature2 == null)
                str_Temperature2 = new List<string>();
            str_Temperature2.Add("");
            if (str_SBSSOC == null)
                str_SBSSOC = new List<string>();
            str_SBSSOC.Add("");
            if (str_Cell1Voltage == null)
                str_Cell1Voltage = new List<string>();
            str_Cell1Voltage.Add("");
            if (str_Cell2Voltage == null)
                str_Cell2Voltage = new List<string>();
            str_Cell2Voltage.Add("");
            if (str_BatteryVoltage == null)
                str_BatteryVoltage = new List<string>();
            str_BatteryVoltage.Add("");
            if (str_PackVoltage == null)
                str_PackVoltage = new List<string>();
            str_PackVoltage.Add("");
            if (str_InternalTemper == null)
                str_InternalTemper = new List<string>();
            str_InternalTemper.Add("");
            if (str_TS1Temper == null)
                str_TS1Temper = new List<string>();
            str_TS1Temper.Add("");
        }

        /// <summary>
        /// Replaces the channel's slot. Index must be below the number of Init calls, or the list
        /// indexer throws.
        /// </summary>
        public static void SetCurrent(Int32 index, String str)
        {
            str_Current[index] = str;
        }
        public static void SetVoltage(Int32 index, String str)
        {
            str_Voltage[index] = str;
        }
        public static void SetTemper1(Int32 index, String str)
        {
            str_Temperature1[index] = str;
        }
        public static void SetTemper2(Int32 index, String str)
        {
            str_Temperature2[index] = str;
        }
        public static void SetSBSSOC(Int32 index, String str)
        {
            str_SBSSOC[index] = str;
        }
        public static void SetCell1Voltage(Int32 index, String str)
        {
            str_Cell1Voltage[index] = str;
        }
        public static void SetCell2Voltage(Int32 index, String str)
        {
            str_Cell2Voltage[index] = str;
        }
        public static void SetBatteryVoltage(Int32 index, String str)
        {
            str_BatteryVoltage[index] = str;
        }
        public static void SetPackVoltage(Int32 index, String str)
        {
            str_PackVoltage[index] = str;
        }
        public static void SetInternalTemper(Int32 index, String str)
        {
            str_InternalTemper[index] = str;
        }
        public static void SetTS1Temper(Int32 index, String str)
        {
            str_TS1Temper[index] = str;
        }

        /// <summary>
        /// Returns the empty string before any Init, while the lists are still null; after that, an
        /// index past the last slot throws.
        /// </summary>
        public static String GetVoltage(Int32 index)
        {
            return str_Voltage == null ? "" : str_Voltage[index];
        }
        public static String GetCurrent(Int32 index)
        {
            return str_Current == null ? "" : str_Current[index];
        }
        public static String GetTemper1(Int32 index)
        {
            return str_Temperature1 == null ? "" : str_Temperature1[index];
        }
        public static String GetTemper2(Int32 index)
        {
            return str_Temperature2 == null ? "" : str_Temperature2[index];
        }
        public static String GetSBSSOC(Int32 index)
        {
            return str_SBSSOC == null ? "" : str_SBSSOC[index];
        }
        public static String GetCell1Voltage(Int32 index)
        {
            return str_Cell1Voltage == null ? "" : str_Cell1Voltage[index];
        }
        public static String GetCell2Voltage(Int32 index)
        {
            return str_Cell2Voltage == null ? "" : str_Cell2Voltage[index];
        }
        public static String GetBatteryVoltage(Int32 index)
        {
            return str_BatteryVoltage == null ? "" : str_BatteryVoltage[index];
        }
        public static String GetPackVoltage(Int32 index)
        {
            return str_PackVoltage == null ? "" : str_PackVoltage[index];
        }
        public static String GetInternalTemper(Int32 index)
        {
            return str_InternalTemper == null ? "" : str_InternalTemper[index];
        }
        public static String GetTS1Temper(Int32 index)
        {
            return str_TS1Temper == null ? "" : str_TS1Temper[index];
        }

        /// <summary>
        /// Chooses the state record type from the globally configured device. All four SH366002 IDs
        /// share one record type, BQ27542 adds no record, and an unknown ID throws, which stops
        /// Init before the string lists gain their slot.
        /// </summary>
        private static void InitStaticVariable()
        {
            switch (Configure.DeviceID)
            { 
                case DEVICE_ID.SH366002:
                case DEVICE_ID.SH366002zc:
                case DEVICE_ID.SH366002_V0162:
                case DEVICE_ID.SH366002_V0163:
                    InitStaticVariable_SH366002();
                    break;
                case DEVICE_ID.SH366003:
                    InitStaticVariable_SH366003();
                    break;
                case DEVICE_ID.BQ27542:
                    break;
                case DEVICE_ID.BQ40z50:
                    InitStaticVariable_BQ40z50();
                    break;
                default:
                    throw new ArgumentException("Wrong Configure.DeviceID!");
            }
        }

        public void SetStaticVariables()
        {
            // Dispatches on this channel's own device ID rather than the global one. IDs not
            // listed here, including SH366002zc and BQ27542, do nothing.
            switch (Data.GetDeviceID(channelIndex))
            {
                case DEVICE_ID.SH366002:
                case DEVICE_ID.SH366002_V0162:
                case DEVICE_ID.SH366002_V0163:
                    SetStaticVariables_SH366002();
                    break;
                case DEVICE_ID.SH366003:
                    SetStaticVariables_SH366003();
                    break;
                case DEVICE_ID.BQ40z50:
                    SetStaticVariables_BQ40z50();
                    break;
            }
        }
        
        /// <summary>
        /// The list's element type is fixed by whichever device created it first; later calls only
        /// append a new record for the next channel.
        /// </summary>
        private static void InitStaticVariable_SH366002()
        {
            if (StaticValue == null)
                StaticValue = new List<StaticData_SH366002>();
            StaticValue.Add(new StaticData_SH366002());
        }

        /// <summary>
        /// Copies nValue into the field of this channel's record chosen by the full hub command.
        /// The large codes would collide with small ones after a 16-bit cast (16777222 becomes 6),
        /// so the switch uses GetHUBCommand. Each cast unboxes, so nValue must already hold exactly
        /// that type; null or another type throws. Commands not listed are ignored.
        /// </summary>
        public void SetStaticVariables_SH366002()
        {
            switch (GetHUBCommand())
            {
                case 6:
                    StaticValue[channelIndex].Temperature = (Double)nValue; break;
                case 8:
                    StaticValue[channelIndex].Voltage = (Int16)nValue;  break;
                case 10:
                    StaticValue[channelIndex].Flags = (UInt16)nValue;  break;
                case 16:
                    StaticValue[channelIndex].FilteredRC = (Int16)nValue;  break;
                case 18:
                    StaticValue[channelIndex].FilteredFCC = (Int16)nValue;  break;
                case 20:
                    StaticValue[channelIndex].Current = (Int16)nValue; break;
                case 16777216:
                    StaticValue[channelIndex].ControlStatus = (UInt16)nValue;
                    break;
                case 16777222:
                    StaticValue[channelIndex].WorkStatus = (UInt16)nValue;
                    break;
                case 16777329:
                    StaticValue[channelIndex].LifeTimeEn = (UInt16)nValue;
                    break;
                case 16777360:
                    StaticValue[channelIndex].SELog = (UInt16)nValue;
                    break;
                case 16777413:
                    StaticValue[channelIndex].ShutdownFlag = (UInt16)nValue;
                    break;
                
            }
        }

        /// <summary>
        /// Also resolves the record type from its full name; Type.GetType returns null if that name
        /// is not found in the calling assembly or the core library.
        /// </summary>
        private static void InitStaticVariable_BQ40z50()
        {
            if (StaticValue == null)
                StaticValue = new List<StaticData_BQ40z50>();
            StaticValue.Add(new StaticData_BQ40z50());
            StaticType = Type.GetType("Fennovel.BP.SmartBattery.MetaData.StaticData_BQ40z50");            
        }

        public void SetStaticVariables_BQ40z50()
        {
            uint hubCommand = GetHUBCommand();
        }

        /// <summary>
        /// Appends one SH366003 state record for the channel being initialised, creating the list
        /// on first use.
        /// </summary>
        private static void InitStaticVariable_SH366003()
        {
            /** the variable relating to physical property */
            if (StaticValue == null)
                StaticValue = new List<StaticData_SH366003>();
            StaticValue.Add(new StaticData_SH366003());
        }

        public void SetStaticVariables_SH366003()
        {
            // Same command-to-field mapping as the SH366002 variant, writing into the SH366003
            // record; the same exact-type unboxing rule applies to nValue.
            switch (GetHUBCommand())
            {
                case 6:
                    StaticValue[channelIndex].Temperature = (Double)nValue; break;
                case 8:
                    StaticValue[channelIndex].Voltage = (Int16)nValue; break;
                case 10:
                    StaticValue[channelIndex].Flags = (UInt16)nValue; break;
                case 16:
                    StaticValue[channelIndex].FilteredRC = (Int16)nValue; break;
                case 18:
                    StaticValue[channelIndex].FilteredFCC = (Int16)nValue; break;
                case 20:
                    StaticValue[channelIndex].Current = (Int16)nValue; break;
                case 16777216:
                    StaticValue[channelIndex].ControlStatus = (UInt16)nValue; break;
                case 16777222:
                    StaticValue[channelIndex].WorkStatus = (UInt16)nValue; break;
                case 16777329:
                    StaticValue[channelIndex].LifeTimeEn = (UInt16)nValue; break;
                case 16777360:
                    StaticValue[channelIndex].SELog = (UInt16)nValue; break;
                case 16777413:
                    StaticValue[channelIndex].ShutdownFlag = (UInt16)nValue; break;
            }
        }        
    }
}
