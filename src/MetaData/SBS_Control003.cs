/*
 * Holds a control value in a 4-byte buffer, reversing the bytes before BitConverter reads them.
 * The value is shown as its upper 16 bits. GetDataFromBuffer must fill nValue before
 * GetStringFromValue can choose how to narrow it. GetBufferFromString turns parsed text back into
 * reversed bytes.
 */
using System.Globalization;
using System.Linq;


namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class SBS_Control003 : SBSDataStruct
    {

        public SBS_Control003(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[4];
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS_Control;
        }

        public override void GetDataFromBuffer()
        {
            // For {0x12,0x34,0x56,0x78}, the reversed array is {0x78,0x56,0x34,0x12}, which a
            // little-endian machine reads as 0x12345678. The other branch reads at offset 2, so it
            // still needs at least 4 bytes.
            if (buffer.Length == 4)
                nValue = System.BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            else
                nValue = System.BitConverter.ToUInt16(buffer.Reverse().ToArray(), 2);
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();

            ushort nShowValue = 0;

            // A uint value keeps only its high half, so 0x12345678 shows as 0x1234. A 16-bit value
            // is shown whole.
            if (nValue is uint)
                nShowValue = (ushort)((uint)nValue >> 16);
            else
                nShowValue = (ushort)nValue;

            return nShowValue.ToString(Formatter);
        }

        public override byte[] GetBufferFromString(string str)
        {
            // As with other control values, an 'X' in Formatter makes the parse hexadecimal. Input
            // above 65535 yields four reversed bytes, and anything else yields two.
            var style = NumberStyles.Integer;

            if (Formatter.ToUpper().IndexOf('X') != -1)
                style = NumberStyles.HexNumber | NumberStyles.AllowHexSpecifier;

            uint nSaveValue = 0;

            if (!uint.TryParse(str, style, null, out nSaveValue))
                return null;
            else if (nSaveValue > ushort.MaxValue)
                return System.BitConverter.GetBytes(nSaveValue).Reverse().ToArray();
            else
                return System.BitConverter.GetBytes((ushort)nSaveValue).Reverse().ToArray();

        }
    }
}
