using System;

namespace Fennovel.BP.Utility.SHA
{
    /// <summary>
    /// 采样SHA256的方式进行鉴权
    /// </summary>
    public interface ISHA
    {
        #region 内部结构

        #region 参数预定义

        /// <summary>
        /// Key的字节长度
        /// </summary>
        int Length_Key { get; }

        /// <summary>
        /// Message的长度
        /// </summary>
        int Length_Message { get; }

        /// <summary>
        /// Result的长度
        /// </summary>
        int Length_Result { get; }

        /// <summary>
        /// Key的Bit长度
        /// </summary>
        int BitLength_Key { get; }

        /// <summary>
        /// Message的长度
        /// </summary>
        int BitLength_Message { get; }

        /// <summary>
        /// Result的bit长度
        /// </summary>
        int BitLength_Result { get; }

        #endregion

        #endregion

        /// <summary>
        /// 由软件对数据进行计算
        /// </summary>
        /// <param name="challenge">32B的随机字段</param>
        /// <param name="key">原始的ＫＥＹ长度为24B</param>
        /// <param name="buf_sha"></param>
        /// <returns></returns>
        bool PerformCalculate(Byte[] challenge, Byte[] key, out Byte[] buf_sha);

        /// <summary>
        /// 传递给芯片进行计算返回
        /// </summary>
        /// <param name="sha_mes"></param>
        /// <param name="buf_sha_chip"></param>
        /// <returns></returns>
        bool ChipCalculate(Byte[] sha_mes, out Byte[] buf_sha_chip);

        /// <summary>
        /// Key的更新问题，为了能够快速接入到旧代码中我们需要提供最简单的接口
        /// 但是为了能够不去破坏之前代码的高效性，我们需要进行高速化处理
        /// </summary>
        /// <param name="buf_key"></param>
        /// <returns></returns>
        bool Change_Key(Byte[] buf_key);
    }

    public enum SHA_Type
    {
        SHA256,
        SHA1,
        SHA224,
    }
}
