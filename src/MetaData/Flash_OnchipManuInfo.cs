/*
 * Encodes a reference to an on-chip variable as three bytes: a one-byte member count and a 16-bit
 * XData address. Reading converts the address through RamRegion.ToDataAddress and looks it up in
 * RamMemory. It renders "count # name" when a variable is found and the count is nonzero, and "0 #
 * XXXX" with the address in hex otherwise. Writing splits that same text on " # ", resolves the
 * name back to an address or parses the hex, and lays out the bytes in the requested order.
 */
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class Flash_OnchipManuInfo : FlashDataStruct
    {
        public Flash_OnchipManuInfo(FlashDataStruct flash) : base(flash)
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
            return Flash_TYPE.OnchipManu;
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

            byte _OMembers;
            int _XAddress;//地址或内存名只需要两字节
            // The Little layout is [address low, address high, count]. The other layout is [count,
            // address high, address low], which matches what GetBufferFromString writes.
            if (endian == ENDIAN.Little)
            {
                _OMembers = buffer[2];
                _XAddress = ((ushort)(buffer[1] << 8));
                _XAddress |= buffer[0];
            }
            else
            {
                _OMembers = buffer[0];
                _XAddress = ((ushort)(buffer[1] << 8));
                _XAddress |= buffer[2];
            }
            _XAddress = RamRegion.ToDataAddress(RegionCode.XData, _XAddress);

            var _OWord = RamMemory.GetRamVarible(_XAddress);

            // A zero count forces the hex form even when a variable matches. The text then starts
            // with 0, for example "0 # 1A2B".
            if (_OWord == null || _OMembers == 0)//直接是地址
            {
                return string.Format("{0}{1}{2:X4}", 0, " # ", (ushort)_XAddress);
            }
            else
            {//内存名称
                return string.Format("{0}{1}{2}", _OMembers, " # ", _OWord.Name);
            }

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
            // " # " becomes a NUL separator so that Split yields the count text and then the name
            // or hex address. For example, "0 # 1A2B" gives ["0", "1A2B"].
            string[] strArr = sValue.Replace(" # ", "\0").Split('\0');
            bool tryRes;
            byte _OMembers;

            tryRes = byte.TryParse(strArr[0], out _OMembers);

            // Text without the " # " separator yields a single element and is rejected here.
            if (!tryRes || strArr.Length < 2)
            {
                if (checkOption.HasFlag(FlashCheckOption.Warn))
                {
                    this.OutofRange(this.MaxValue.Value, this.MinValue.Value);
                }
                return false;
            }

            // The lookup key is the region code, then " # ", then the name text.
            var _OWord = RamMemory.GetRamVarible($"{RegionCode.XData}{ ' '}#{ ' '}{strArr[1]}");
            ushort _XAddress;//地址或内存名只需要两字节
            if (_OWord == null || _OMembers == 0)
            {
                // If the hex parse fails, the method returns false without a warning and leaves
                // buffer as it was.
                tryRes = ushort.TryParse(strArr[1], System.Globalization.NumberStyles.HexNumber, null, out _XAddress);
                if (!tryRes)
                {
                    return false;
                }
            }
            else
            {
                _XAddress = (ushort)_OWord.Address;
            }

            if (endian == ENDIAN.Big)
            {
                buffer = (new[] { _OMembers, (byte)(_XAddress >> 8), (byte)_XAddress });
            }
            else
            {
                buffer = (new[] { (byte)_XAddress, (byte)(_XAddress >> 8), _OMembers });
            }

            return true;
        }
    }

}
