/*
 * Converts a four-byte unsigned field between raw bytes and text. Reading decodes a 32-bit value
 * in the requested byte order, stores it in Value and formats it with the caller's format string.
 * Writing always parses the text as hex, whatever the format string, and emits four bytes in the
 * requested order.
 */
using System;
using System.Linq;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_Password002 : FlashDataStruct
    {
        public Flash_Password002(FlashDataStruct flash) : base(flash)
        { }
        /// <summary>
        /// 所占内存的字节数
        /// </summary>
        /// <returns>字节数</returns>
        public override int GetByteCount()
        {
            return 4;
        }

        /// <summary>
        /// 数据结构类型
        /// </summary>
        /// <returns>数据结构类型</returns>
        public override Flash_TYPE GetFlashType()
        {
            return Flash_TYPE.Password;
        }

        /// <summary>
        /// 从传入的ref类型的Buffer中，获取当前EDIT的值
        /// </summary>
        /// <param name="buffer">传入的Buffer指针</param>
        /// <param name="endian">传入的Buffer类型，Big  or  Little</param>
        /// <param name="sfmt">传入格式化字符串</param>
        /// <returns></returns>
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
            {
                return "";
            }

            uint iResult;
            if (endian == ENDIAN.Little)
            {
                iResult = BitConverter.ToUInt32(buffer, 0);
            }
            else
            {
                // Reversing the four bytes reads a big-endian value, e.g. {0x12, 0x34, 0x56, 0x78}
                // becomes 0x12345678.
                iResult = BitConverter.ToUInt32(buffer.Reverse().ToArray(), 0);
            }
            this.Value = iResult;

            // With a format such as "X8" the value is shown as "12345678", which matches the hex
            // parsing used when writing.
            return iResult.ToString(sfmt);
        }

        /// <summary>
        /// 需要把原始值转化为Buffer格式
        /// </summary>
        /// <param name="sValue">原始值</param>
        /// <param name="sfmt">格式化保存的数据</param>
        /// <param name="buffer">此数据类型的Buffer</param>
        /// <param name="ENDIAN">Buffer字节顺序类型</param>
        /// <returns>转化结果是否成功的标志和错误信息</returns>
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer,
            FlashCheckOption checkOption, ENDIAN endian)
        {
            uint iV;

            // The text is always read as hex, so "1234" means 0x1234 = 4660. On failure iV stays
            // 0, four zero bytes are produced, and false is returned.
            var tryRes = uint.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null, out iV);

            this.Value = iV;
            if (endian == ENDIAN.Big)
            {
                // For big-endian order the host-order bytes are reversed, so the most significant
                // byte is written first.
                buffer = BitConverter.GetBytes(iV).Reverse().ToArray();
            }
            else
            {
                buffer = BitConverter.GetBytes(iV);
            }

            return tryRes;
        }
    }


}
