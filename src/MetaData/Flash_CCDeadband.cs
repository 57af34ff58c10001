/*
 * Converts a one-byte dead-band code between the flash byte and text, tagged as the CCDandband
 * type. Reading returns the stored byte formatted with sfmt and stores it in Value. Writing
 * accepts either a code or a milliamp figure, maps it to a code 0 to 3 by thresholds, and emits a
 * single byte.
 */
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_CCDeadband : FlashDataStruct
    {
        public Flash_CCDeadband(FlashDataStruct flash) : base(flash) { }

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
            return Flash_TYPE.CCDandband;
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

            // The stored byte is the code itself, so the text shows the code rather than a
            // current.
            byte bResult = buffer[0];
            this.Value = bResult;

            return bResult.ToString(sfmt);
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
            //CCDandband 代表了电流的死区范围，0，1，2，3代表了死区范围1.5mA,5.5mA,7.5mA,9.5mA
            //转化关系：
            //0就是1.5mA
            //1就是5.5mA
            //2就是7.5mA
            //3就是9.5mA
            double dValue;
            var tryRes = double.TryParse(sValue, out dValue);
            // Unparsable text raises a warning only when the Warn flag is set, and leaves buffer
            // as it was.
            if (!tryRes)
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    this.OutofRange(this.MaxValue.Value, this.MinValue.Value);
                }
                return false;
            }

            // Exact 1, 2 and 3 are taken as codes. Anything else is treated as milliamps and
            // mapped down to a band: 9.5 gives 3, 7.5 gives 2, 5.5 gives 1, and 1.5, 0 or 4 give
            // 0.
            if (dValue == 1 || dValue == 2 || dValue == 3)
            {
                this.Value = (int)dValue;
            }
            else if (dValue >= 9)
            {
                this.Value = 3;
            }
            else if (dValue >= 7)
            {
                this.Value = 2;
            }
            else if (dValue >= 5)
            {
                this.Value = 1;
            }
            else
            {
                this.Value = 0;
            }

            // Value holds a number from 0 to 3 at this point, so the single byte written is the
            // band code.
            buffer = new byte[] { (byte)(int)this.Value };

            return true;
        }
    }
}
