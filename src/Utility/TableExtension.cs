using System;
using System.Collections.Generic;
using System.Linq;

namespace Fennovel.BP.SmartBattery.Utility
{
    /// <summary>
    /// 数据集合扩展
    /// </summary>
    public static class TableExtension
    {
        /// <summary>
        /// 寻找第一个符合的元素,并返回索引
        /// </summary>
        /// <typeparam name="T">Type of element</typeparam>
        /// <param name="collection">目标数据集合</param>
        /// <param name="comparer">比较器</param>
        /// <returns>-1, 未找到</returns>
        public static int FirstIndex<T>(this IEnumerable<T> collection, Func<T, bool> comparer)
            where T : System.IComparable<T>
        {
            int index = 0;
            return collection?.Select(x => new { Value = x, Index = index++ })
                             .Where(e => comparer(e.Value))
                             .FirstOrDefault()?.Index ?? -1;
        }

        /// <summary>
        /// 寻找最后一个符合的元素,并返回索引
        /// </summary>
        /// <typeparam name="T">Type of element</typeparam>
        /// <param name="collection">目标数据集合</param>
        /// <param name="comparer">比较器</param>
        public static int LastIndex<T>(this IEnumerable<T> collection, Func<T, bool> comparer)
            where T : System.IComparable<T>
        {
            int index = 0;
            return collection?.Select(x => new { Value = x, Index = index++ })
                             .Where(e => comparer(e.Value))?.LastOrDefault()?.Index ?? -1;
        }


    }
}
