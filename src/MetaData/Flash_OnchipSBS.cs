/*
 * Maps a three-byte address field to a named RAM variable. Reading assembles a 24-bit address in
 * the requested byte order, stores it in Value and looks it up through RamMemory.GetRamVarible.
 * Writing goes the other way, looking up a variable by name and encoding the low three bytes of
 * its TotalAddress. An unknown address reads back as "Invalid" followed by eight hex digits. An
 * unknown name is replaced by a fallback cell named "Invalid".
 */
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_OnchipSBS : FlashDataStruct
    {
        public Flash_OnchipSBS(FlashDataStruct flash) : base(flash)
        { }

        /// <summary>
        /// 所占内存的字节数
        /// </summary>
        /// <returns>字节数</returns>
        public override int GetByteCount()
        {
            return 3;
        }

        /// <summary>
        /// 数据结构类型
        /// </summary>
        /// <returns>数据结构类型</returns>
        public override Flash_TYPE GetFlashType()
        {
            return Flash_TYPE.OnchipSBS;
        }

        /// <summary>
        /// 从传入的ref类型的Buffer中，获取当前EDIT的值
        /// </summary>
        /// <param name="buffer">传入的Buffer指针</param>
        /// <param name="endian">传入的Buffer类型，Big  or  Little</param>
        /// <returns></returns>
        public override string GetStringFromBuffer(ref byte[] buffer, ENDIAN endian, string sfmt)
        {
            if (!CheckBuffer(ref buffer))
            {
                return "";
            }

            int xAddress;
            if (endian == ENDIAN.Little)
            {
                // In little-endian order byte 0 is the lowest, e.g. {0x34, 0x12, 0x00} gives
                // 0x001234.
                xAddress = buffer[0];
                xAddress |= buffer[1] << 8;
                xAddress |= buffer[2] << 16;
            }
            else
            {
                // In big-endian order byte 0 is the highest, so {0x00, 0x12, 0x34} gives the same
                // 0x001234.
                xAddress = buffer[2];
                xAddress |= buffer[1] << 8;
                xAddress |= buffer[0] << 16;
            }

            this.Value = xAddress;
            var minusAddress = RamMemory.GetRamVarible(xAddress);
            // A found variable is shown through its own ToString. A missing one gives text such as
            // "Invalid 00001234", so the raw address stays visible.
            string sResult = minusAddress?.ToString() ?? string.Format("Invalid {0:X8}", xAddress);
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
            // Names containing "flash", in any case, are echoed to the console; this has no effect
            // on the result.
            if (sValue.ToLower().LastIndexOf("flash") != -1)
            {
                Console.WriteLine(sValue);
            }
            var varible = RamMemory.GetRamVarible(sValue) ?? new RamCell("Invalid", ushort.MaxValue, RegionCode.XData);

            // Value takes the cell's DataAddress, while the bytes encode its TotalAddress; reading
            // stores the assembled total address instead.
            this.Value = varible.DataAddress;
            // BitConverter emits bytes in host order, least significant first on little-endian
            // hosts. Bytes 0 to 2 are therefore the low 24 bits, and anything above them is
            // dropped.
            byte[] xData = BitConverter.GetBytes(varible.TotalAddress);
            if (endian == ENDIAN.Big)
            {
                buffer = (new[] { xData[2], xData[1], xData[0] });
            }
            else
            {
                buffer = (new[] { xData[0], xData[1], xData[2] });
            }

            // This path always reports success, even when the name was not found and the fallback
            // cell was encoded instead.
            return true;
        }
    }


}
