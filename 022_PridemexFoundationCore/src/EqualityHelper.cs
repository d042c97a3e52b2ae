/*
 * Compares values through an IEqualsTo<T> registered in IoC when one resolves, and otherwise
 * through the value's own Equals; SequenceEqualsTo applies that comparison position by position.
 */
using Pridemex.NewFramework;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.Foundation.Core
{
    public static class EqualityHelper
    {
        public static bool EqualsTo<T>(this T x, T y)
        {
            bool result = false;

            var equals = IoC.TryResolve<IEqualsTo<T>>();

            if (equals.IsNotNull())
            {
                result = equals.Equals(x, y);
            }
            else
            {
                // With no registered comparer, a null x of a reference type throws
                // NullReferenceException.
                result = x.Equals(y);
            }

            return result;
        }

        public static bool SequenceEqualsTo<T>(this IEnumerable<T> values, IEnumerable<T> otherValues)
        {
            bool result = false;

            // The result is false unless both sequences HasItems and their counts match. A null on
            // either side at any position makes the result false. Every pair is checked without
            // stopping early, so {1,2} against {1,3} gives true, then false.
            if (values.HasItems() && otherValues.HasItems() && values.Count() == otherValues.Count())
            {
                result = true;

                for (int i = 0; i < values.Count(); i++)
                {
                    var x = values.ElementAtOrDefault(i);
                    var y = otherValues.ElementAtOrDefault(i);

                    result &= (x.IsNotNull() && y.IsNotNull()) ? x.EqualsTo(y) : false;
                }
            }

            return result;
        }
    }
}
