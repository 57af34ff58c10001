/*
 * Optional-value wrapper with helpers that map, filter or unwrap it, each passing None along once
 * the value is missing.
 */
using System;

namespace Fennovel.BP.SmartBattery.Functional
{
    public sealed class Maybe<T>
    {
        public T Value { get; set; }
        public Maybe(T value)
        {
            Value = value;
        }
        /// <summary>
        /// A value equal to default(T) also counts as absent, so a Maybe&lt;int&gt; holding 0
        /// reports no value.
        /// </summary>
        public bool HasValue { get { return Value != null && !Value.Equals(default(T)); } }

        public static Maybe<T> None = new Maybe<T>(default(T));

    }

    public static class MaybeExtensions
    {
        public static Maybe<T> ToMaybe<T>(this T input)
        {
            return new Maybe<T>(input);
        }

        /// <summary>
        /// func runs only when a value is present, and its result is wrapped again, so a null or
        /// default result becomes absent.
        /// </summary>
        public static Maybe<TResult> Get<TInput, TResult>(this Maybe<TInput> maybe, Func<TInput, TResult> func) => maybe.HasValue ? new Maybe<TResult>(func(maybe.Value)) : Maybe<TResult>.None;

        public static Maybe<TInput> If<TInput>(this Maybe<TInput> maybe, Func<TInput, bool> func) => maybe.HasValue && func(maybe.Value) ? maybe : Maybe<TInput>.None;

        /// <summary>
        /// defaultValue is returned unchanged when no value is present, and func is not called.
        /// </summary>
        public static TResult Return<TInput, TResult>(this Maybe<TInput> maybe, Func<TInput, TResult> func, TResult defaultValue)
        {
            var result = defaultValue;
            if (maybe.HasValue)
                result = func(maybe.Value);
            return result;
        }
    }
}
