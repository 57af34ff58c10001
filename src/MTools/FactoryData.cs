/*
 * Holds one factory setting record, built either from newline-separated key=hex text or from a
 * CommandConfig. ToString writes the same keys and hex values that the string constructor reads,
 * so a record survives a text round trip. ToBuffer marshals only the struct into raw bytes, so
 * Length is not in that buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Fennovel.BP.SmartBattery.MTools
{
    class FactoryData
    {
        private struct StrName
        {
            public const string HubCommand = "SBSCommand";
            public const string CMDIDType = "CMDIDType";
            public const string Length = "Length";
            public const string MaxValue = "MaxValue";
            public const string MinValue = "MinValue";
            public const string DefValue = "DefValue";
            public const string CheckError = "CheckError";
            public const string LCDDisplay = "LCDDisplay";
        }

        /// <summary>
        /// Being a struct field, it lets member assignments such as data.MaxValue change this
        /// instance's record in place.
        /// </summary>
        public FactoryData_STM32 data;//factory数据结构
        public int Length { get; set; }//factory数据结构长度
        public const char charSpliter = (char)0;
         
        public FactoryData(string str)  //从STring进行初始化
        {
            // Each line splits at '=' into key and value, and any text after a second '=' is
            // dropped. A line without '=' or a repeated key throws here, and a missing key throws
            // on its own Parse line below.
            Dictionary<string, string> dic = str.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(new char[] { '=' })).ToDictionary(y => y.ElementAt(0), y => y.ElementAt(1));
            data.HubCommand = uint.Parse(dic[StrName.HubCommand], System.Globalization.NumberStyles.HexNumber);
            data.CMPTypeID = Int16.Parse(dic[StrName.CMDIDType], System.Globalization.NumberStyles.HexNumber);
            Length = UInt16.Parse(dic[StrName.Length], System.Globalization.NumberStyles.HexNumber);
            data.MaxValue = UInt16.Parse(dic[StrName.MaxValue], System.Globalization.NumberStyles.HexNumber);
            data.MinValue = UInt16.Parse(dic[StrName.MinValue], System.Globalization.NumberStyles.HexNumber);
            data.DefValue = UInt16.Parse(dic[StrName.DefValue], System.Globalization.NumberStyles.HexNumber);
            data.CheckError = UInt16.Parse(dic[StrName.CheckError], System.Globalization.NumberStyles.HexNumber);
            data.LCDDisplay = UInt16.Parse(dic[StrName.LCDDisplay], System.Globalization.NumberStyles.HexNumber);
        }

        public FactoryData(CommandConfig config1)
        {
            data.HubCommand = config1.GetHubCommand();
            data.CMPTypeID = config1.GetValue_CMPType().ID;
            // Records built from a config always get length 2, while the text path takes it from
            // the Length key.
            Length = 0x02;
            data.MaxValue = config1.GetValue_MaxValue();
            data.MinValue = config1.GetValue_MinValue();
            data.DefValue = config1.GetValue_DefValue();
            data.CheckError = config1.GetValue_ErrCode();
            data.LCDDisplay = config1.GetValue_LCDString();
        }

        public void SetDefValue(int data)
        {
            // The cast keeps only the low 16 bits, so 70000 becomes 4464 (70000 − 65536).
            this.data.DefValue = (UInt16)data;
        }

        public override string ToString()
        {
            try
            {
                StringBuilder mystr = new StringBuilder();
                // HubCommand is padded to eight hex digits and the others to four, so 0x1A2B is
                // written as SBSCommand=00001A2B.
                string str1 = string.Format(StrName.HubCommand + "={0:X8}", data.HubCommand);
                mystr.Append(str1 + '\n');
                string str2 = string.Format(StrName.CMDIDType + "={0:X4}", data.CMPTypeID);
                mystr.Append(str2 + '\n');
                string str3 = string.Format(StrName.Length + "={0:X4}", Length);
                mystr.Append(str3 + '\n');
                string str4 = string.Format(StrName.MaxValue + "={0:X4}", data.MaxValue);
                mystr.Append(str4 + '\n');
                string str5 = string.Format(StrName.MinValue + "={0:X4}", data.MinValue);
                mystr.Append(str5 + '\n');
                string str6 = string.Format(StrName.DefValue + "={0:X4}", data.DefValue);
                mystr.Append(str6 + '\n');
                string str7 = string.Format(StrName.CheckError + "={0:X4}", data.CheckError);
                mystr.Append(str7 + '\n');
                string str8 = string.Format(StrName.LCDDisplay + "={0:X4}", data.LCDDisplay);
                mystr.Append(str8 + '\n');
                return mystr.ToString();
            }
            catch (Exception)
            {
                // Any formatting failure yields null instead of text, so callers must check for
                // it.
                return null;
            }
        }

        public byte[] ToBuffer()
        {
            // The size comes from the unmanaged layout of FactoryData_STM32, so byte order and
            // padding follow that struct's declaration.
            int size = Marshal.SizeOf(data);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // false is passed because the block was just allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(data, buffer, false);
                byte[] Bytes = new byte[size];
                Marshal.Copy(buffer, Bytes, 0, size);
                return Bytes;
            }
            finally
            {
                // The block is freed even when the copy throws, so no unmanaged memory is left
                // behind.
                Marshal.FreeHGlobal(buffer);
            }
        }

    }
}
