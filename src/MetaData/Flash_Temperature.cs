/*
 * Converts a two-byte temperature field between a raw Kelvin-based value and Celsius text. The
 * conversions use the KelvinToCelsius and CelsiusToKelvin extension methods. Reading decodes an
 * unsigned 16-bit word in the requested byte order, converts it and formats the result. Writing
 * parses Celsius text, checks it with CheckRange against MaxValue and MinValue, converts it back
 * and emits two bytes.
 */
using System;
using System.Linq;
using Fennovel.BP.SmartBattery.Utility.Temperature;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_Temperature : FlashDataStruct
    {
        public Flash_Temperature() : base()
        { }
        public Flash_Temperature(FlashDataStruct flash) : base(flash)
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
            return Flash_TYPE.Temper;
        }

        /// <summary>
        /// 从传入的ref类型的Buffer中，获取当前EDIT的值
        /// </summary>
        /// <param name="buffer">传入的Buffer指针</param>
        /// <param name="endian">传入的Buffer类型，Big  or  Little</param>
        /// <param name="sfmt">传入格式化数据</param>
        /// <returns></returns>
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
            {
                return "";
            }
            ushort iValue;
            if (endian == ENDIAN.Little)
            {
                iValue = BitConverter.ToUInt16(buffer, 0);
            }
            else
            {
                // Reversing the two bytes reads a big-endian word.
                iValue = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            }

            double celsius = iValue.KelvinToCelsius();
            // On read Value holds the Celsius reading, whereas writing stores the raw converted
            // value.
            this.Value = celsius;

            return celsius.ToString(sfmt);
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
            bool tryRes = false;
            double tmpDoubleValue;
            tryRes = double.TryParse(sValue, out tmpDoubleValue);

            if (tryRes)
            {
                // The value is passed by ref, so whatever CheckRange leaves in it is what gets
                // encoded. The limits are compared in Celsius, before conversion. MaxValue.Value
                // and MinValue.Value throw InvalidOperationException if the limits are null.
                tryRes = this.CheckRange(ref tmpDoubleValue, this.MaxValue.Value, this.MinValue.Value, checkOption);
            }
            else
            {
                // Unparsable text leaves tmpDoubleValue at 0. The method still encodes 0 °C, warns
                // only when Warn is set, and returns false.
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    this.OutofRange(this.MaxValue.Value, this.MinValue.Value);
                }
            }

            // The result is cast to a signed short, so GetBytes yields exactly two bytes, matching
            // GetByteCount.
            var iValue = (short)tmpDoubleValue.CelsiusToKelvin();
            this.Value = iValue;
            if (endian == ENDIAN.Big)
            {
                buffer = BitConverter.GetBytes(iValue).Reverse().ToArray();
            }
            else
            {
                buffer = BitConverter.GetBytes(iValue);
            }

            return tryRes;
        }
    }




}
