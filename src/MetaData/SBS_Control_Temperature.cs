/*
 * Picks one 16-bit raw value from an 8-byte buffer by the name in s_LogName and converts it to
 * degrees with one decimal. GetBufferFromString applies the reverse conversion to text.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS_Control_Temperature : SBSDataStruct
    {
        public SBS_Control_Temperature(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[8];
        }
        public override int GetByteCount()
        {
            return 8;
        }

        public override void GetDataFromBuffer()
        {
            // The default of 2731 makes a name matching neither field convert to 0.0.
            UInt16 uShowValue = 2731;

            if (s_LogName.Contains("IntTemper"))
            {
                nValue = System.BitConverter.ToUInt16(buffer, 0);
                uShowValue = (UInt16)nValue;
            }
            else if (s_LogName.Contains("TS1Temper"))
            {
                nValue = System.BitConverter.ToUInt16(buffer, 2);
                uShowValue = (UInt16)nValue;
            }

            // The reversal replaces the buffer field itself, so each call flips the stored byte
            // order before the next read.
            buffer = buffer.Reverse().ToArray();
            // For a raw value of 2981, (2981 - 2731) / 10.0 gives 25.0.
            nValue = (uShowValue - 2731) / 10.0;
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
            double RealValue = 0;
            // Text that does not parse returns null.
            if (!double.TryParse(str, out RealValue))
                return null;

            // 25.0 maps to 2731 + 250 = 2981. The Int16 cast drops any fraction, so 25.06 gives
            // 2981, and the bytes are then reversed.
            return BitConverter.GetBytes((Int16)(2731 + RealValue * 10)).Reverse().ToArray();
        }
    }
}
