/*
 * Decodes a 4-byte block into two signed 16-bit values and prints each right-aligned in six
 * characters plus a space, after GetDataFromBuffer is called.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class SBS40z50_StateOfHealth : SBS40z50BlockRead
    {
        public SBS40z50_StateOfHealth(SBSDataStruct data1) : base(data1)
        {
            buffer = new byte[GetByteCount()];
        }
        
        public override int GetByteCount()
        {
            return 4;
        }

        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS40z50_SOH;
        }

        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // Read as signed, so the bytes FF FF give -1 rather than 65535; -32768 fills all six
            // characters.
            short soh = System.BitConverter.ToInt16(buffer, 0);
            short num = System.BitConverter.ToInt16(buffer, 2);
            stringBuilder.Append(soh.ToString().PadLeft(6, ' ') + " ");
            stringBuilder.Append(num.ToString().PadLeft(6, ' ') + " ");
            return stringBuilder.ToString();
        }
    }
}
