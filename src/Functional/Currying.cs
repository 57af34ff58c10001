/*
 * Extension methods that turn a delegate taking two to five arguments into a chain of one-argument
 * delegates, so arguments can be supplied one at a time.
 */
using System;

namespace Fennovel.BP.SmartBattery.Functional
{
    /// <summary>
    /// 柯里化
    /// </summary>
    public static class Currying
    {
        public static Func<T1, Func<T2, TResult>> Curry<T1, T2, TResult>(this Func<T1, T2, TResult> function)
        {
            // Nothing runs until the last argument arrives; for example add.Curry()(2) yields a
            // delegate that later calls add(2, y), and each call reuses the captured function.
            return x => y => function(x, y);
        }

        public static Func<T1, Func<T2, Func<T3, TResult>>> Curry<T1, T2, T3, TResult>(this Func<T1, T2, T3, TResult> function)
        {
            return a => b => c => function(a, b, c);
        }

        public static Func<T1, Func<T2, Func<T3, Func<T4, TResult>>>> Curry<T1, T2, T3, T4, TResult>(this Func<T1, T2, T3, T4, TResult> function)
        {
            return a => b => c => d => function(a, b, c, d);
        }

        public static Func<T1, Func<T2, Func<T3, Func<T4, Func<T5, TResult>>>>> Curry<T1, T2, T3, T4, T5, TResult>(this Func<T1, T2, T3, T4, T5, TResult> function)
        {
            return a => b => c => d => e => function(a, b, c, d, e);
        }
    }
}
