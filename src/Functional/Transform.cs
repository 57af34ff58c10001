/*
 * Immutable value wrapper whose extension applies a function to the held value and returns the
 * result in a new wrapper, leaving the original untouched.
 */
using System;

namespace Fennovel.BP.SmartBattery.Functional
{
    public class Val<T>
    {
        public T Value { get; }
        public Val(T value)
        {
            Value = value;
        }
    }

    public static class ImmutableExtensions
    {
        public static Val<TResult> AddFunc<T, TResult>(this Val<T> monad, Func<T, TResult> func)
        {
            return new Val<TResult>(func(monad.Value));
        }
    }
}
