/*
 * Decodes fixed-size byte blocks read from a battery gauge into single-line text rows, with one
 * class per block layout. Each class extends SBSDataStruct. Its constructor allocates a 32-byte
 * buffer and adds the difference between its own byte count and the base count to the shared
 * static HubOffsetInit, so the number and kind of instances built change that shared value.
 * GetHUBCommand merges the Block003 hub code with the inherited Command. GetStringFromValue first
 * calls GetDataFromBuffer to assign the buffer to nValue, then slices the buffer at fixed offsets
 * with BitConverter and pads each field to a column width. GetBufferFromString ignores its input
 * in every class and returns the current buffer.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    //E3
    internal class SBS003Group_GaugeBlock0xE3 : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer that the decoder indexes into. The static HubOffsetInit
        /// grows by 32 minus whatever the base class reports, once per instance, so building the
        /// same block twice counts twice.
        /// </summary>
        public SBS003Group_GaugeBlock0xE3(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }

        /// <summary>
        /// Fixed at 32, matching the buffer allocated in the constructor. The constructor also uses
        /// this value for its HubOffsetInit adjustment.
        /// </summary>
        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            uint uCmd;
            // A bitwise OR, not an addition, so bits set in both Block003 and Command merge
            // instead of carrying.
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE3;

        /// <summary>
        /// Assigns the raw buffer to nValue with no decoding. Every GetStringFromValue in this file
        /// calls this first, so nValue tracks the buffer being printed.
        /// </summary>
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // BitConverter reads in the machine's byte order (little-endian on typical x86 and ARM
            // hosts), so offset 0 yields buffer[0] + buffer[1]*256. X4 prints four hex digits,
            // e.g. bytes 0x34, 0x12 give "1234".
            sb.Append(BitConverter.ToUInt16(buffer, 0).ToString("X4").PadRight(6, ' ') + " ");
            // Bytes 2 and 3 are shown separately as two-digit hex, not combined into one word.
            sb.Append(buffer[2].ToString("X2").PadRight(5, ' ') + " ");
            sb.Append(buffer[3].ToString("X2").PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 4).ToString("X4").PadRight(5, ' ') + " ");
            // From offset 6 the fields switch to decimal. ToInt16 makes values with the top bit
            // set print negative, e.g. 0xFFFE shows as -2.
            sb.Append(BitConverter.ToInt16(buffer, 6).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 8).ToString().PadRight(8, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 10).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 12).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 14).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 16).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 18).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 20).ToString().PadRight(7, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 22).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 24).ToString().PadRight(8, ' ') + " ");
            // Signed tenths scaled to one decimal place: raw 125 becomes 12.5. N1 uses the current
            // culture, so separators vary, and values of 1000.0 or more gain a group separator.
            // Such output can exceed the pad width, because PadRight never truncates.
            double value_X10 = BitConverter.ToInt16(buffer, 26)/10d;
            sb.Append(value_X10.ToString("N1").PadRight(6, ' ') + " ");
            // Same tenths scaling, with 273.1 subtracted: raw 2981 gives 298.1 - 273.1 = 25.0.
            value_X10 = BitConverter.ToInt16(buffer, 28) / 10d -273.1;
            sb.Append(value_X10.ToString("N1").PadRight(6, ' ') + " ");
            value_X10 = BitConverter.ToInt16(buffer, 30) / 10d;
            sb.Append(value_X10.ToString("N1").PadRight(6, ' ') + " ");

            // Every field, including the last, is followed by one space, so the row ends in a
            // trailing space.
            return sb.ToString();
        }

        /// <summary>
        /// Ignores str and returns the current buffer unchanged, so no text is parsed back into
        /// bytes.
        /// </summary>
        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    //E4
    internal class SBS003Group_GaugeBlock0xE4 : SBSDataStruct
    {
        /// <summary>
        /// Same construction pattern as the E3 block: a 32-byte buffer and one HubOffsetInit
        /// adjustment per instance.
        /// </summary>
        public SBS003Group_GaugeBlock0xE4(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE4;

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // Offsets 0 to 8 are five signed 16-bit words printed in decimal.
            sb.Append(BitConverter.ToInt16(buffer, 0).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 2).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 4).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 6).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 8).ToString().PadRight(6, ' ') + " ");
            // Offsets 10 and 12 are printed as hex words, with the second padded one column wider.
            sb.Append(BitConverter.ToUInt16(buffer, 10).ToString("X4").PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 12).ToString("X4").PadRight(7, ' ') + " ");
            // Bytes 14 and 15 are separate hex bytes, not one word.
            sb.Append(buffer[14].ToString("X2").PadRight(5, ' ') + " ");
            sb.Append(buffer[15].ToString("X2").PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 16).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 18).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 20).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 22).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 24).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 26).ToString().PadRight(6, ' ') + " ");
            // Byte 28 prints in decimal but byte 29 in hex; both are single bytes.
            sb.Append(buffer[28].ToString().PadRight(5, ' ') + " ");
            sb.Append(buffer[29].ToString("X2").PadRight(6, ' ') + " ");
            // The final word is unsigned, so 0xFFFF prints as 65535 instead of -1.
            sb.Append(BitConverter.ToUInt16(buffer, 30).ToString().PadRight(6, ' ') + " ");


            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    //E5
    internal class SBS003Group_GaugeBlock0xE5 : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts the shared HubOffsetInit by this class's byte
        /// count minus the base count.
        /// </summary>
        public SBS003Group_GaugeBlock0xE5(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE5;

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // All sixteen words in this block are signed decimal; only the pad widths (5, 6 or 7)
            // differ between columns.
            sb.Append(BitConverter.ToInt16(buffer, 0).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 2).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 4).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 6).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 8).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 10).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 12).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 14).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 16).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 18).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 20).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 22).ToString().PadRight(7, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 24).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 26).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 28).ToString().PadRight(5, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 30).ToString().PadRight(6, ' ') + " ");

            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    //E6
    internal class SBS003Group_GaugeBlock0xE6 : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts the shared HubOffsetInit like the other block
        /// classes.
        /// </summary>
        public SBS003Group_GaugeBlock0xE6(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }

        public override int GetByteCount()
        {
            return 32;
        }

        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE6;

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        /// <summary>
        /// Dumps the block as raw hex words, without splitting it into named fields.
        /// </summary>
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            // The loop stops before 30, so it prints fifteen words from offsets 0 through 28;
            // bytes 30 and 31 are not included. Each word is four hex digits, padded to 5, plus a
            // space.
            for (int i = 0; i < 30; i += 2)
                sb.Append(BitConverter.ToUInt16(buffer, i).ToString("X4").PadRight(5, ' ') + " ");
            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }

    }
    //E7
    internal class SBS003Group_GaugeBlock0xE7 : SBSDataStruct
    {
        /// <summary>
        /// The buffer is 32 bytes, but GetByteCount reports 4. This instance therefore adds 4 minus
        /// the base count to HubOffsetInit, which is less than the 32-byte blocks add.
        /// </summary>
        public SBS003Group_GaugeBlock0xE7(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }

        /// <summary>
        /// The reported size is 4, unlike the 32 of the other blocks in this file. The constructor
        /// uses this value in its HubOffsetInit adjustment.
        /// </summary>
        public override int GetByteCount()
        {
            return 4;
        }

        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE7;

        public override void GetDataFromBuffer()
        {

            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            // Two signed words at offsets 0 and 2, followed by bytes 4 and 5 as unsigned decimals
            // from 0 to 255.
            sb.Append(BitConverter.ToInt16(buffer, 0).ToString().PadRight(6, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 2).ToString().PadRight(6, ' ') + " ");
            sb.Append(buffer[4].ToString().PadRight(7, ' ') + " ");
            sb.Append(buffer[5].ToString().PadRight(7, ' ') + " ");

            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }


    //gauge 001
    internal class SBS003Group_Guage001Block : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts HubOffsetInit by 32 minus the base count.
        /// </summary>
        public SBS003Group_Guage001Block(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        /// <summary>
        /// Returns the E3 block's SBS type. Guage002 through Guage005 and both RAM classes return
        /// the same value, so the type alone does not tell which layout decoded a row.
        /// </summary>
        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE3;
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            sb.Append(buffer[0].ToString("X2").PadRight(8, ' ') + " ");//1B
            sb.Append(buffer[1].ToString("X2").PadRight(9, ' ') + " ");//1C
            // Offsets 2 to 5 form one 32-bit word, printed as eight hex digits. On a little-endian
            // host, bytes 01 02 03 04 print as 04030201.
            sb.Append(BitConverter.ToUInt32(buffer, 2).ToString("X8").PadRight(10, ' ') + " ");
            //22
            sb.Append(BitConverter.ToInt16(buffer, 6).ToString().PadRight(9, ' ') + " ");
            // Together with the word at offset 6, offsets 6 through 16 are six signed decimal
            // words, so values from 0x8000 up print negative.
            sb.Append(BitConverter.ToInt16(buffer, 8).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 10).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 12).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 14).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 16).ToString().PadRight(10, ' ') + " ");
            // Bytes 18 and 19 are separate hex bytes. From offset 20 the words are unsigned for
            // four columns, and the last two return to signed.
            sb.Append(buffer[18].ToString("X2").PadRight(8, ' ') + " ");
            sb.Append(buffer[19].ToString("X2").PadRight(7, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 20).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 22).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 24).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 26).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 28).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 30).ToString().PadRight(10, ' ') + " ");

            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    //gauge 002
    internal class SBS003Group_Guage002Block : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts HubOffsetInit by 32 minus the base count.
        /// </summary>
        public SBS003Group_Guage002Block(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE3;
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            //23
            sb.Append(BitConverter.ToUInt16(buffer, 0).ToString("X4").PadRight(10, ' ') + " ");
            // After the hex word at offset 0, the words at offsets 2 to 6 are unsigned decimal.
            sb.Append(BitConverter.ToUInt16(buffer, 2).ToString().PadRight(8, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 4).ToString().PadRight(8, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 6).ToString().PadRight(9, ' ') + " ");
            // Bytes 8 and 9 are separate unsigned decimals from 0 to 255, which shift no alignment
            // because they pair up to fill one word slot.
            sb.Append(buffer[8].ToString().PadRight(10, ' ') + " ");
            sb.Append(buffer[9].ToString().PadRight(8, ' ') + " ");
            // Offsets 10 to 16 are signed, 18 to 24 unsigned, and 26 to 30 signed again. This
            // choice changes how values at or above 0x8000 print: 0x8000 is -32768 signed but
            // 32768 unsigned.
            sb.Append(BitConverter.ToInt16(buffer, 10).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 12).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 14).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 16).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 18).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 20).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 22).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 24).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 26).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 28).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 30).ToString().PadRight(10, ' ') + " ");

            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    //gauge 003
    internal class SBS003Group_Guage003Block : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts HubOffsetInit by 32 minus the base count.
        /// </summary>
        public SBS003Group_Guage003Block(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE3;
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            //24
            sb.Append(BitConverter.ToInt16(buffer, 0).ToString().PadRight(8, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 2).ToString().PadRight(8, ' ') + " ");
            // Bytes 4 and 5 are hex bytes between the signed words at 0 and 2 and the unsigned
            // word at 6.
            sb.Append(buffer[4].ToString("X2").PadRight(10, ' ') + " ");
            sb.Append(buffer[5].ToString("X2").PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 6).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 8).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 10).ToString().PadRight(10, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 12).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 14).ToString().PadRight(8, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 16).ToString().PadRight(8, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 18).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 20).ToString().PadRight(11, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 22).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 24).ToString().PadRight(9, ' ') + " ");
            // Offsets 26 and 28 are unsigned, and the block ends with bytes 30 and 31 as separate
            // hex bytes.
            sb.Append(BitConverter.ToUInt16(buffer, 26).ToString().PadRight(11, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 28).ToString().PadRight(11, ' ') + " ");
            sb.Append(buffer[30].ToString("X2").PadRight(9, ' ') + " ");
            sb.Append(buffer[31].ToString("X2").PadRight(9, ' ') + " ");

            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    //gauge 004
    internal class SBS003Group_Guage004Block : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts HubOffsetInit by 32 minus the base count.
        /// </summary>
        public SBS003Group_Guage004Block(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE3;
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        /// <summary>
        /// The row's column order differs from the byte order. Three word pairs (offsets 0/2, 4/6
        /// and 28/30) each go through SOCCalculate, and each result is printed right after its
        /// pair.
        /// </summary>
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            //25
            int rm = BitConverter.ToInt16(buffer, 0);
            // Each pair is read once into locals, so the raw values and the SOCCalculate result
            // printed later come from the same read.
            int fm = BitConverter.ToInt16(buffer, 2);
            int sm = SOCCalculate(rm, fm);
            int rp = BitConverter.ToInt16(buffer, 4);
            int fp = BitConverter.ToInt16(buffer, 6);
            int sp = SOCCalculate(rp, fp);
            // Offsets 28 and 30 go through the same percentage routine as the other two pairs, so
            // tt is the capped, rounded-up ratio of tte to ttf.
            int tte = BitConverter.ToInt16(buffer, 28);
            int ttf = BitConverter.ToInt16(buffer, 30);
            int tt = SOCCalculate(tte, ttf);

            sb.Append(rm.ToString().PadRight(9, ' ') + " ");//0
            sb.Append(fm.ToString().PadRight(10, ' ') + " ");//8
            sb.Append(sm.ToString().PadRight(7, ' ') + " ");//16
            sb.Append(rp .ToString().PadRight(9, ' ') + " ");//1
            sb.Append(fp.ToString().PadRight(10, ' ') + " ");//9
            sb.Append(sp .ToString().PadRight(7, ' ') + " ");//17
            // Offsets 8 to 26 are printed in buffer order, between the first two derived columns
            // and the closing pair.
            sb.Append(BitConverter.ToInt16(buffer, 8).ToString().PadRight(8, ' ') + " ");//2
            sb.Append(BitConverter.ToInt16(buffer, 10).ToString().PadRight(9, ' ') + " ");//10
            sb.Append(BitConverter.ToInt16(buffer, 12).ToString().PadRight(8, ' ') + " ");//3
            sb.Append(BitConverter.ToInt16(buffer, 14).ToString().PadRight(9, ' ') + " ");//11
            sb.Append(BitConverter.ToInt16(buffer, 16).ToString().PadRight(8, ' ') + " ");//4
            sb.Append(BitConverter.ToInt16(buffer, 18).ToString().PadRight(9, ' ') + " ");//12
            sb.Append(BitConverter.ToInt16(buffer, 20).ToString().PadRight(8, ' ') + " ");//5
            sb.Append(BitConverter.ToInt16(buffer, 22).ToString().PadRight(9, ' ') + " ");//13
            sb.Append(BitConverter.ToInt16(buffer, 24).ToString().PadRight(9, ' ') + " ");//6
            sb.Append(BitConverter.ToInt16(buffer, 26).ToString().PadRight(9, ' ') + " ");//14
            // The pair from offsets 28 and 30 and its derived value close the row.
            sb.Append(tte.ToString().PadRight(7, ' ') + " ");//29
            sb.Append(ttf.ToString().PadRight(7, ' ') + " ");//7
            sb.Append(tt.ToString().PadRight(7, ' ') + " ");//15

            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }

        /// <summary>
        /// Returns rc as a percentage of fcc, from 0 to 100. It is static internal, so other code
        /// in the assembly can call it without an instance.
        /// </summary>
        static internal int SOCCalculate(int rc,  int fcc)
        {
            // Checking fcc first prevents division by zero. A zero or negative rc also yields 0
            // rather than a negative percentage.
            if (fcc <= 0 || rc <= 0)
                return 0;
            // Integer division truncates, and the remainder test adds one when anything was cut
            // off, giving a ceiling. Example: rc 1234, fcc 5000 gives 123400/5000 = 24 remainder
            // 3400, so 25. Since rc comes from a 16-bit read, rc*100 is at most 3,276,700 and fits
            // in an int.
            int d = rc*100 / fcc;
            if ((rc*100) % fcc != 0)
                d += 1;
            // Clamps results where rc exceeds fcc: rc 5100, fcc 5000 gives 102, which is returned
            // as 100.
            return Math.Min(100, d);//Remcapacity%
        }
    }
    //gauge 005
    internal class SBS003Group_Guage005Block : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts HubOffsetInit by 32 minus the base count.
        /// </summary>
        public SBS003Group_Guage005Block(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE3;
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();

            //5 
            sb.Append(BitConverter.ToUInt16(buffer, 0).ToString("X4").PadRight(9, ' ')+" ");
            // The first two words (offsets 0 and 2) are hex. Byte 4 is printed in hex and byte 5
            // in decimal via the D format.
            sb.Append(BitConverter.ToUInt16(buffer, 2).ToString("X4").PadRight(9, ' ') + " ");
            sb.Append(buffer[4].ToString("X2").PadRight(9, ' ') + " ");
            sb.Append(buffer[5].ToString("D").PadRight(7, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 6).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 8).ToString().PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToUInt16(buffer, 10).ToString().PadRight(9, ' ') + " ");//10
            sb.Append(BitConverter.ToUInt16(buffer, 12).ToString().PadRight(9, ' ') + " ");
            // Bytes 14 and 15 are hex, and the words from offset 16 onward are signed.
            sb.Append(buffer[14].ToString("X2").PadRight(9, ' ') + " ");
            sb.Append(buffer[15].ToString("X2").PadRight(9, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 16).ToString().PadRight(7, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 18).ToString().PadRight(7, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 20).ToString().PadRight(8, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 22).ToString().PadRight(10, ' ') + " ");//20
            // Each of these four pad widths is the length of an 8-character literal, so the width
            // is 8 and changes if the literal is edited.
            sb.Append(BitConverter.ToInt16(buffer, 24).ToString().PadRight("ResM0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 26).ToString().PadRight("ResP0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 28).ToString().PadRight("ResR0   ".Length, ' ') + " ");
            // The last word is read signed but printed with X4, so it shows the raw 16-bit
            // pattern: -1 prints as FFFF.
            sb.Append(BitConverter.ToInt16(buffer, 30).ToString("X4").PadRight("ResF0   ".Length, ' ') + " ");

            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    //gauge 006
    internal class SBS003Group_Guage006Block : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts HubOffsetInit by 32 minus the base count.
        /// </summary>
        public SBS003Group_Guage006Block(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        /// <summary>
        /// Returns its own SBS type, unlike the other gauge block classes in this file.
        /// </summary>
        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_Guage006;
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            //6

            sb.Append(BitConverter.ToInt16(buffer, 0).ToString().PadRight("ResM0   ".Length, ' ') + " ");
            // The first four words, offsets 0 to 6, are formatted the same way as offsets 24 to 30
            // of the Guage005 row, including hex for the fourth word.
            sb.Append(BitConverter.ToInt16(buffer, 2).ToString().PadRight("ResP0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 4).ToString().PadRight("ResR0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 6).ToString("X4").PadRight("ResF0   ".Length, ' ') + " ");
            // Byte 8 is a lone unsigned byte, which shifts the following words to odd offsets 9,
            // 11 and so on up to 19. BitConverter reads at any offset, so each word is bytes n and
            // n+1. Both literals used as widths here are 9 characters long.
            sb.Append(buffer[8].ToString().PadRight("Ra0Cnt   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 9).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 11).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 13).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 15).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 17).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 19).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            // Another single byte, at 21, realigns the rest to even offsets 22 through 30.
            // Together the fields cover all 32 bytes with no overlap: 8 + 1 + 12 + 1 + 10.
            sb.Append(buffer[21].ToString().PadRight("Ra0Cnt   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 22).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 24).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 26).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 28).ToString().PadRight("C0Res0   ".Length, ' ') + " ");
            sb.Append(BitConverter.ToInt16(buffer, 30).ToString().PadRight("C0Res0   ".Length, ' ') + " ");


            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }


    //Ram 002
    internal class SBS003_Guage_Ram : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts HubOffsetInit by 32 minus the base count.
        /// </summary>
        public SBS003_Guage_Ram(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE3;
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        /// <summary>
        /// Prints all sixteen words of the block as hex, high byte first.
        /// </summary>
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            int value = 0;
            // Copies the 32 bytes into a local array first. The 32-byte buffer allocated by the
            // constructor keeps this loop and the one below in range.
            byte[] buf = new byte[32];
            for (int i = 0; i < 32; i++)
            {
                buf[i] = buffer[i];
            }
            for (int i = 0; i < 32; i += 2)
            {
                // Assembles each word high byte first, unlike the BitConverter machine-order reads
                // in the other classes: bytes 0x12, 0x34 give 0x1234, printed as "1234".
                value = buf[i] * 256 + buf[i + 1];
                // There is no padding, because X4 already makes each word, at most 0xFFFF, exactly
                // four characters.
                sb.Append(value.ToString("X4") + " ");
            }
            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
    //Ram 01C
    internal class SBS003_Guage_RamBlock0x1C : SBSDataStruct
    {
        /// <summary>
        /// Allocates the 32-byte buffer and adjusts HubOffsetInit by 32 minus the base count.
        /// </summary>
        public SBS003_Guage_RamBlock0x1C(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[32]; SBSDataStruct.HubOffsetInit += (this.GetByteCount() - base.GetByteCount());
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override uint GetHUBCommand()
        {
            uint uCmd;
            uCmd = (uint)HUB_Command.Block003 | Command;
            return uCmd;
        }

        public override SBS_TYPE GetSBSType() => SBS_TYPE.SBS003_GaugeBlock0xE3;
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        /// <summary>
        /// Shows only bytes 12 to 15 of the block; the rest of the buffer is not printed.
        /// </summary>
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder sb = new StringBuilder();
            int value = 0;
            byte[] buf = new byte[32];
            for (int i = 0; i < 32; i++)
            {
                buf[i] = buffer[i];
            }
            // Bytes 12 and 13 print as plain decimals, each padded to 12 characters, the length of
            // its literal.
            sb.Append(buf[12].ToString("D").PadRight("FullReset   ".Length, ' ') + " ");
            sb.Append(buf[13].ToString("D").PadRight("PartReset   ".Length, ' ') + " ");
            // High byte first, as in the RAM dump above: bytes 0x01, 0x02 give 258.
            value = buf[14] * 256 + buf[15];
            // Padded to 10 characters, the length of its literal. A value up to 65535 fits within
            // that width.
            sb.Append(value.ToString("D").PadRight("WDReset   ".Length, ' ') + " ");
            return sb.ToString();
        }

        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
}
