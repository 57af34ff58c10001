/*
 * Converts a two-byte raw word to a gain and back through the reciprocal gain = 81920 / raw.
 * Reading decodes an unsigned 16-bit word in the requested byte order and divides 81920 by it.
 * Writing inverts the same formula and clamps the raw word into MinValue..MaxValue. It reports
 * limits through OutofRange only when the Warn flag is set, then emits two bytes in the requested
 * order. MinValue and MaxValue bound the raw word, not the gain, which is why the limits are
 * converted before they are reported.
 */
using System;
using System.Linq;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_CCGain002 : FlashDataStruct
    {
        public Flash_CCGain002(FlashDataStruct flash) : base(flash)
        { }

        /// <summary>
        /// 所占内存的字节数
        /// </summary>
        /// <returns>字节数</returns>
        public override int GetByteCount()
        {
            return 2;
        }

        /// <summary>
        /// 数据结构类型
        /// </summary>
        /// <returns>数据结构类型</returns>
        public override Flash_TYPE GetFlashType()
        {
            return Flash_TYPE.CCGain002;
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

            double dResult;
            if (endian == ENDIAN.Little)
            {
                dResult = BitConverter.ToUInt16(buffer, 0);
            }
            else
            {
                // Reversing the buffer before decoding reads it as big-endian, e.g. {0x01, 0x40}
                // becomes 0x0140 = 320.
                dResult = (BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0));
            }

            // Example: a raw value of 320 gives 81920 / 320 = 256. A raw zero divides a double by
            // zero, which yields positive infinity rather than an exception.
            dResult = (81920 / dResult);
            this.Value = dResult;

            return dResult.ToString(sfmt);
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
            //U2 CCGain  =81920/[FEFF]   mohm

            var d = 0d;
            var tryRes = double.TryParse(sValue, out d);
            if (!tryRes)
            {
                // Unparsable text is forced to the smallest double so that it takes the
                // non-positive branch below.
                d = double.MinValue;
            }

            ushort u = 0;
            // A gain that is zero or negative has no reciprocal. The raw word is set to MaxValue,
            // the largest raw value and so the smallest gain. tryRes is cleared here only when
            // Warn is set.
            if (d <= 0)
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    tryRes = false;
                    // The raw limits are turned into gain units for the message; the larger raw
                    // limit maps to the smaller gain.
                    this.OutofRange((float)81920 / (float?)this.MaxValue,
                                    (float)81920 / (float?)this.MinValue);
                }
                u = (ushort)this.MaxValue;
            }
            else
            {
                // The cast truncates toward zero, e.g. a gain of 2.5 gives 81920 / 2.5 = 32768,
                // and a gain of 3 gives 27306.
                int x = (int)(81920 / d);

                if (x > this.MaxValue || x < this.MinValue)
                {
                    tryRes = false;
                    // Out-of-range words are clamped to the nearer limit. For example, with
                    // MaxValue 65535 a gain of 1 gives 81920, which is stored as 65535. Unlike the
                    // branch above, tryRes is cleared here whether or not Warn is set.
                    x = x > (int)this.MaxValue ? (int)this.MaxValue : (int)this.MinValue;
                    if (checkOption.HasFlag(FlashCheckOption.Warn))
                    {
                        this.OutofRange((float)81920 / (float?)this.MaxValue,
                                     (float)81920 / (float?)this.MinValue);
                    }
                }

                // The mask keeps the low 16 bits, so the limits must lie within the ushort range
                // for the clamped value to survive unchanged.
                u = (ushort)(x & 0xffff);
            }

            // On write, Value holds the raw word, whereas reading stores the computed gain.
            this.Value = u;
            if (endian == ENDIAN.Big)
            {
                buffer = BitConverter.GetBytes(u).Reverse().ToArray();
            }
            else
            {
                buffer = BitConverter.GetBytes(u);
            }


            return tryRes;
        }
    }


}
