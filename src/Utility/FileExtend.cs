/*
 * Reads text through a StreamReader three ways: as non-empty lines, as a key/value dictionary, and
 * as lines split into fields with progress reports. Lines are pulled lazily with ReadLine, and
 * empty lines are skipped.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Fennovel.BP.SmartBattery.Utility
{
    static class FileExtend
    {

        static string GetSplitter(char splitter)
        {
            // 分割符,为不可见字符，指:空格、制表符、换行符、回车符、垂直制表符、换页符，使用时要注意
            switch (splitter)
            {
                case '\t':
                    return "\t";
                case '\n':
                    return "\n";
                case '\r':
                    return "\r";
                case '\0':
                    return "\0";
                case '\v':
                    return "\v";
                case '\f':
                    return "\f";
                default:
                    break;
            }

            return splitter.ToString();
        }


        public static Dictionary<string, string> CreateFileDict(this StreamReader reader, char splitter = '=')
        {
            var dict = new Dictionary<string, string>();
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            // Each line is split at every splitter. Lines with fewer than two parts are dropped,
            // and parts after the second are ignored, so "a=b=c" maps "a" to "b".
            reader.ReadAllLines()
                 .Select(line => line.Split(splitter))
                 .Where(items => items.Length > 1)
                 .ForEvery(item => dict.AddOrUpdate(item[0], item[1], DuplicateOption.Skip));
            return dict;
        }

        public static IEnumerable<String> ReadAllLines(this StreamReader reader)
        {
            // Seeding with the empty string lets the loop run before the first read; the empty
            // check then drops both this seed and blank lines.
            var line = string.Empty;
            while (line != null)
            {
                if(line != string.Empty)
                    yield return line;
                line = reader.ReadLine();
            }
        }

        public static IEnumerable<string[]> GetAllLines(this StreamReader reader, char splitter = ' ',ProgressBarDelegate<long> probar = null, long fileLen = -1)
        {
            long fileIndex = 0;

            var line = string.Empty;
            while (line != null)
            {
                // fileIndex adds each line's character count, without line terminators, so the
                // value reported against fileLen can end short of a byte length.
                fileIndex += line.Length;
                if (line == string.Empty)
                {
                    line = reader.ReadLine();
                    continue;
                }
                if (probar != null)
                    probar(fileIndex,fileLen);
                // Runs of the splitter collapse to one space before the split on ' '. With ',' as
                // splitter, ",a,,b c" becomes " a b c" and yields "", "a", "b", "c", since
                // existing spaces also split.
                line = Regex.Replace(line, '[' + GetSplitter(splitter) + "]+", " ");
                yield return line.Split(' ');
                line = reader.ReadLine();
            }
        }
    }
}
