using System;

namespace Fennovel.BP.SmartBattery.Utility
{
    /// <summary>
    /// String Extention class
    /// </summary>
    static class StringExtention
    {
        /// <summary>
        /// Returns a center-aligned new string that is the result of the original string padded with a specified character to a specified total length.
        /// </summary>
        /// <param name="str">original string</param>
        /// <param name="totalWidth">total length</param>
        /// <param name="paddingChar">padding char</param>
        /// <returns>Returns a center-aligned new string that is the result of the original string padded with a specified character to a specified total length.</returns>
        public static string PadCenter(this string str, Int32 totalWidth, char paddingChar = ' ')
        {
            var itemwidth = totalWidth - str.Length;
            if (itemwidth <= 0)
                return str;

            var halfwidth = (str.Length + itemwidth / 2);
            if (itemwidth % 2 != 0)
                halfwidth++;

            return str.PadLeft(halfwidth, paddingChar)
                      .PadRight(totalWidth, paddingChar);
        }
    }
}
