/*
 * Holds exactly one of two possible values, a left or a right, and lets callers branch on which
 * one is held through Match.
 */
using System;

namespace Fennovel.BP.SmartBattery.Functional
{
    public class Either<TL, TR>
    {
        private readonly TL left;
        private readonly TR right;
        private readonly bool isLeft;

        public Either(TL left)
        {
            this.left = left;
            this.isLeft = true;
        }

        public Either(TR right)
        {
            this.right = right;
            this.isLeft = false;
        }

        /// <summary>
        /// Only the delegate for the stored side is invoked; the other field keeps its type's
        /// default and is never read.
        /// </summary>
        public T Match<T>(Func<TL, T> leftFunc, Func<TR, T> rightFunc) => isLeft ? leftFunc(left) : rightFunc(right);

        public static implicit operator Either<TL, TR>(TL left) => new Either<TL, TR>(left);
        public static implicit operator Either<TL, TR>(TR right) => new Either<TL, TR>(right);
    }
}
