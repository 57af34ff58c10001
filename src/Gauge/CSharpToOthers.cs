/*
 * Reads tab-separated rows from a file and builds a static table that maps the sixth column to the
 * fifth. A row is kept only when its second column equals the chosen temperature and its fourth
 * column is zero. DictionaryInit must run first because the table starts null, and repeated
 * extractions keep adding to the same table.
 */
using System.Collections.Generic;

namespace Fennovel.BP.SmartBattery.Gauge
{
    class CSharpToOthers
    {
        #region 数据提取
        private static Dictionary<int, int> dictOCV2DOD = null;
        /// <summary>
        /// Lines are read lazily as the caller iterates. Empty lines are skipped, and each
        /// remaining line is split on the given character.
        /// </summary>
        private static IEnumerable<string[]> EnumFileLines(string filename, char spliter)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(filename);
            reader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            string line = string.Empty;
            while (line != null)
            {
                if (line == string.Empty)
                {
                    line = reader.ReadLine();
                    continue;
                }
                else
                    yield return line.Split(spliter);
                line = reader.ReadLine();
            }
        }

        public static void DictionaryInit()
        {
            dictOCV2DOD = new Dictionary<int, int>();
        }

        public static void OCV2DOD_DataExtract(double temper, string filename)
        {
            foreach (var item in EnumFileLines(filename, '\t'))
            {
                double temperature = double.NaN;
                int ZIC = 0, DOD0 = 0, QCHG0 = 0;
                // Rows with fewer than six fields throw IndexOutOfRangeException; rows whose
                // fields don't parse are skipped.
                if (!double.TryParse(item[1], out temperature))
                    continue;
                if (temperature != temper)
                    continue;
                if (!int.TryParse(item[3], out ZIC))
                    continue;
                if (ZIC != 0)
                    continue;
                if (!int.TryParse(item[4], out DOD0))
                    continue;
                if (!int.TryParse(item[5], out QCHG0))
                    continue;
                // For a repeated QCHG0 key, the first matching row wins.
                if (dictOCV2DOD.ContainsKey(QCHG0))
                    continue;
                dictOCV2DOD.Add(QCHG0, DOD0);
            }
        }
        #endregion
    }
}
