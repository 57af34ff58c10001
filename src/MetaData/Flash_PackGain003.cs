/*
 * Converts flash data fields between raw bytes and display strings; each class derives from
 * FlashDataStruct and reports its own byte width and type tag. GetStringFromBuffer decodes a
 * buffer in the requested byte order, stores the result in Value and formats it with the caller's
 * format string. GetBufferFromString parses text, checks or clamps it where the class has limits,
 * stores Value and replaces the caller's buffer with a newly encoded array. The _4050 classes
 * reuse inherited numeric conversions but map each field to a class ID, which is its address
 * rounded down to a multiple of 32. The wider ones split a field that reaches its class end so
 * that the remaining bytes go to the class FlashClass reports as next.
 */
using System;
using System.Linq;

namespace Fennovel.BP.SmartBattery.MetaData
{
  internal class Flash_PackGain003 : FlashDataStruct
  {
    public Flash_PackGain003(FlashDataStruct flash) : base(flash) { }

    public override int GetByteCount() => 2;

    public override Flash_TYPE GetFlashType() => Flash_TYPE.PackGain003;

    public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
    {
      // When CheckBuffer rejects the buffer, an empty string is returned and Value keeps its
      // previous content.
      if (!CheckBuffer(ref buffer))
        return "";
      // The raw field is a signed 16-bit count, and the real value is that count divided by 3800,
      // so raw 3800 reads as 1 and raw -1900 reads as -0.5.
      double value;
      if (endian == ENDIAN.Little)
        value = BitConverter.ToInt16(buffer, 0);
      else
        value = BitConverter.ToInt16(buffer.Reverse().ToArray(), 0);
      value /= 3800;

      // Value receives the scaled double here, not the raw count.
      this.Value = value;

      return value.ToString(sfmt);
    }

    public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
    {
      bool result = true;
      // Text that fails to parse becomes Double.MinValue. Multiplying that by 3800 overflows to
      // negative infinity, so the value always falls below the lower limit below: the minimum is
      // written and false is returned.
      if (!Double.TryParse(sValue, out double value))
        value = Double.MinValue;
      if (value == Double.MinValue)
        if (checkOption.HasFlag(FlashCheckOption.Warn))
          OutofRange(MaxValue.Value / 3800d, MinValue.Value / 3800d);
      double scaled = value * 3800;
      // Clamping to the short range before the cast keeps the conversion defined; for example 10.0
      // scales to 38000, which becomes 32767.
      short writevalue = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, scaled));
      // The limits are compared in raw counts; for example 1.5 scales to 5700 and is accepted only
      // if it lies between the two limits cast to short.
      if (scaled > (short)MaxValue.Value || scaled < (short)MinValue.Value)
      {
        result = false;
        // An out-of-range value is replaced by the limit it crossed, and the method still returns
        // false.
        if (scaled > (short)MaxValue.Value)
          writevalue = (short)MaxValue.Value;
        else
          writevalue = (short)MinValue.Value;
        if (checkOption.HasFlag(FlashCheckOption.Warn))
          OutofRange(MaxValue.Value / 3800d, MinValue.Value / 3800d);
      }

