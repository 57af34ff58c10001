using System;
using System.Linq;
using System.Text.RegularExpressions;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS_UInt16 : SBSDataStruct
    {
        public SBS_UInt16(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }
        public override void GetDataFromBuffer()
        {
            nValue = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_UInt16;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            return ((UInt16)nValue).ToString(Formatter);
        }
        public override byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1) ns = System.Globalization.NumberStyles.HexNumber;
            UInt16 value = 0;
            if (!UInt16.TryParse(str, ns, null, out value)) return null;
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }


    class SBS_ControlCMD : SBS_UInt16
    {
        public SBS_ControlCMD(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }
        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Control | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_ControlCMD;
        }
        public override void GetDataFromBuffer()
        {
            nValue = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            return ((UInt16)nValue).ToString(Formatter);
        }
        public override byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1) ns = System.Globalization.NumberStyles.HexNumber;
            UInt16 value = 0;
            if (!UInt16.TryParse(str, ns, null, out value)) return null;
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }

    class SBS_Int16 : SBSDataStruct
    {
        public SBS_Int16(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }
        public SBS_Int16(int length_buf, int offset, SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[length_buf];
            Offset_buf = offset;
        }
        public override int GetByteCount()
        {
            return buffer.Length;
        }
        public override SignedFlag GetSignedFlag()
        {
            return SignedFlag.Signed;
        }
        public override void GetDataFromBuffer()
        {
            byte[] tmpBuf = new byte[2];
            Array.Copy(buffer, Offset_buf, tmpBuf, 0, 2);
            if (Endian == ENDIAN.Little)
            {
                nValue = BitConverter.ToInt16(tmpBuf.Reverse().ToArray(), 0);
            }
            else
            {
                nValue = BitConverter.ToInt16(tmpBuf, 0);
            }
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            return ((Int16)nValue).ToString(Formatter);
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_Int16;
        }
        public override byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1) ns = System.Globalization.NumberStyles.HexNumber;
            Int16 value = 0;
            if (!Int16.TryParse(str, ns, null, out value)) return null;
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }
    class SBS_Temperature : SBSDataStruct
    {
        public SBS_Temperature(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }
        public SBS_Temperature(int length_buf, int offset, SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[length_buf];
            Offset_buf = offset;
        }
        public override int GetByteCount()
        {
            return buffer.Length;
        }
        public override void GetDataFromBuffer()
        {
            byte[] tmpBuf = new byte[2];
            Array.Copy(buffer, Offset_buf, tmpBuf, 0, 2);
            UInt16 tmp_value;
            if (Endian == ENDIAN.Little)
            {
                tmp_value = BitConverter.ToUInt16(tmpBuf.Reverse().ToArray(), 0);
            }
            else
            {
                tmp_value = BitConverter.ToUInt16(tmpBuf, 0);
            }
            nValue = (double)(tmp_value - 2731d) / 10;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            return ((double)nValue).ToString("0.0");
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_Temperature;
        }
        public override byte[] GetBufferFromString(string str)
        {
            double tmp_value1 = 0;
            if (!double.TryParse(str, out tmp_value1)) return null;
            Int16 value = (Int16)(2731 + tmp_value1 * 10);
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }
    }
    class SBS_Parasite_Int16 : SBSDataStruct
    {
        public SBS_Parasite_Int16(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }

        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Parasite | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.Parasite_Int16;
        }
        public override SignedFlag GetSignedFlag()
        {
            return SignedFlag.Signed;
        }
        public override void GetDataFromBuffer()
        {
            nValue = BitConverter.ToInt16(buffer, 0);
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            return ((Int16)nValue).ToString(Formatter);
        }
        public override byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1) ns = System.Globalization.NumberStyles.HexNumber;
            Int16 value = 0;
            if (!Int16.TryParse(str, ns, null, out value)) return null;
            return BitConverter.GetBytes(value);
        }
    }

    class SBS_Parasite_UInt16 : SBSDataStruct
    {
        public SBS_Parasite_UInt16(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }
        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Parasite | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.Parasite_UInt16;
        }
        public override void GetDataFromBuffer()
        {
            nValue = BitConverter.ToUInt16(buffer, 0);
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            return ((UInt16)nValue).ToString(Formatter);
        }
        public override byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1) ns = System.Globalization.NumberStyles.HexNumber;
            UInt16 value = 0;
            if (!UInt16.TryParse(str, ns, null, out value)) return null;
            return BitConverter.GetBytes(value);
        }
    }

    class SBS_Parasite_Control : SBS_UInt16
    {
        public SBS_Parasite_Control(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.Parasite_Control;
        }

        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.ParasiteControl | Command;
        }
    }

    class SBS_ParasiteCRC_Int16 : SBS_Int16
    {
        public SBS_ParasiteCRC_Int16(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.ParasiteCRC_Int16;
        }

        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.ParasiteCRC | Command;
        }
    }

    class SBS_ParasiteCRC_UInt16 : SBS_UInt16
    {
        public SBS_ParasiteCRC_UInt16(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[2];
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.ParasiteCRC_UInt16;
        }
        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.ParasiteCRC | Command;
        }
    }

    class SBS_Control002 : SBSDataStruct
    {
        public SBS_Control002(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[4];
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_Control;
        }
        public override void GetDataFromBuffer()
        {
            if (buffer.Length == 4)
                nValue = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            else
                nValue = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            UInt16 nRet = 0;
            if (nValue is UInt32)
                nRet = (UInt16)((UInt32)nValue >> 16);
            else
                nRet = (UInt16)nValue;
            return nRet.ToString(Formatter);
        }
        public override byte[] GetBufferFromString(string str)
        {
            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.Integer;
            if (Formatter.ToUpper().IndexOf('X') != -1) ns = System.Globalization.NumberStyles.HexNumber;
            UInt32 value = 0;
            if (!UInt32.TryParse(str, ns, null, out value)) return null;
            if (value > 0xffff)
                return BitConverter.GetBytes(value).Reverse().ToArray();
            else
                return BitConverter.GetBytes((UInt16)value).Reverse().ToArray();
        }
    }
    class SBS002RamRead : SBSDataStruct
    {
        public SBS002RamRead(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002RamRead;
        }
        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            System.Text.StringBuilder sb = new System.Text.StringBuilder(" ");
            for (int i = 0; i < 32; i++)
            {
                sb.Append(buffer[i].ToString("X2"));
                if (i % 2 == 1) sb.Append(" ");
            }
            return sb.ToString();
        }


        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }


    class SBS002RamRead_RotSeal : SBS002RamRead
    {
        public SBS002RamRead_RotSeal(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002RamRead_RotSeal;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        private byte SealByte(byte b, int index)
        {
            return (byte)(((byte)(b ^ index)).RotShiftRight(3));
        }
        private byte UnsealByte(byte b, int index)
        {
            return (byte)(b.RotShiftLeft(3) ^ index);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < 32; i++)
            {
                byte tmp = SealByte(buffer[i], i);
                sb.Append(tmp.ToString("X2"));
                if (i % 2 == 1) sb.Append(" ");
            }
            return sb.ToString();
        }
        public override byte[] GetBufferFromString(string str)
        {
            string[] tmp = Regex.Replace(str, "[ ]+", " ").Split(' ');
            int buf_len = Math.Max(tmp.Length * 2, GetByteCount());
            byte[] retBuf = new byte[buf_len];
            Array.Clear(retBuf, 0, retBuf.Length);
            UInt16 value = 0;
            for (int i = 0, j = 0; i < tmp.Length; i++, j += 2)
            {
                if (!UInt16.TryParse(tmp[i], System.Globalization.NumberStyles.HexNumber, null, out value))
                {
                    break;
                }
                retBuf[j] = UnsealByte(value.GetUInt8(0), j);
                retBuf[j + 1] = UnsealByte(value.GetUInt8(1), j + 1);
            }
            return retBuf;
        }
    }
    class SBS002Group_Ra : SBSDataStruct
    {
        public SBS002Group_Ra(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        public override int GetByteCount()
        {
            return 32;
        }
        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_GroupRa;
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(buffer[0].ToString("X2") + buffer[1].ToString("X2") + " ");
            for (int i = 2; i < 32; i += 2)
            {
                UInt16 value = (UInt16)(buffer[i] * 256 + buffer[i + 1]);
                sb.Append(value.ToString("X4").PadLeft(5, ' ') + " ");
            }
            return sb.ToString();

        }


        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }

    }

    class SBS002Group_GaugeConfig : SBSDataStruct
    {
        public SBS002Group_GaugeConfig(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group20;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            UInt16 value = (UInt16)(buffer[0] * 256);
            value = (UInt16)(value + buffer[1]);
            sb.Append(value.ToString("X4").PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[2] * 256);
            value += buffer[3];
            sb.Append(value.ToString("X4").PadLeft(5, ' ') + " ");
            sb.Append(buffer[4].ToString("X2").PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[5] * 256);
            value = (UInt16)(value + buffer[6]);
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[7] * 256);
            value = (UInt16)(value + buffer[8]);
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[9] * 256);
            value = (UInt16)(value + buffer[10]);
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[11] * 256);
            value = (UInt16)(value + buffer[12]);
            sb.Append(((UInt16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[15] * 256);
            value = (UInt16)(value + buffer[16]);
            sb.Append(((UInt16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[17] * 256);
            value = (UInt16)(value + buffer[18]);
            sb.Append(((UInt16)value).ToString().PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[21] * 256);
            value = (UInt16)(value + buffer[22]);
            sb.Append(((UInt16)value).ToString().PadLeft(5, ' ') + " ");
            return sb.ToString();
        }


        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

    class SBS002Group_QmaxFlag : SBSDataStruct
    {
        public SBS002Group_QmaxFlag(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group37;
        }
        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(buffer[0].ToString("X2") + " ");
            sb.Append(buffer[1].ToString("X2") + " ");
            UInt16 value = (UInt16)(buffer[2] * 256);
            value += buffer[3];
            sb.Append(value.ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[4] * 256);
            value += buffer[5];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[6] * 256);
            value += buffer[7];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[8] * 256);
            value += buffer[9];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[10] * 256);
            value += buffer[11];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[12] * 256);
            value += buffer[13];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[14] * 256);
            value += buffer[15];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            value = (UInt16)(buffer[16] * 256);
            value += buffer[17];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[18] * 256);
            value += buffer[19];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[20] * 256);
            value += buffer[21];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            sb.Append("    0 ");

            value = (UInt16)(buffer[22] * 256);
            value += buffer[23];
            sb.Append(((UInt16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[24] * 256);
            value += buffer[25];
            sb.Append(((UInt16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[26] * 256);
            value += buffer[27];
            sb.Append(((UInt16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[28] * 256);
            value += buffer[29];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            value = (UInt16)(buffer[30] * 256);
            value += buffer[31];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            return sb.ToString();

        }


        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }

    class SBS002Group_DODGrid : SBSDataStruct
    {
        public SBS002Group_DODGrid(SBSDataStruct data1)
            : base(data1)
        {
            buffer = new byte[32];
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }
        public override int GetByteCount()
        {
            return 32;
        }
        public override UInt32 GetHUBCommand()
        {
            return HUB_Command.Block002 | Command;
        }

        public override void GetDataFromBuffer()
        {
            nValue = buffer;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group38;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int i = 0;
            UInt16 value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            i = 2;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            i = 4;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            i = 6;
            UInt32 value32 = (((UInt32)buffer[i]).ShiftLeft(24)) +
                   (((UInt32)buffer[i + 1]).ShiftLeft(16)) +
                   (((UInt32)buffer[i + 2]).ShiftLeft(8)) + buffer[i + 3];

            sb.Append(((UInt32)value32).ToString().PadLeft(10, ' ') + " ");
            i = 10;
            value32 = (((UInt32)buffer[i]).ShiftLeft(24)) +
                    (((UInt32)buffer[i + 1]).ShiftLeft(16)) +
                    (((UInt32)buffer[i + 2]).ShiftLeft(8)) + buffer[i + 3];

            sb.Append(((Int32)value32).ToString().PadLeft(11, ' ') + " ");
            i = 14;

            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            i = 16;

            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            i = 18;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            i = 20;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            i = 22;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            i = 24;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            i = 26;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            i = 28;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");

            i = 30;
            value = (UInt16)(buffer[i] * 256);
            value += buffer[i + 1];
            sb.Append(((Int16)value).ToString().PadLeft(5, ' ') + " ");
            return sb.ToString();

        }


        public override byte[] GetBufferFromString(string str)
        {
            return buffer;
        }

    }
}
