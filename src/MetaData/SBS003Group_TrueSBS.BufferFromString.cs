
/*
 * Returns the class's current buffer when asked to convert a string, for the true SBS output
 * group.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// 真实SBS规范输出
    /// </summary>
    partial class SBS003Group_TrueSBS:SBSDataStruct
    {
        public override byte[] GetBufferFromString(string str)
        {
            // The str argument is not read; callers receive the buffer field's array itself.
            return buffer;
        }

    }

}