      // Value receives the raw count that is written, not the scaled double.
      this.Value = writevalue;
      if (endian == ENDIAN.Little)
        buffer = BitConverter.GetBytes(writevalue);
      else
        buffer = BitConverter.GetBytes(writevalue).Reverse().ToArray();
      return result;
    }
  }

  internal class Flash_CCGain003 : FlashDataStruct
  {
    public Flash_CCGain003(FlashDataStruct flash) : base(flash) { }

    public override int GetByteCount() => 4;

    public override Flash_TYPE GetFlashType() => Flash_TYPE.CCGain003;

    public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
    {
      if (!CheckBuffer(ref buffer))
        return "";

      // Uion is filled one byte at a time, with b0 set from the lowest buffer index for
      // little-endian data and from the highest index for big-endian data.
      Uion uion = new Uion();

      if (endian == ENDIAN.Little)
      {
        uion.b0 = buffer[0];
        uion.b1 = buffer[1];
        uion.b2 = buffer[2];
        uion.b3 = buffer[3];
      }
      else
      {
        uion.b0 = buffer[3];
        uion.b1 = buffer[2];
        uion.b2 = buffer[1];
        uion.b3 = buffer[0];
      }

      this.Value = uion.i;

      return uion.f.ToString(sfmt);
    }

    public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
    {
      Uion uion = new Uion();
      var hr = double.TryParse(sValue, out var result);
      if (!hr)
        result = Double.MinValue;
      uion.f = (float)result;
      // The parsed number is multiplied by 32768 and truncated to a count. An odd count has 2
      // added before the halving, so the halved result rounds up: 0.5 gives 16384, then 8192,
      // while 0.00006 gives 1, then 3, then 1.
      uint rv = (uint)(uion.f * 32768);
      if ((rv & 0x1) != 0)
        rv += 2;
      rv >>= 1;
      // CheckRange is called before hr, so it runs even when parsing failed. The method returns
      // true only when parsing succeeded and CheckRange passed.
      hr = CheckRange(ref rv, (uint)MaxValue.Value, (uint)MinValue.Value, checkOption) && hr;
      // The count is clamped to the limits whatever CheckRange reported, so the encoded value
      // always lies within them.
      if (rv > (uint)MaxValue.Value)
        rv = (uint)MaxValue.Value;
      else if (rv < (uint)MinValue.Value)
        rv = (uint)MinValue.Value;

      // The stored value is the quantized count divided by 16384, so the bytes hold the nearest
      // step and not the exact typed number; a count of 8192 becomes 0.5.
      uion.f = (float)rv / 16384;

      this.Value = uion.i;

      if (endian == ENDIAN.Big)
        buffer = BitConverter.GetBytes(uion.i).Reverse().ToArray();//big endian
      else
        buffer  = BitConverter.GetBytes(uion.i);//little endian

      return hr;
    }

  }
  internal class Flash_Password003 : FlashDataStruct
  {
    public Flash_Password003(FlashDataStruct flash) : base(flash) { }
    public override int GetByteCount() => 4;

    public override Flash_TYPE GetFlashType() => Flash_TYPE.Password;

    public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
    {
      if (!CheckBuffer(ref buffer))
        return "";
      uint result;
      if (endian == ENDIAN.Little)
        result = BitConverter.ToUInt32(buffer, 0);
      else
        result = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);

      this.Value = result;

      return result.ToString(sfmt);
    }

    public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
    {
      // The text is always parsed as hexadecimal, whatever sfmt says. If parsing fails, TryParse
      // yields 0, so a zero password is still encoded and false is returned.
      var hr = uint.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null, out var result);
      this.Value = result;
      if (endian == ENDIAN.Big)
        buffer = BitConverter.GetBytes(result).Reverse().ToArray();//big endian
      else
        buffer = BitConverter.GetBytes(result);//little endian
      return hr;
    }
  }

  internal class Flash_AFI003 : FlashDataStruct
  {
    public Flash_AFI003(FlashDataStruct flash) : base(flash) { }

    public override int GetByteCount() => 4;

    public override Flash_TYPE GetFlashType() => Flash_TYPE.AFI;

    public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
    {
      if (!CheckBuffer(ref buffer))
        return "";
      uint result;
      if (endian == ENDIAN.Little)
        result = BitConverter.ToUInt32(buffer, 0);
      else
        result = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);

      this.Value = result;
      return result.ToString(sfmt);
    }

    public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
    {
      bool hr;
      uint result;
      // Text is read as hexadecimal only when the format string contains an x in either case,
      // which matches how GetStringFromBuffer would display it with a hex format.
      if (sfmt.ToLower().IndexOf("x")==-1)
        hr = uint.TryParse(sValue, out result);
      else
        hr = uint.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null, out result);
      this.Value = result;
      if (endian == ENDIAN.Big)
        buffer = BitConverter.GetBytes(result).Reverse().ToArray();//big endian
      else
        buffer = BitConverter.GetBytes(result);//little endian

      return hr;
    }
  }

  internal class Flash_AFIEnd003 : FlashDataStruct
  {
    public Flash_AFIEnd003(FlashDataStruct flash) : base(flash) { }

    public override int GetByteCount() => 2;

    public override Flash_TYPE GetFlashType() => Flash_TYPE.AFIEnd;

    public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
    {
      if (!CheckBuffer(ref buffer))
        return "";
      uint result;
      if (endian == ENDIAN.Little)
        result = BitConverter.ToUInt16(buffer, 0);
      else
        result = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);

      this.Value = result;

      // The 16-bit value is padded with trailing zeros to eight characters, so with format X4 a
      // raw 0x1234 displays as 12340000.
      return result.ToString(sfmt).PadRight(8,'0');
    }

    public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
    {
      bool hr;
      uint result;
      if (sfmt.ToLower().IndexOf("x") == -1)
        hr = uint.TryParse(sValue, out result);
      else
        hr = uint.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null, out result);
      // A value wider than 16 bits keeps only its upper half, so the padded text 12340000 read as
      // hex gives 0x12340000 and is stored as 0x1234, which completes the round trip from
      // GetStringFromBuffer.
      if (result > 0xFFFF)
        result >>= 16;
      // Both the stored Value and the encoded bytes are truncated to 16 bits.
      this.Value = (UInt16)result;
      if (endian == ENDIAN.Big)
        buffer = BitConverter.GetBytes((UInt16)result).Reverse().ToArray();//big endian
      else
        buffer = BitConverter.GetBytes((UInt16)result);//little
      return hr;
    }
  }

  internal class Flash_UInt16_4050 : Flash_UInt16
  {
    public Flash_UInt16_4050(FlashDataStruct flash) : base(flash) { }

    public override Flash_TYPE GetFlashType() => Flash_TYPE.UInt16_4050;

    /// <summary>
    /// The address divided by 32 and shifted left by 5 rounds it down to a multiple of 32; address
    /// 74 gives class 64, and GetClassOffset then gives 10.
    /// </summary>
    public override ushort GetClassID(ushort address) => (ushort)(address / 32 << 5);

    public override ushort GetClassOffset() => (ushort)(Address - GetClassID());

    /// <summary>
    /// Selects the field's class and also the next class when the field ends at or past the class
    /// length. For example, 2 bytes at offset 30 in a 32-byte class give 32 &gt;= 32, so both
    /// classes are selected. Results are combined with AND, and if there is no next class only the
    /// first result counts.
    /// </summary>
    public override bool AddClassSelected(Func<ushort, bool> func)
    {
      ushort clsid = GetClassID();
      bool result = func(clsid);
      if (GetClassOffset() + GetByteCount() >= FlashClass.GetClassLength(clsid))
      {
        ushort? next_clsid = FlashClass.GetNextClassID(clsid);
        if (next_clsid != null)
          result &= func(next_clsid.Value);
      }
      return result;
    }
    /// <summary>
    /// Passes the field bytes to func as a class ID, an offset and a byte array, splitting them
    /// when the field does not end before byte 32 of its class.
    /// </summary>
    public override bool AddClassSelected(Func<ushort, ushort, byte[], bool> func)
    {
      unchecked
      {
        ushort clsid = GetClassID();
        ushort offset = GetClassOffset();
        int clslen = FlashClass.GetClassLength(clsid);
        int len = GetByteCount();
        // Here the field is tested against a fixed 32, while the split below uses the length
        // FlashClass reports for the class.
        if (offset + len < 32)
          return func(clsid, offset, this.buffer);
        else
        {
          // The first clslen minus offset bytes go to the current class at the field's offset, and
          // the rest go to the next class at offset 0. With a 32-byte class and 2 bytes at offset
          // 30, one byte goes to each class; with 2 bytes at offset 31, the split is also one and
          // one.
          int forward_len = clslen - offset;
          byte[] clsbuffer = new byte[forward_len];
          Array.Copy(this.buffer, 0, clsbuffer, 0, clsbuffer.Length);
          bool result = func(clsid, offset, clsbuffer);
          // When the field ends exactly at byte 32, next_len is 0 and the next class is given an
          // empty array.
          int next_len = len - forward_len;
          clsbuffer = new byte[next_len];
          Array.Copy(this.buffer, forward_len, clsbuffer, 0, clsbuffer.Length);
          var next_clsid = FlashClass.GetNextClassID(clsid);
          if (next_clsid != null)
            result &= func(next_clsid.Value, 0, clsbuffer);

          return result;
        }
      }
    }

  }

  internal class Flash_Int32_4050 : Flash_Int32
  {
    public Flash_Int32_4050(FlashDataStruct flash) : base(flash) { }

    public override Flash_TYPE GetFlashType() => Flash_TYPE.Int32_4050;

    /// <summary>
    /// Same class mapping as the 16-bit variant: the address is rounded down to a multiple of 32.
    /// </summary>
    public override ushort GetClassID(ushort address) => (ushort)(address / 32 << 5);

    public override ushort GetClassOffset() => (ushort)(Address - GetClassID());

    /// <summary>
    /// A 4-byte field at offset 28 or above reaches the end of a 32-byte class, so the next class
    /// is selected as well.
    /// </summary>
    public override bool AddClassSelected(Func<ushort, bool> func)
    {
      ushort clsid = GetClassID();
      bool result = func(clsid);
      if (GetClassOffset() + GetByteCount() >= FlashClass.GetClassLength(clsid))
      {
        ushort? next_clsid = FlashClass.GetNextClassID(clsid);
        if (next_clsid != null)
          result &= func(next_clsid.Value);
      }
      return result;
    }

    /// <summary>
    /// Splitting works as in the 16-bit variant. For 4 bytes at offset 30 in a 32-byte class, 2
    /// bytes go to this class at offset 30 and 2 bytes go to the next class at offset 0.
    /// </summary>
    public override bool AddClassSelected(Func<ushort, ushort, byte[], bool> func)
    {
      unchecked
      {
        ushort clsid = GetClassID();
        ushort offset = GetClassOffset();
        int clslen = FlashClass.GetClassLength(clsid);
        int len = GetByteCount();
        if (offset + len < 32)
          return func(clsid, offset, this.buffer);
        else
        {
          int forward_len = clslen - offset;
          byte[] clsbuffer = new byte[forward_len];
          Array.Copy(this.buffer, 0, clsbuffer, 0, clsbuffer.Length);
          bool result = func(clsid, offset, clsbuffer);
          int next_len = len - forward_len;
          clsbuffer = new byte[next_len];
          Array.Copy(this.buffer, forward_len, clsbuffer, 0, clsbuffer.Length);
          var next_clsid = FlashClass.GetNextClassID(clsid);
          if (next_clsid != null)
            result &= func(next_clsid.Value, 0, clsbuffer);

          return result;
        }
      }
    }
  }

  internal class Flash_Int8_4050 : Flash_Int8
  {
    public Flash_Int8_4050(FlashDataStruct flash) : base(flash) { }

    /// <summary>
    /// This variant overrides only the type tag and the class mapping; selection comes from
    /// Flash_Int8.
    /// </summary>
    public override Flash_TYPE GetFlashType() => Flash_TYPE.Int8_4050;

    public override ushort GetClassID(ushort address) => (ushort)(address / 32 << 5);

    public override ushort GetClassOffset() => (ushort)(Address - GetClassID());
  }

  internal class Flash_Int16_4050 : Flash_Int16
  {
    public Flash_Int16_4050(FlashDataStruct flash) : base(flash) { }

    public override Flash_TYPE GetFlashType() => Flash_TYPE.Int16_4050;

    /// <summary>
    /// The address is rounded down to a multiple of 32, as in the other _4050 classes.
    /// </summary>
    public override ushort GetClassID(ushort address) => (ushort)(address / 32 << 5);

    public override ushort GetClassOffset() => (ushort)(Address - GetClassID());

    /// <summary>
    /// Selects the next class too when the 2-byte field ends at or past the class length.
    /// </summary>
    public override bool AddClassSelected(Func<ushort, bool> func)
    {
      ushort clsid = GetClassID();
      bool result = func(clsid);
      if (GetClassOffset() + GetByteCount() >= FlashClass.GetClassLength(clsid))
      {
        ushort? next_clsid = FlashClass.GetNextClassID(clsid);
        if (next_clsid != null)
          result &= func(next_clsid.Value);
      }
      return result;
    }
    /// <summary>
    /// Splits the 16-bit field across the class boundary in the same way as Flash_UInt16_4050.
    /// </summary>
    public override bool AddClassSelected(Func<ushort, ushort, byte[], bool> func)
    {
      unchecked
      {
        ushort clsid = GetClassID();
        ushort offset = GetClassOffset();
        int clslen = FlashClass.GetClassLength(clsid);
        int len = GetByteCount();
        if (offset + len < 32)
          return func(clsid, offset, this.buffer);
        else
        {
          int forward_len = clslen - offset;
          byte[] clsbuffer = new byte[forward_len];
          Array.Copy(this.buffer, 0, clsbuffer, 0, clsbuffer.Length);
          bool result = func(clsid, offset, clsbuffer);
          int next_len = len - forward_len;
          clsbuffer = new byte[next_len];
          Array.Copy(this.buffer, forward_len, clsbuffer, 0, clsbuffer.Length);
          var next_clsid = FlashClass.GetNextClassID(clsid);
          if (next_clsid != null)
            result &= func(next_clsid.Value, 0, clsbuffer);

          return result;
        }
      }
    }
  }

  internal class Flash_UInt32_4050 : Flash_UInt32
  {
    public Flash_UInt32_4050(FlashDataStruct flash) : base(flash) { }

    public override Flash_TYPE GetFlashType() => Flash_TYPE.UInt32_4050;
    /// <summary>
    /// The address is rounded down to a multiple of 32; the offset is Address minus that class ID.
    /// </summary>
    public override ushort GetClassID(ushort address) => (ushort)(address / 32 << 5);

    public override ushort GetClassOffset() => (ushort)(Address - GetClassID());

    /// <summary>
    /// A 4-byte field whose offset plus 4 reaches the class length also selects the next class,
    /// with the results combined by AND.
    /// </summary>
    public override bool AddClassSelected(Func<ushort, bool> func)
    {
      ushort clsid = GetClassID();
      bool result = func(clsid);
      if (GetClassOffset() + GetByteCount() >= FlashClass.GetClassLength(clsid))
      {
        ushort? next_clsid = FlashClass.GetNextClassID(clsid);
        if (next_clsid != null)
          result &= func(next_clsid.Value);
      }
      return result;
    }

    /// <summary>
    /// The bytes before the class end go to this class, and the remainder goes to the next class at
    /// offset 0 if FlashClass reports one.
    /// </summary>
    public override bool AddClassSelected(Func<ushort, ushort, byte[], bool> func)
    {
      unchecked
      {
        ushort clsid = GetClassID();
        ushort offset = GetClassOffset();
        int clslen = FlashClass.GetClassLength(clsid);
        int len = GetByteCount();
        if (offset + len < 32)
          return func(clsid, offset, this.buffer);
        else
        {
          int forward_len = clslen - offset;
          byte[] clsbuffer = new byte[forward_len];
          Array.Copy(this.buffer, 0, clsbuffer, 0, clsbuffer.Length);
          bool result = func(clsid, offset, clsbuffer);
          int next_len = len - forward_len;
          clsbuffer = new byte[next_len];
          Array.Copy(this.buffer, forward_len, clsbuffer, 0, clsbuffer.Length);
          var next_clsid = FlashClass.GetNextClassID(clsid);
          if (next_clsid != null)
            result &= func(next_clsid.Value, 0, clsbuffer);

          return result;
        }
      }
    }

  }

  internal class Flash_UInt8_4050 : Flash_UInt8
  {
    public Flash_UInt8_4050(FlashDataStruct flash) : base(flash) { }

    /// <summary>
    /// Only the type tag and the class mapping differ from Flash_UInt8.
    /// </summary>
    public override Flash_TYPE GetFlashType() => Flash_TYPE.UInt8_4050;

    public override ushort GetClassID(ushort address) => (ushort)(address / 32 << 5);

    public override ushort GetClassOffset() => (ushort)(Address - GetClassID());
  }

  internal class Flash_Temperature_4050 : Flash_Temperature
  {
    public Flash_Temperature_4050(FlashDataStruct flash) : base(flash) { }

    /// <summary>
    /// Only the type tag and the class mapping differ from Flash_Temperature; conversion and
    /// selection are inherited.
    /// </summary>
    public override Flash_TYPE GetFlashType() => Flash_TYPE.Temper_4050;

    public override ushort GetClassID(ushort address) => (ushort)(address / 32 << 5);

    public override ushort GetClassOffset() => (ushort)(Address - GetClassID());
  }

}
