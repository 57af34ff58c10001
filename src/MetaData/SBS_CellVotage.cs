/*
 * Reads one of four 16-bit values from an 8-byte buffer. GetDataFromBuffer picks the value by
 * which text s_LogName contains. GetStringFromValue then formats it with Formatter, and
 * GetBufferFromString parses text back into bytes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS_CellVotage : SBSDataStruct
    {
        public SBS_CellVotage(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[8];
        }
        public override int GetByteCount()
        {
            return 8;
        }
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_Control;
        }

        public override void GetDataFromBuffer()
        {
            UInt16 uShowValue;
            // Names are tested in the order C1Volt, C2Volt, BatVolt, PackVolt, and the first match
            // wins; these take offsets 0, 2, 4 and 6. A name with none of them leaves nValue as it
            // was.
            if (s_LogName.Contains("C1Volt"))
            {
                nValue = System.BitConverter.ToUInt16(buffer, 0);
                uShowValue = (UInt16)nValue;
            }
            else if (s_LogName.Contains("C2Volt"))
            {
                nValue = System.BitConverter.ToUInt16(buffer, 2);
                uShowValue = (UInt16)nValue;
            }
            else if (s_LogName.Contains("BatVolt"))
            {
                nValue = System.BitConverter.ToUInt16(buffer, 4);
                uShowValue = (UInt16)nValue;
            }
            else if (s_LogName.Contains("PackVolt"))
            {
                nValue = System.BitConverter.ToUInt16(buffer, 6);
                uShowValue = (UInt16)nValue;
            }

        }

        public override string GetStringFromValue()
        {
            UInt16 uShowValue = 0;
            GetDataFromBuffer();

            uShowValue = (UInt16)nValue;

            return (uShowValue & 0xffff).ToString(Formatter);
            
        }

        public override byte[] GetBufferFromString(string str)
        {
            var style = NumberStyles.Integer;

            // Any 'X' in Formatter, such as "X4", switches parsing to hex, so "1A" parses as 26.
            if (Formatter.ToUpper().IndexOf('X') != -1)
                style = NumberStyles.HexNumber | NumberStyles.AllowHexSpecifier;

            uint nSaveValue = 0;

            // Unparsable text returns null. Values above 65535 become four bytes and smaller ones
            // two, with BitConverter's order reversed. For example, 26 on a little-endian machine
            // becomes {0x00, 0x1A}.
            if (!uint.TryParse(str, style, null, out nSaveValue))
                return null;
            else if (nSaveValue > ushort.MaxValue)
                return BitConverter.GetBytes(nSaveValue).Reverse().ToArray();
            else
                return BitConverter.GetBytes((ushort)nSaveValue).Reverse().ToArray();
        }
    }
}
