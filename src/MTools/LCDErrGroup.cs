/*
 * Holds a static table mapping LCD error indices 0 through MaxIndex to display strings. Init must
 * run before either lookup, since both read ListLCD without a null check.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fennovel.BP.SmartBattery.MTools
{
    public class LCDErrGroup
    {
        public readonly int Index;
        public readonly string LCDStr;

        public const int MinIndex = 3;
        public const int MaxIndex = 10;
        static public List<LCDErrGroup> ListLCD;


        public LCDErrGroup(int index, string LCDStr)
        {
            Index = index;
            this.LCDStr = LCDStr;
        }

        /// <summary>
        /// Returns the Index of the first entry whose text matches exactly, or -1 when none
        /// matches.
        /// </summary>
        public static int GetIndex(string str)
        {
            var n = ListLCD.Where(s => s.LCDStr == str).ToList();
            if (n.Count == 0)
                return -1;
            else
                return n.ElementAt(0).Index;
        }

        public static string GetLCDString(int index)
        {
            // Indexing the list by position works because Init adds entries 0 to MaxIndex in
            // order; inputs such as -1 or 11 yield an empty string.
            if (index > MaxIndex || index < 0)
                return "";

            return ListLCD[index].LCDStr;
        }

        /// <summary>
        /// Each call builds a fresh list and replaces the whole table.
        /// </summary>
        public static void Init()
        {
            var list = new List<LCDErrGroup>();
            list.Add(new LCDErrGroup(0,"正常"));
            list.Add(new LCDErrGroup(1,"通讯错误"));
            list.Add(new LCDErrGroup(2, "内部错误"));
            list.Add(new LCDErrGroup(3, "电压错误"));
            list.Add(new LCDErrGroup(4, "电流错误"));
            list.Add(new LCDErrGroup(5, "温度错误"));
            list.Add(new LCDErrGroup(6, "容量错误"));
            list.Add(new LCDErrGroup(7, "循环次数错误"));
            list.Add(new LCDErrGroup(8, "参数错误"));
            list.Add(new LCDErrGroup(9, "型号错误"));
            list.Add(new LCDErrGroup(MaxIndex, "内部参数错误"));
            ListLCD = list;
        }
    }
}
