/*
 * Builds a fluent switch over a value as a chain of nodes that share one head. Each case or
 * default call stores its predicate and action on the current node and appends a node holding that
 * case's result value. Eval tests predicates from the head on, runs the chosen node's action and
 * returns the following node, whose value is the result.
 */
using System;

namespace Fennovel.BP.SmartBattery.Functional
{
    public class Pattern
    {

    }

    public class Pattern<T> : Pattern
    {
        private Func<T, bool> func = null;
        private Action<T> action = null;
        public readonly T value = default(T);
        /// <summary>
        /// False only for Null; every case method called on Null returns Null again.
        /// </summary>
        public readonly bool hasValue = false;
        private bool hasNext = false;
        private Pattern<T> next = null;
        /// <summary>
        /// Shared by all nodes of a chain, so Eval starts from the head whichever node it is called
        /// on.
        /// </summary>
        private Pattern<T> header = null;
        public static Pattern<T> Null = new Pattern<T>();
        private Pattern() { }
        public Pattern(T value)
        {
            this.value = value;
            this.hasValue = true;
        }

        public void SetHeader(Pattern<T> header)
        {
            this.header = header;
        }

        /// <summary>
        /// Example: 5.Switch().CaseReturn(x =&gt; x &gt; 3, 10).DefaultReturn(0).Eval() matches at
        /// the head and returns the node holding 10; with 1 the head fails, the default breaks, and
        /// 0 is returned.
        /// </summary>
        public Pattern<T> CaseReturn(Func<T, bool> func, T value)
        {
            if (!hasValue)
                return Pattern<T>.Null;
            this.func = func;
            var pattern = new Pattern<T>(value);
            next = pattern;
            hasNext = true;
            pattern.header = header;
            return pattern;
        }

        public Pattern<T> CaseReturn(Func<T, bool> func)
        {
            return CaseReturn(func, value);
        }

        public Pattern<T> CaseRun(Func<T, bool> func, Action<T> action, T value)
        {
            if (!hasValue)
                return Pattern<T>.Null;
            this.func = func;
            this.action = action;
            var pattern = new Pattern<T>(value);
            pattern.header = header;
            next = pattern;
            hasNext = true;
            return pattern;
        }

        public Pattern<T> CaseRun(Func<T, bool> func, Action<T> action)
        {
            return CaseRun(func, action, value);
        }

        public Pattern<T> DefaultRun(Action<T> action, T value)
        {
            if (!hasValue)
                return Pattern<T>.Null;
            // A null predicate makes Eval stop here, since it counts as a match.
            this.func = null;
            this.action = null;
            var pattern = new Pattern<T>(value);
            pattern.header = header;
            next = pattern;
            hasNext = true;
            this.action = action;
            return pattern;
        }

        public Pattern<T> DefaultRun(Action<T> action)
        {
            return DefaultRun(action, value);
        }

        public Pattern<T> DefaultReturn(T value)
        {
            if (!hasValue)
                return Pattern<T>.Null;
            this.func = null;
            this.action = null;
            var pattern = new Pattern<T>(value);
            pattern.header = header;
            next = pattern;
            hasNext = true;
            return pattern;
        }

        public Pattern<T> DefaultReturn()
        {
            return DefaultReturn(value);
        }

        public Pattern<T> Eval()
        {
            Pattern<T> pattern = header;
            while (pattern.hasNext)
            {
                // Every predicate is given the head's value, the one passed to Switch.
                var result = pattern?.func?.Invoke(header.value);
                if (result is null || (bool)result)
                {
                    break;
                }
                pattern = pattern.next;
            }
            if (pattern.action is object)
            {
                // At the head this is the switched value; further on it is the previous case's
                // result value.
                pattern.action(pattern.value);
            }
            // With no match and no default, the last node is returned.
            return pattern.hasNext ? pattern.next : pattern;
        }
    }

    public static class PatternExtention
    {
        public static Pattern<T> Switch<T>(this T value)
        {
            var pattern = new Pattern<T>(value);
            pattern.SetHeader(pattern);
            return pattern;
        }
    }
}
