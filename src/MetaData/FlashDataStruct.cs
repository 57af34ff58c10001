/*
 * Models typed flash data items that sit at an address. Each item holds a raw byte buffer, a
 * decoded Value, a format string, limits and a byte order, and the subclass picked by the Create
 * factory decides the width and the encoding. Reading goes through GetStringFromBuffer, which
 * checks the buffer length, decodes it in the requested byte order and stores the result in Value.
 * Writing goes through GetBufferFromString, which parses text (as hexadecimal when the format
 * contains X), clamps it with CheckRange and encodes a new buffer. The static VariableOffset is
 * copied into Offset when Create builds an item, and GetBuffer later uses Offset to place the
 * bytes in a larger array.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// Base item: its own GetByteCount is -1 and its string conversions return "" or false, so the
    /// working behaviour lives in the subclasses that Create returns.
    /// </summary>
    internal class FlashDataStruct: BasicTuple
    {
        /// <summary>
        /// Null until a constructor sets it; GetCommand throws while it is null, and GetClassID()
        /// looks up a null address as 0.
        /// </summary>
        public readonly ushort? Address;
        /// <summary>
        /// value of this flash (address)
        /// </summary>
        public object Value;
        /// <summary>
        /// Limits that the subclasses cast to their own type before range checks; ClrRam also
        /// resets a non-null Value to MinValue.
        /// </summary>
        public readonly long? MinValue;
        public readonly long? MaxValue;
        /// <summary>
        /// Default format for the overloads that take none; a format containing X in either case
        /// switches the integer parsers to hexadecimal.
        /// </summary>
        public readonly string s_Fmt;

        /// <summary>
        /// Default byte order for the overloads without an endian argument; Big means the most
        /// significant byte comes first in buffer.
        /// </summary>
        public readonly ENDIAN Endian = ENDIAN.Big;

        /// <summary>
        /// Read through GetAccess and IsParasite; the copy constructor carries it over to the new
        /// item.
        /// </summary>
        private readonly ACCESS Access = ACCESS.Write;
        /// <summary>
        /// Both properties call the virtual methods, so they report the subclass width and type
        /// rather than the base defaults.
        /// </summary>
        public int ByteCount => GetByteCount();
        public Flash_TYPE FlashType => GetFlashType();
        public virtual Flash_TYPE GetFlashType() { return Flash_TYPE.NULL; }
        /// <summary> buffer of value (actual size of flash), an example:
        /// 4 Bytes for int32 or float
        /// 2 Bytes for ushort
        /// each ASCII code of a character for ANSII (1 Byte)
        /// using <see cref="GetBuffer()"/> and <see cref="SetBuffer(ref byte[])"/> to get or set the buffer value.
        /// </summary>
        protected byte[] buffer;
        /// <summary>
        /// Start index in a larger array where GetBuffer(ref byte[]) writes this item's bytes.
        /// </summary>
        public int Offset;
        /// <summary>
        /// Shared by all instances and read only by the private constructor, so SetVariableOffset
        /// has to be called before Create for new items to get that offset; existing items keep the
        /// value they captured.
        /// </summary>
        public static int VariableOffset;
        public bool IsParasite => Access.HasFlag(ACCESS.Parasite);

        /// <summary>
        /// Subclasses return their width, e.g. 4 for Flash_Int32 and 1 for Flash_UInt8.
        /// </summary>
        public virtual int GetByteCount() { return -1; }
        protected override ushort GetCommand()
        {

            // The address serves as the command code, so an item built by the default constructor
            // cannot supply one until it has an address.
            if (!Address.HasValue) throw new Exception("This flashdata is not initialized!");
            return Address.Value;
        }
        protected override ACCESS GetAccess()
        {
            return Access;
        }
        public ushort GetClassID() { return GetClassID(Address ?? 0); }

        /// <summary>
        /// Returns the ID of the first class from FlashClass.EnumAllClasses(ClassTypes.All003)
        /// whose range ClassID to ClassID+ClassLen holds all ByteCount bytes starting at address,
        /// or 0 when none does. Example: a class with ClassID 0x4000 and ClassLen 0x40 matches a
        /// 2-byte item at 0x4010, because 0x4010 &gt;= 0x4000 and 0x4012 &lt;= 0x4040, but not one
        /// at 0x403F, whose end 0x4041 passes the limit.
        /// </summary>
        public virtual ushort GetClassID(ushort address) {
            var classes = FlashClass.EnumAllClasses(ClassTypes.All003);
            foreach(var i in classes) {
                if (address >= (i.ClassID + 0) && (address + ByteCount) <= (i.ClassID + i.ClassLen))
                    return i.ClassID ?? 0;
            }
            return 0;
        }

        public virtual ushort GetClassOffset() {
            // Subtracts the class ID from the address, so 0x4010 in class 0x4000 gives 0x10; when
            // no class matches, the ID is 0 and the offset equals the address. A null Address
            // makes the nullable difference null, and .Value then throws
            // InvalidOperationException.
            return (ushort)(Address - GetClassID(Address ?? 0)).Value;
        }

        /// <summary>
        /// Get the whole buffer.
        /// If the buffer is hold by another other instance, please use <see cref="GetValue"/>
        /// </summary>
        /// <returns>return a byte array of the whole buffer</returns>
        public byte[] GetInnerData() { return buffer; }
        /// <summary>
        /// Get the value of the flashdata
        /// </summary>
        /// <returns></returns>
        public object GetValue() { return Value; }
        /// <summary>
        /// Gives Value a non-null placeholder; ClrRam resets Value only when it is non-null, and
        /// Flash_Float.GetStringFromValue returns "" while it is null.
        /// </summary>
        public void SetValueDummy() { Value = new object(); }
        /// <summary>
        /// Bitwise operation.
        /// Only use this to control bits in this flashdata
        /// This method sets the buffer from the bits and doesn't change the value
        /// </summary>
        /// <param name="bitArray">the BitArray of this buffer</param>
        public void SetValueBitWise(ref BitArray bitArray)
        {
            // Bit i adds 2^i, so bit 0 is the least significant; a 16-bit array with bits 0 and 9
            // set gives 1 + 512 = 513 (0x0201).
            int BitValue = 0;
            for (int i = 0; i < bitArray.Count; i++)
                BitValue += (bitArray[i] ? 1 : 0) * (int)Math.Pow(2, i);

            // An 8-bit array is written into the existing buffer in place, so buffer must already
            // hold a byte; any count other than 8, 16 or 32 leaves the buffer unchanged.
            if (bitArray.Count == 8)
            {
                buffer[0] = (byte)BitValue;
            }
            else if (bitArray.Count == 16)
            {
                // BitConverter's bytes are reversed, so on a little-endian host the high byte
                // comes first and 513 becomes {0x02, 0x01}; the buffer is replaced by a new array,
                // not written into.
                buffer = BitConverter.GetBytes((ushort)BitValue).Reverse().ToArray();
            }
            else if(bitArray.Count==32)
            {
                // Same layout over four bytes, so 513 becomes {0x00, 0x00, 0x02, 0x01} on a
                // little-endian host.
                buffer = BitConverter.GetBytes((int)BitValue).Reverse().ToArray();
            }
        }


        /// <summary>Procressing some action with the class this flash belongs to.
        /// </summary>
        /// <param name="func">the action, called with the class ID</param>
        /// <returns>the result of <paramref name="func"/></returns>
        public virtual bool AddClassSelected(Func<ushort, bool> func) { return func(GetClassID()); }
        /// <summary>Procressing some action with the class this flash belongs to.
        /// </summary>
        /// <param name="func">the action, called with the class ID, the offset in the class and the buffer</param>
        /// <returns>the result of <paramref name="func"/></returns>
        public virtual bool AddClassSelected(Func<ushort, ushort, byte[], bool> func) { return func(GetClassID(), GetClassOffset(), buffer); }


        /// <summary>
        /// Affects only items created after this call; see VariableOffset.
        /// </summary>
        public static void SetVariableOffset(int i)
        {
            VariableOffset = i;
        }
        /// <summary>
        /// Clear the variable
        /// </summary>
        public override void ClrRam()
        {
            // Value receives the boxed MinValue, so after clearing it holds a long whatever the
            // subclass type, or null when MinValue is null.
            if (Value != null)
                Value = MinValue;
            // The buffer is zeroed in place, so an array handed over through SetBuffer(ref byte[])
            // is cleared for its other holders too; buffer must be non-null here.
            Array.Clear(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Starts with an InitBufferLen-byte buffer and no address or limits; the other
        /// constructors build on this one.
        /// </summary>
        public FlashDataStruct() : base()
        {
            Address = null;
            s_Fmt = "";
            Value = null;
            MinValue = null;
            MaxValue = null;
            Offset = 0;
            buffer = new byte[InitBufferLen];
        }
        /// <summary>
        /// Copies every field into the new item, with the buffer deep-copied and Value shared by
        /// reference; subclass constructors may then replace the copied buffer.
        /// </summary>
        public FlashDataStruct(FlashDataStruct flash) : this()
        {
            this.Address = flash.Address;
            if (flash.buffer == null)
            {
                this.buffer = null;
            }
            else
            {
                // A separate array, so in-place edits on the copy (SetValueBitWise, ClrRam) leave
                // the source's bytes alone.
                this.buffer = new byte[flash.buffer.Length];
                Array.Copy(flash.buffer, this.buffer, this.buffer.Length);
            }
            this.s_Fmt = flash.s_Fmt;
            this.MaxValue = flash.MaxValue;
            this.MinValue = flash.MinValue;
            this.Offset = flash.Offset;
            this.Value = flash.Value;
            this.Endian = flash.Endian;
            this.Access = flash.Access;
        }


        /// <summary>
        /// Flash_Int32 and its subclasses replace this initial buffer with a GetByteCount-sized
        /// array, while Flash_UInt32, its subclasses and Flash_Float keep the copied 32 bytes until
        /// CheckBuffer resizes them or a new array is assigned.
        /// </summary>
        protected const int InitBufferLen = 32;
        /// <summary>
        /// Template used by Create: the address is narrowed to ushort and Offset takes
        /// VariableOffset as it stands at construction.
        /// </summary>
        private FlashDataStruct(int Address, string s_Fmt, object Value, long MinValue, long MaxValue, SetOffset setoffset, ENDIAN Endian = ENDIAN.Big, ACCESS Access = ACCESS.Write) : this()
        {
            this.Address = (ushort)Address;
            this.s_Fmt = s_Fmt;
            this.Value = Value;
            this.MinValue = MinValue;
            this.MaxValue = MaxValue;
            this.Endian = Endian;
            this.Access = Access;
            Offset = VariableOffset;
        }
        public delegate int SetOffset(ushort Address);

        /// <summary>
        /// Builds a template with a null Value and copies it into the subclass for type, so the
        /// result's Offset is the VariableOffset current at the time of the call.
        /// </summary>
        public static FlashDataStruct Create(Flash_TYPE type, int Address, string s_Fmt, long MinValue, long MaxValue, ENDIAN DefEndian = ENDIAN.Big, ACCESS Access = ACCESS.Write)
        {
            return Create(type, new FlashDataStruct(Address, s_Fmt, null, MinValue, MaxValue, null, DefEndian, Access));
        }
        /// <summary>
        /// Create a new flash with a given parent-flash information of certain address by the flash-type.
        /// </summary>
        /// <param name="type">determines what flash will be create</param>
        /// <param name="data1">The given flash class</param>
        /// <returns></returns>
        public static FlashDataStruct Create(Flash_TYPE type, FlashDataStruct data1)
        {
            // Some types share a class: CCDandband and CCDandband003 both give Flash_CCDeadband,
            // STRING and STRING003 give Flash_String, AFIEnd and AFIEnd003 give Flash_AFIEnd002,
            // and the Onchip pairs share Flash_OnchipSBS and Flash_OnchipManuInfo.
            switch (type)
            {
                // NULL ignores data1 and returns an empty base item with a null Address.
                case Flash_TYPE.NULL: return new FlashDataStruct();
                case Flash_TYPE.Int16: return new Flash_Int16(data1);
                case Flash_TYPE.Int32: return new Flash_Int32(data1);
                case Flash_TYPE.Int8: return new Flash_Int8(data1);
                case Flash_TYPE.Float: return new Flash_Float(data1);
                case Flash_TYPE.UInt16: return new Flash_UInt16(data1);
                case Flash_TYPE.UInt32: return new Flash_UInt32(data1);
                case Flash_TYPE.UInt8: return new Flash_UInt8(data1);
                case Flash_TYPE.Temper: return new Flash_Temperature(data1);
                case Flash_TYPE.ManufDate: return new Flash_ManufDate(data1);
                case Flash_TYPE.ANSII: return new Flash_ANSII(data1);
                case Flash_TYPE.CCDandband: return new Flash_CCDeadband(data1);
                case Flash_TYPE.CCGain002: return new Flash_CCGain002(data1);
                case Flash_TYPE.PackGain002: return new Flash_PackGain002(data1);
                case Flash_TYPE.Password: return new Flash_Password002(data1);
                case Flash_TYPE.Temper002: return new Flash_Temperature002(data1);
                case Flash_TYPE.UANSII: return new Flash_UANSII(data1);
                case Flash_TYPE.STRING: return new Flash_String(data1);
                case Flash_TYPE.AFI: return new Flash_AFI002(data1);
                case Flash_TYPE.AFIEnd: return new Flash_AFIEnd002(data1);
                case Flash_TYPE.OnchipSBS: return new Flash_OnchipSBS(data1);
                case Flash_TYPE.OnchipManu: return new Flash_OnchipManuInfo(data1);
                case Flash_TYPE.CCDandband003: return new Flash_CCDeadband(data1);
                case Flash_TYPE.CCGain003: return new Flash_CCGain003(data1);
                case Flash_TYPE.PackGain003: return new Flash_PackGain003(data1);
                case Flash_TYPE.Password003: return new Flash_Password003(data1);
                case Flash_TYPE.Temper003: return new Flash_Temperature003(data1);
                case Flash_TYPE.Temper003_2: return new Flash_Temperature003_2(data1);
                case Flash_TYPE.STRING003: return new Flash_String(data1);
                case Flash_TYPE.AFI003: return new Flash_AFI003(data1);
                case Flash_TYPE.AFIEnd003: return new Flash_AFIEnd002(data1);
                case Flash_TYPE.OnchipSBS003: return new Flash_OnchipSBS(data1);
                case Flash_TYPE.OnchipManu003: return new Flash_OnchipManuInfo(data1);
                case Flash_TYPE.Int16_4050: return new Flash_Int16_4050(data1);
                case Flash_TYPE.Int32_4050: return new Flash_Int32_4050(data1);
                case Flash_TYPE.Int8_4050: return new Flash_Int8_4050(data1);
                case Flash_TYPE.UInt16_4050: return new Flash_UInt16_4050(data1);
                case Flash_TYPE.UInt32_4050: return new Flash_UInt32_4050(data1);
                case Flash_TYPE.UInt8_4050: return new Flash_UInt8_4050(data1);
                case Flash_TYPE.Temper_4050: return new Flash_Temperature_4050(data1);
                default: throw new Exception("Wrong Flash-Type code!");
            }
        }




        /// <summary>
        /// Without the Check flag it returns true and leaves input unchanged. Otherwise input above
        /// max is clamped to max and input below min to min, false is returned, and with Warn also
        /// set OutofRange is called, which throws in this class. Example: 300 with max 255 and min
        /// 0 becomes 255 and the result is false.
        /// </summary>
        public virtual bool CheckRange<T>(ref T input, T max, T min, FlashCheckOption checkOption) where T : struct, IComparable<T>
        {
            if (!checkOption.HasFlag(FlashCheckOption.Check)) return true;
            bool result = false;
            if ((input.CompareTo(max) > 0) || (input.CompareTo(min) < 0))
            {
                result = true;
                input = (input.CompareTo(max) > 0) ? max : min;
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange(max, min);
            }
            return !result;
        }
        /// <summary>
        /// Throws an Exception whose message names max before min; the parsers call it on a failed
        /// range check or a failed parse when Warn is set.
        /// </summary>
        public virtual void OutofRange<T>(T max, T min)
        {
            Exception ex = new Exception("The value entered is out of limits. Please enter a value between " + max.ToString() + " and " + min.ToString());
            throw ex;
        }



        /// <summary>
        /// Give a buffer of larger array to this flash and copy the elements from certain offset of this flash's buffer.
        /// </summary>
        /// <param name="buffer"></param>
        public void GetBuffer(ref byte[] buffer)
        {
            // Copies ByteCount bytes from the start of this buffer to index Offset of the given
            // array, which must hold at least Offset + ByteCount bytes; the reference itself is
            // not reassigned.
            Array.Copy(this.buffer, 0, buffer, Offset, ByteCount);
        }
        /// <summary>
        /// Returns the item's own array, so changes made by the caller show up in this item.
        /// </summary>
        public byte[] GetBuffer() { return buffer; }
        /// <summary>
        /// Set a new buffer element-by-element from a given buffer, mainly used for variables.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="index"></param>
        /// <param name="length"></param>
        public void SetBuffer(byte[] buffer,int index,int length)
        {
            // Takes a copy, so later changes to the source array do not reach this item.
            this.buffer = new byte[length];
            Array.Copy(buffer, index, this.buffer, 0, length);
        }
        /// <summary>
        /// Set the buffer by a new byte[]
        /// </summary>
        /// <param name="buffer"></param>
        public void SetBuffer(ref byte[] buffer) { this.buffer = buffer; }
        /// <summary>
        /// Reverses the buffer before building the BitArray, whose bit 0 is the lowest bit of the
        /// first byte, which matches the layout SetValueBitWise writes: {0x02, 0x01} gives bits 0
        /// and 9.
        /// </summary>
        public override BitArray GetValueBitwise() => new BitArray(buffer.Reverse().ToArray());
        /// <summary>
        /// Returns false for null. When the length differs from GetByteCount it resizes the
        /// caller's array, keeping the leading bytes and zero-filling any new ones, and still
        /// returns false, so a decoder returns "" on that call and reads the resized array on the
        /// next. Example: a 32-byte Flash_UInt32 buffer becomes 4 bytes.
        /// </summary>
        protected bool CheckBuffer(ref byte[] buffer)
        {
            if (buffer == null) return false;
            else if (buffer.Length != GetByteCount())
            {
                Array.Resize(ref buffer, GetByteCount());
                return false;
            }
            return true;
        }


        /// <summary>
        /// Subclasses decode the bytes in the given byte order, store the result in Value and
        /// format it with sfmt.
        /// </summary>
        public virtual string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt) { return ""; }
        public string GetStringFromBuffer(ref byte[] buffer, string sfmt) { return GetStringFromBuffer(ref buffer, Endian, sfmt); }
        /// <summary>
        /// A null or blank fmt falls back to s_Fmt; the item's own buffer field is passed by ref,
        /// so CheckBuffer may resize it.
        /// </summary>
        public string GetStringFromBuffer(string fmt="") { if (string.IsNullOrWhiteSpace(fmt)) fmt = s_Fmt; return GetStringFromBuffer(ref buffer, Endian, fmt); }

        /// <summary>
        /// Subclasses parse sValue, range-check it, set Value and assign a newly encoded array to
        /// buffer.
        /// </summary>
        public virtual bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian) { return false; }
        public bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption) { return GetBufferFromString(sValue, sfmt, ref buffer, checkOption, Endian); }
        /// <summary>
        /// Range checking is requested here through FlashCheckOption.Check.
        /// </summary>
        public bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, ENDIAN endian) { return GetBufferFromString(sValue, sfmt, ref buffer, FlashCheckOption.Check, endian); }
        /// <summary>
        /// This overload and the next write into the item's own buffer field, replacing it with the
        /// newly encoded array.
        /// </summary>
        public bool GetBufferFromString(string sValue, FlashCheckOption checkOption, ENDIAN endian) { return GetBufferFromString(sValue, s_Fmt, ref buffer, checkOption, endian); }
        public bool GetBufferFromString(string sValue, FlashCheckOption checkOption) { return GetBufferFromString(sValue, s_Fmt, ref buffer, checkOption, Endian); }
    }


    /// <summary>
    /// The flash of int32 (int)
    /// </summary>
    internal class Flash_Int32 : FlashDataStruct
    {
        public Flash_Int32() : base()
        {
        }
        /// <summary>
        /// Replaces the copied buffer with a zeroed array; GetByteCount is virtual, so subclasses
        /// such as Flash_Int16 already get their own width here.
        /// </summary>
        public Flash_Int32(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetByteCount()];
        }


        public override int GetByteCount() => 4;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.Int32;
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";

            int value;

            // Little uses the bytes as stored, Big reverses them first, so {0x00, 0x00, 0x01,
            // 0x02} read as Big gives 258 on a little-endian host.
            if (endian == ENDIAN.Little)
                value = BitConverter.ToInt32(buffer, 0);
            else
                value = BitConverter.ToInt32(buffer.Reverse().ToArray(), 0);
            // Decoding also updates Value, as an int.
            Value = value;

            return value.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            int input = 0;
            bool flag = false;

            // Any X in the format selects hexadecimal; AllowHexSpecifier takes digits without a 0x
            // prefix and reads them as a two's-complement pattern, so "FFFFFFFF" gives -1.
            if (sfmt.ToUpper().IndexOf("X") != -1)
                flag = int.TryParse(sValue, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite,
                                    null, out input);
            else
                flag = int.TryParse(sValue, out input);



            // MaxValue and MinValue must be set here, because .Value on a null limit throws.
            if (flag)
            {
                flag = CheckRange(ref input, (int)MaxValue.Value, (int)MinValue.Value, checkOption);
            }
            else
            {
                // A failed parse leaves input at 0; with Warn, OutofRange throws here, otherwise
                // the 0 is still stored below and false is returned.
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((int)MaxValue.Value, (int)MinValue.Value);
            }

            // Value and the buffer receive the clamped or zero input even when flag is false.
            Value = input;
            // Big reverses BitConverter's bytes, so 258 becomes {0x00, 0x00, 0x01, 0x02} on a
            // little-endian host.
            if (endian == ENDIAN.Big)
                buffer = BitConverter.GetBytes(input).Reverse().ToArray();
            else
                buffer = BitConverter.GetBytes(input);
            return flag;
        }
    }

    /// <summary>
    /// The flash of ansii (char) is 1-Byte width.
    /// </summary>
    internal class Flash_ANSII : Flash_Int32
    {
        /// <summary>
        /// Only one byte wide although it derives from Flash_Int32.
        /// </summary>
        public override int GetByteCount() => 1;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.ANSII;
        public Flash_ANSII(FlashDataStruct flash) : base(flash)
        {
            buffer = new byte[GetByteCount()];
        }
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";

            // The single byte is taken as a character code 0 to 255; endian and sfmt are ignored,
            // and Value becomes a char.
            char value = (char)buffer[0];
            this.Value = value;
            return value.ToString();
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            char input;
            // char.TryParse succeeds only for a string of exactly one character, e.g. "A", which
            // is stored as 0x41.
            bool flag = char.TryParse(sValue, out input);
            if (flag)
            {
                // The limits are cast to char through ushort, so a null limit throws.
                flag = CheckRange(ref input, (char)(ushort)MaxValue, (char)(ushort)MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((char)(ushort)MaxValue, (char)(ushort)MinValue);
            }
            Value = input;
            // A new one-byte array replaces whatever array was passed in.
            buffer = new byte[1];
            buffer[0] = (byte)input;
            return flag;
        }
    }

    /// <summary>
    /// The flash of int8 (sbyte) is 1-Byte width.
    /// </summary>
    internal class Flash_Int8 : Flash_Int32
    {
        public Flash_Int8(FlashDataStruct flash) : base(flash) {
            buffer = new byte[GetByteCount()];
        }
        public override int GetByteCount() => 1;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.Int8;
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";
            // The byte is read as signed, so 0xFF gives -1.
            sbyte value = (sbyte)buffer[0];
            Value = value;
            return value.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            sbyte input = 0;
            bool flag = false;

            // Hexadecimal input is a bit pattern, so "80" gives -128.
            if (sfmt.ToUpper().IndexOf("X") != -1)
                flag = sbyte.TryParse(sValue, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite,
                                    null, out input);
            else
                flag = sbyte.TryParse(sValue, out input);

            if (flag)
            {
                // The limits are narrowed to sbyte before the comparison.
                flag = CheckRange(ref input, (sbyte)MaxValue, (sbyte)MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((sbyte)MaxValue, (sbyte)MinValue);
            }

            Value = input;
            // The cast keeps the bit pattern, so -1 is stored as 0xFF.
            buffer = new byte[1];
            buffer[0] = (byte)input;
            return flag;
        }
    }
    /// <summary>
    /// The flash of int16 (short)
    /// </summary>
    internal class Flash_Int16 : Flash_Int32
    {
        public Flash_Int16(FlashDataStruct flash) : base(flash) {
            buffer = new byte[GetByteCount()];
        }
        public override int GetByteCount() => 2;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.Int16;
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";
            short value;
            // Big reverses the two bytes first, so {0x01, 0x02} gives 258 on a little-endian host.
            if (endian == ENDIAN.Little)
                value = BitConverter.ToInt16(buffer, 0);
            else
                value = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
            Value = value;
            return value.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            short input = 0;
            bool flag = false;
            // Hexadecimal input is a two's-complement pattern, so "FFFF" gives -1.
            if (sfmt.ToUpper().IndexOf("X") != -1)
                flag = short.TryParse(sValue, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite,
                                    null, out input);
            else
                flag = short.TryParse(sValue, out input);


            if (flag)
            {
                flag = CheckRange(ref input, (short)MaxValue, (short)MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((short)MaxValue, (short)MinValue);
            }

            Value = input;
            // Big puts the high byte first, so -2 becomes {0xFF, 0xFE}.
            if (endian == ENDIAN.Big)
                buffer = BitConverter.GetBytes(input).Reverse().ToArray();
            else
                buffer = BitConverter.GetBytes(input);
            return flag;
        }
    }



    /// <summary>
    /// The flash of uint32 (uint), unsigned
    /// </summary>
    internal class Flash_UInt32 : FlashDataStruct
    {
        public Flash_UInt32() : base() { }
        /// <summary>
        /// Unlike Flash_Int32, keeps the buffer copied from flash at its original length;
        /// CheckBuffer trims it on the first decode.
        /// </summary>
        public Flash_UInt32(FlashDataStruct flash) : base(flash) { }
        public override int GetByteCount() => 4;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.UInt32;
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";

            uint value;
            // Big reverses first, so {0x00, 0x00, 0x01, 0x00} gives 256 on a little-endian host.
            if (endian == ENDIAN.Little)
                value = BitConverter.ToUInt32(buffer, 0);
            else
                value = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            Value = value;
            return value.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            uint input = 0;
            bool flag = false;
            // Hexadecimal input "FFFFFFFF" gives 4294967295.
            if (sfmt.ToUpper().IndexOf("X") != -1)
                flag = uint.TryParse(sValue, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite,
                                    null, out input);
            else
                flag = uint.TryParse(sValue, out input);

            if (flag)
            {
                // The limits are cast to uint before the comparison.
                flag = CheckRange(ref input, (uint)MaxValue, (uint)MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((uint)MaxValue, (uint)MinValue);
            }

            Value = input;
            if (endian == ENDIAN.Big)
                buffer = BitConverter.GetBytes(input).Reverse().ToArray();
            else
                buffer = BitConverter.GetBytes(input);
            return flag;
        }
    }

    /// <summary>
    /// One-byte character item encoded like Flash_ANSII, but derived from Flash_UInt32, so
    /// construction does not reallocate its buffer.
    /// </summary>
    internal class Flash_UANSII : Flash_UInt32
    {
        public Flash_UANSII(FlashDataStruct flash) : base(flash) { }
        public override int GetByteCount() => 1;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.UANSII;
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";

            // Endian and sfmt are ignored; the byte becomes a char in Value.
            char value = (char)buffer[0];
            Value = value;
            return value.ToString();
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            char input;
            // Only a single-character string parses; anything else leaves input at '\0'.
            bool flag = char.TryParse(sValue, out input);
            if (flag)
            {
                flag = CheckRange(ref input, (char)(ushort)MaxValue, (char)(ushort)MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((char)(ushort)MaxValue, (char)(ushort)MinValue);
            }


            Value = input;
            // A new one-byte array replaces the array passed in.
            buffer = new byte[1];
            buffer[0] = (byte)input;
            return flag;
        }
    }

    /// <summary>
    /// One-byte unsigned item; unlike the character items, it applies sfmt when decoding.
    /// </summary>
    internal class Flash_UInt8 : Flash_UInt32
    {
        public Flash_UInt8(FlashDataStruct flash) : base(flash) { }
        public override int GetByteCount() => 1;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.UInt8;
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";
            // The byte is used as is, covering 0 to 255.
            byte value = buffer[0];
            Value = value;
            return value.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            byte input = 0;
            bool flag = false;
            // Hexadecimal input "FF" gives 255.
            if (sfmt.ToUpper().IndexOf("X") != -1)
                flag = byte.TryParse(sValue, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite,
                                    null, out input);
            else
                flag = byte.TryParse(sValue, out input);

            if (flag)
            {
                // The limits are cast to byte before the comparison.
                flag = CheckRange(ref input, (byte)MaxValue, (byte)MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((byte)MaxValue, (byte)MinValue);
            }


            Value = input;
            buffer = new byte[1];
            buffer[0] = input;
            return flag;
        }
    }

    /// <summary>
    /// Two-byte unsigned item whose byte order follows the endian argument.
    /// </summary>
    internal class Flash_UInt16 : Flash_UInt32
    {
        public Flash_UInt16(FlashDataStruct flash) : base(flash) { }
        public override int GetByteCount() => 2;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.UInt16;
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";

            ushort value;
            // Big reverses the two bytes first, so {0x01, 0x00} gives 256 on a little-endian host.
            if (endian == ENDIAN.Little)
                value = BitConverter.ToUInt16(buffer, 0);
            else
                value = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            Value = value;
            return value.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            ushort input = 0;
            bool flag = false;
            if (sfmt.ToUpper().IndexOf("X") != -1)
                flag = ushort.TryParse(sValue, System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.AllowLeadingWhite,
                                    null, out input);
            else
                flag = ushort.TryParse(sValue, out input);

            if (flag)
            {
                // The limits are cast to ushort before the comparison.
                flag = CheckRange(ref input, (ushort)MaxValue, (ushort)MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((ushort)MaxValue, (ushort)MinValue);
            }

            Value = input;
            // Big puts the high byte first, so 513 becomes {0x02, 0x01}.
            if (endian == ENDIAN.Big)
                buffer = BitConverter.GetBytes(input).Reverse().ToArray();
            else
                buffer = BitConverter.GetBytes(input);
            return flag;
        }
    }


    /// <summary>
    /// Four-byte IEEE single-precision item; construction keeps the copied buffer length.
    /// </summary>
    internal class Flash_Float : FlashDataStruct
    {
        public Flash_Float(FlashDataStruct flash) : base(flash) { }
        /// <summary>
        /// Formats from the buffer in the item's own Endian with s_Fmt; Value only has to be
        /// non-null.
        /// </summary>
        public override string GetStringFromValue()
        {
            if (Value == null) return "";
            double num = BitConverter.ToSingle(Endian == ENDIAN.Little ? buffer : buffer.Reverse().ToArray(), 0);
            return num.ToString(s_Fmt);
        }
        public override int GetByteCount() => 4;
        public override Flash_TYPE GetFlashType() => Flash_TYPE.Float;
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer)) return "";

            // The single is widened to double, so Value holds a double after decoding.
            double value;
            // Big reverses first, so {0x3F, 0x80, 0x00, 0x00} gives 1.0 on a little-endian host.
            if (endian == ENDIAN.Little)
                value = BitConverter.ToSingle(buffer, 0);
            else
                value = BitConverter.ToSingle(buffer.Reverse().ToArray(), 0);
            Value = value;
            return value.ToString(sfmt);
        }

        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            float input = 0;
            bool flag = false;
            // There is no hexadecimal path; the parse uses the current culture.
            flag = float.TryParse(sValue, out input);

            if (flag)
            {
                // The limits are cast to float before the comparison.
                flag = CheckRange(ref input, (float)MaxValue, (float)MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                    OutofRange((float)MaxValue, (float)MinValue);
            }

            // Value becomes the raw IEEE bit pattern as a uint, not the float: 1.0 gives
            // 0x3F800000 (1065353216). Both conversions use the host byte order, so the pattern is
            // the same on any host.
            Value = (uint)BitConverter.ToInt32(BitConverter.GetBytes(input), 0);

            // Big writes the pattern high byte first, so 1.0 becomes {0x3F, 0x80, 0x00, 0x00}.
            if (endian == ENDIAN.Big)
                buffer = BitConverter.GetBytes((uint)Value).Reverse().ToArray();
            else
                buffer = BitConverter.GetBytes((uint)Value);
            return flag;
        }
    }
}
