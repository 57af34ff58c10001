/*
 * Converts a one-byte flash field between its raw byte and its display text. Reading checks the
 * buffer with the base class's CheckBuffer, takes byte 0, stores it in Value and formats it with
 * the caller's format string. Writing parses the text as decimal or hex, depending on the format
 * string, and then replaces the caller's buffer with a new one-byte array.
 */
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_AFI002 : FlashDataStruct
    {
        public int byteCount { get; set; } = 1;
        public Flash_AFI002(FlashDataStruct flash) : base(flash)
        { }

        /// <summary>
        /// 所占内存的字节数
        /// </summary>
        /// <returns>字节数</returns>
        public override int GetByteCount()
        {
            return 1;
        }

        /// <summary>
        /// 数据结构类型
        /// </summary>
        /// <returns>数据结构类型</returns>
        public override Flash_TYPE GetFlashType()
        {
            return Flash_TYPE.AFI;
        }

        /// <summary>
        /// 从传入的ref类型的Buffer中，获取当前EDIT的值
        /// </summary>
        /// <param name="buffer">传入的Buffer指针</param>
        /// <param name="endian">传入的Buffer类型，Big  or  Little</param>
        /// <param name="sfmt">传入的格式化字符串</param>
        /// <returns></returns>
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
            {
                return "";
            }
            // Value is updated as a side effect of reading, so the decoded byte is kept on the
            // object as well as returned.
            this.Value = buffer[0];

            return buffer[0].ToString(sfmt);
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
            byte bt;
            var tryRes = false;
            // Any 'x' or 'X' in the format string, as in "X2", switches to hex parsing: "FF" gives
            // 255, while "255" is read as decimal only when the format has no x.
            if (sfmt.ToLower().IndexOf("x") == -1)
            {
                tryRes = byte.TryParse(sValue, out bt);
            }
            else
            {
                tryRes = byte.TryParse(sValue, System.Globalization.NumberStyles.HexNumber, null, out bt);
            }

            // When parsing fails, TryParse leaves bt at 0, so Value and the buffer become 0 and
            // only the false return reports the failure.
            Value = bt;
            buffer = new byte[] { bt };

            return tryRes;
        }
    }


}
