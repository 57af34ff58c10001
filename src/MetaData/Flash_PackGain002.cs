/*
 * Stores a pack gain as a signed 16-bit count scaled by 3800. GetStringFromBuffer reads the count
 * in the chosen byte order, divides it by 3800 and stores the gain in Value. GetBufferFromString
 * multiplies the entered gain by 3800 and clamps it first to short range, then to
 * MinValue..MaxValue, which are raw counts. It then writes two bytes. A false return still comes
 * with a buffer holding the clamped count.
 */
using System;
using System.Linq;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_PackGain002 : FlashDataStruct
    {
        public Flash_PackGain002(FlashDataStruct flash) : base(flash)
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
            return Flash_TYPE.PackGain002;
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
                dResult = BitConverter.ToInt16(buffer, 0);
            }
            else
            {
                dResult = (BitConverter.ToInt16(buffer.Reverse().ToArray(), 0));
            }

            // Example: raw 3800 gives 1.0, and raw -1900 gives -0.5.
            dResult = dResult / 3800;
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
            var tryRes = true;

            //获取数值
            double d;
            if (!double.TryParse(sValue, out d))
            {
                // double.MinValue marks a parse failure. The fallback gain, MinValue/3800, scales
                // back to the raw minimum below.
                d = double.MinValue;
            }
            if (d == double.MinValue)
            {
                tryRes = false;
                d = this.MinValue.Value / 3800d;
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    this.OutofRange(this.MaxValue.Value / 3800d, this.MinValue.Value / 3800d);
                }
            }

            var scaled = d * 3800;
            // The cast truncates toward zero, so 1.00001 × 3800 = 3800.038 becomes 3800. Clamping
            // to short range first stops very large inputs from wrapping.
            var x = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, scaled));

            // The bounds are compared on the raw scale, so the warnings divide them by 3800 to
            // show them as gains.
            if (scaled > (short)this.MaxValue || scaled < (short)this.MinValue)
            {
                tryRes = false;
                x = scaled > (short)this.MaxValue ? (short)this.MaxValue : (short)this.MinValue;
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    this.OutofRange(this.MaxValue.Value / 3800d, this.MinValue.Value / 3800d);
                }
            }

            // Value receives the raw count here, whereas reading stores the scaled gain.
            this.Value = x;
            if (endian == ENDIAN.Little)
            {
                buffer = BitConverter.GetBytes(x);
            }
            else
            {
                buffer = BitConverter.GetBytes(x).Reverse().ToArray();
            }

            return tryRes;
        }
    }

}
