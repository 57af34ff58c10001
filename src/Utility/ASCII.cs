/*
 * Converts between byte arrays and strings with the .NET ASCII encoding; the string-to-bytes
 * direction is written as an extension method on string.
 */
namespace Fennovel.BP.SmartBattery.Utility
{
    static class ASCII
    {
        /// <summary>
        /// 将ASCLL码转换为字符串
        /// </summary>
        /// <param name="input">ASCLL码数组</param>
        public static string ConvertBufferToASCII(byte[] input)
        {
            string msg = System.Text.Encoding.ASCII.GetString(input);
            return msg;
        }

        /// <summary>
        /// 字符串转换为ASCLL码数组
        /// </summary>
        public static byte[] ConvertASCIIToBuffer(this string input)
        {
            // Characters outside ASCII are encoded as '?' (0x3F), so converting such text and back
            // does not restore it.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(input);
            return bytes;
        }
    }
}
