/*
 * Packs a manufacture date into a 16-bit word and back. Bits 15 to 9 hold the year minus 1980,
 * bits 8 to 5 the month, and bits 4 to 0 the day. GetStringFromBuffer unpacks the word, clamps
 * month and day so a DateTime can be built, and returns yyyy-MM-dd text, while Value keeps the raw
 * word. GetBufferFromString parses a date, packs it, passes it through CheckRange against MaxValue
 * and MinValue, and writes the word in the requested byte order.
 */
using System;
using System.Linq;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_ManufDate : FlashDataStruct
    {
        public Flash_ManufDate() : base()
        { }
        public Flash_ManufDate(FlashDataStruct flash) : base(flash) { }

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
            return Flash_TYPE.ManufDate;
        }

        /// <summary>
        /// 从传入的ref类型的Buffer中，获取当前EDIT的值
        /// </summary>
        /// <param name="buffer">传入的Buffer指针</param>
        /// <param name="endian">传入的Buffer类型，Big  or  Little</param>
        /// <param name="sfmt">传入的格式化数据</param>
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
                iValue = BitConverter.ToUInt16(buffer.Reverse().ToArray(), 0);
            }
            // Value holds the packed word, not a date.
            this.Value = iValue;

            //日期存储格式是16位数的，从前向后，7位数表示年代当前年份-1980年，4位为月，5位为日
            uint K = (uint)(1980 + ((iValue >> 9) & 0x7f));  //取高7位 
            uint M = (uint)(iValue >> 5) & 0x0F;  //取第5~8位 
            uint D = (uint)(iValue & 0x1F);  //取最后5位


            //如果为0，则将D、M设置为最小值1
            if (M == 0)
            {
                M = 1;
            }
            //如果大于12，则设置为最大12月
            else if (M > 12)
            {
                M = 12;
            }

            if (D == 0)
            {
                D = 1;
            }
            else if (D > (uint)DateTime.DaysInMonth((int)K, (int)M))
            {
                D = (uint)DateTime.DaysInMonth((int)K, (int)M);
            }

            var date = new DateTime((int)K, (int)M, (int)D);
            string sResult = date.ToString("yyyy-MM-dd");
            return sResult;
        }

        /// <summary>
        /// 需要把原始值转化为Buffer格式
        /// </summary>
        /// <param name="sValue">原始值</param>
        /// <param name="sfmt">格式化保存的数据</param>
        /// <param name="buffer">此数据类型的Buffer</param>
        /// <param name="endian">Buffer字节顺序类型</param>
        /// <returns>转化结果是否成功的标志和错误信息</returns>
        public override bool GetBufferFromString(string sValue, string sfmt, ref byte[] buffer,
            FlashCheckOption checkOption, ENDIAN endian)
        {
            //日期存储格式是16位数的，从后向前，5位为表示日，前4位表示月，前7位表示年份（例如：2016年那么就是2016-1980 = 36）

            DateTime date;
            // DateTime.TryParse follows the current culture's date conventions.
            if (!DateTime.TryParse(sValue, out date))
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    this.OutofRange((ushort)this.MaxValue, (ushort)this.MinValue);
                }
                return false;
            }
            //定义32位的中间变量,高位在前，低位在后
            uint year = (uint)(date.Year);
            uint month = (uint)(date.Month);
            uint day = (uint)(date.Day);

            //为0则设置为本的最小值，若大于12（不足31）不精确计算，

            if (month == 0)
            {
                month = 1;
            }
            else if (month > 12)
            {
                month = 12;
            }

            if (day == 0)
            {
                day = 1;
            }

            //把date转化为16位UINT存储
            ushort iV = (ushort)(((Convert.ToUInt32(year - 1980) & 0x7F) << 9)
                + (((Convert.ToUInt32(month)) & 0x0F) << 5)
                + ((Convert.ToUInt32(day)) & 0x1F));

            bool tryRes = true;
            if (tryRes)
            {
                // CheckRange receives the packed word by reference. Whatever iV holds afterwards
                // goes to Value and the buffer, and the result of CheckRange becomes the return
                // value.
                tryRes = this.CheckRange(ref iV, (ushort)this.MaxValue, (ushort)this.MinValue, checkOption);
            }
            else
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    this.OutofRange((ushort)this.MaxValue, (ushort)this.MinValue);
                }
            }

            this.Value = iV;
            if (endian == ENDIAN.Big)
            {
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
