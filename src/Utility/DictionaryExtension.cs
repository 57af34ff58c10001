using System;
using System.Collections.Generic;

namespace Fennovel.BP.SmartBattery.Utility
{
    public enum DuplicateOption
    {
        Skip,
        Overwrite
    }

    /// <summary>
    /// 字典与集合扩展
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// 按键取值; 字典为null或键不存在时返回默认值
        /// </summary>
        public static TValue ValueByKey<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key)
        {
            if (dict == null || key == null) return default(TValue);
            return dict.TryGetValue(key, out TValue value) ? value : default(TValue);
        }

        /// <summary>
        /// 添加; 键已存在时按option跳过或覆盖
        /// </summary>
        public static void AddOrUpdate<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, TValue value, DuplicateOption option)
        {
            if (!dict.ContainsKey(key)) dict.Add(key, value);
            else if (option == DuplicateOption.Overwrite) dict[key] = value;
        }

        public static void ForEvery<T>(this IEnumerable<T> collection, Action<T> action)
        {
            foreach (var item in collection) action(item);
        }
    }
}
