/*
 * Wraps either a computed value or the exception that stopped it, and chains such results so later
 * steps run only after earlier ones succeed. The SelectMany extensions make the type usable in
 * LINQ query syntax, where the first exception met is carried to the end instead of being thrown.
 */
using System;
using System.Linq;

namespace Fennovel.BP.SmartBattery.Functional
{
    public class Exceptional<T>
    {
        public bool HasException { get; }
        public Exception ExInstance { get; }
        public T Value { get; }

        public Exceptional(T value)
        {
            HasException = false;
            Value = value;
        }

        public Exceptional(Exception exception)
        {
            HasException = true;
            ExInstance = exception;
        }

        /// <summary>
        /// Any exception thrown by getValue is captured rather than rethrown, and Value is then
        /// left at its default.
        /// </summary>
        public Exceptional(Func<T> getValue)
        {
            try
            {
                Value = getValue();
                HasException = false;
            }
            catch (Exception ex)
            {
                ExInstance = ex;
                HasException = true;
            }
        }

        /// <summary>
        /// A failed result prints only the exception type's name, for example
        /// DivideByZeroException, and never its message.
        /// </summary>
        public override string ToString() => HasException ? ExInstance.GetType().Name : (Value == null ? "null" : Value.ToString());

        public static Exceptional<T> From(T value) => value.ToExceptional();

        public static Exceptional<T> Execute(Func<T> getValue) => getValue.ToExceptional();
    }

    public static class ExceptionalMonadExtensions
    {
        public static Exceptional<T> ToExceptional<T>(this T value) => new Exceptional<T>(value);
        public static Exceptional<T> ToExceptional<T>(this Func<T> getValue) => new Exceptional<T>(getValue);

        /// <summary>
        /// On failure k is skipped, and only the exception is copied into a result of the new type.
        /// </summary>
        public static Exceptional<U> SelectMany<T, U>(this Exceptional<T> value, Func<T, Exceptional<U>> k) => value.HasException ? new Exceptional<U>(value.ExInstance) : k(value.Value);

        public static Exceptional<V> SelectMany<T, U, V>(this Exceptional<T> value, Func<T, Exceptional<U>> k, Func<T, U, V> m)
        {
            // This is the query-syntax form: m combines both successful values, and a failure in
            // either step ends the chain.
            return value.SelectMany((t) => k(t).SelectMany((u) => m(t, u).ToExceptional()));
        }
    }
}
