/*
 * Handles a length-prefixed ASCII string field of fixed size: byte 0 holds the character count and
 * the text follows from byte 1. The size is 30 bytes by default or is given at construction, so at
 * most size minus one characters fit. Reading limits the text by the prefix, by the first zero
 * byte and by that capacity. Writing cuts the text at the first NUL character or at capacity, then
 * writes the prefix and the ASCII bytes.
 */
using System;
using System.Linq;
using System.Text;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_String : FlashDataStruct
    {
        public Flash_String(FlashDataStruct flash) : base(flash)
        {
            byteCount = 30;//缺省为30字节的(String)
            // Allocates a zero-filled buffer that matches the field size.
            buffer = new byte[byteCount];
        }
        public Flash_String(int byteCount, FlashDataStruct flash) : base(flash)
        {
            this.byteCount = byteCount;
            this.buffer = new byte[byteCount];
        }

        /// <summary>
        /// The field is readonly, so an instance's size is fixed once it is constructed, and
        /// GetByteCount reports it.
        /// </summary>
        private readonly int byteCount;

        /// <summary>
        /// 所占内存的字节数
        /// </summary>
        /// <returns>字节数</returns>
        public override int GetByteCount()
        {
            return byteCount;
        }

        /// <summary>
        /// 数据结构类型
        /// </summary>
        /// <returns>数据结构类型</returns>
        public override Flash_TYPE GetFlashType()
        {
            return Flash_TYPE.STRING;
        }


        /// <summary>
        /// 从传入的ref类型的Buffer中，获取当前EDIT的值
        /// </summary>
        /// <param name="buffer">传入的Buffer指针</param>
        /// <param name="endian">传入的Buffer类型，Big  or  Little</param>
        /// <param name="sfmt">传入格式化格式</param>
        /// <returns></returns>
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
            {
                return "";
            }

            // One byte goes to the length prefix, so a 30-byte field holds at most 29 characters.
            int maxlen = GetByteCount() - 1;

            if (buffer[0] == 0)
            {
                // A zero prefix means an empty string; this return leaves Value unchanged.
                return string.Empty;
            }

            byte len = 0;
            // The scan finds the index of the first zero byte after the prefix, or ends at maxlen
            // when there is none.
            for (int i = 1; i <= maxlen; i++)
            {
                if (buffer[i] == 0)
                {
                    len = (byte)i;
                    break;
                }

                len = (byte)i;
            }

            maxlen = Math.Min(len, maxlen);
            // The prefix has the final say. Example: {3, 'A', 'B', 'C', 0, ...} gives len 4, so
            // maxlen becomes min(4, 29) = 4, then min(3, 4) = 3, and the result is "ABC".
            maxlen = Math.Min(buffer[0], maxlen);

            var asciiEncode = new System.Text.ASCIIEncoding();
            // ASCIIEncoding replaces bytes above 0x7F with '?' rather than throwing.
            var sResult = asciiEncode.GetString(buffer, 1, maxlen);
            this.Value = sResult;

            return sResult;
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
            if (string.IsNullOrEmpty(sValue))
            {
                // Null or empty text gives an all-zero buffer of full size. Its zero prefix reads
                // back as an empty string, and Value is not touched on this path.
                buffer = new byte[this.GetByteCount()];
                Array.Clear(buffer, 0, buffer.Length);

                return true;
            }

            bool tryRes;
            //字符串允许长度为GetByteCount() - 1，索引找不到是-1
            int antiTerminatoEndIndex = sValue.IndexOf('\0');
            // With no NUL the index becomes int.MaxValue, so the capacity limit below decides the
            // length.
            antiTerminatoEndIndex = antiTerminatoEndIndex == -1 ? Int32.MaxValue : antiTerminatoEndIndex;
            if (antiTerminatoEndIndex > this.GetByteCount() - 1)
            {
                // Example: a 30-byte field with "Hello\0xyz" keeps index 5, while text with no NUL
                // is capped at index 29.
                antiTerminatoEndIndex = this.GetByteCount() - 1;
            }

            var ascii = new System.Text.ASCIIEncoding();
            byte[] tmpBuffer = new byte[GetByteCount()];
            string sValueWithoutTerminator = "";
            try
            {
                //索引找不到是-1
                if (antiTerminatoEndIndex < sValue.Length)
                {
                    sValueWithoutTerminator = sValue.Substring(0, antiTerminatoEndIndex);
                }
                else
                {
                    sValueWithoutTerminator = sValue;
                }

                var sb = ascii.GetBytes(sValueWithoutTerminator).ToList();

                // The bytes are copied from offset 1 and limited to capacity minus one; any unused
                // tail stays zero.
                Array.Copy(sb.ToArray(), 0, tmpBuffer, 1, Math.Min(sb.Count, GetByteCount() - 1));
                // The prefix records the number of bytes actually copied, e.g. 5 for "Hello".
                tmpBuffer[0] = (byte)(Math.Min(sb.Count, GetByteCount() - 1));

                tryRes = true;
            }
            catch (EncoderFallbackException)
            {
                sValueWithoutTerminator = "";
                tmpBuffer = null;
                tryRes = false;
            }
            catch (ArgumentException)
            {
                sValueWithoutTerminator = "";
                tmpBuffer = null;
                tryRes = false;
            }
            finally
            {
                // The finally block sets Value and the caller's buffer on both paths; after an
                // exception the buffer becomes null and Value becomes an empty string.
                this.Value = sValueWithoutTerminator;
                buffer = tmpBuffer;
            }

            return tryRes;
        }
    }


}
