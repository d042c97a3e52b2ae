/*
 * Checks collections of entities for duplicates and for gaps between consecutive ranges. As it
 * goes, it flags the entities involved through SetValid and returns an overall boolean.
 * Single-value uniqueness overloads compare one value with the others and skip entities that share
 * its Id. The collection-wide range overloads call those single-value overloads once per item. Gap
 * checks sort by range start, walk adjacent pairs and pass each pair to a two-entity overload that
 * flags both. The numeric gap checks return true when a gap exists, while the date and time checks
 * return true when no gap exceeds the step.
 */
namespace Pridemex.Foundation.Core.Validation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pridemex.NewFramework;

    public static class ValidatorHelper
    {
        /// <summary>
        /// Passes null through as null; any other object is turned into its string form with
        /// AsString.
        /// </summary>
        internal static string GetRuleSetName(object ruleSetName)
        {
            return ruleSetName.IsNotNull() ? ruleSetName.AsString() : null;
        }

        /// <summary>
        /// Pairwise check: a value may have no other entity with a different Id that
        /// matches it. Any such match marks the whole collection invalid.
        /// </summary>
        public static bool Unique<T>(this IEnumerable<T> values, Func<T, T, bool> predicate)
            where T : IEntity
        {
            bool valid = true;

            foreach (var value in values.GetItems())
            {
                // The Id test keeps a value from matching itself, and the predicate always gets
                // the current value as its first argument.
                var items = values.GetItems().Where(x => predicate(value, x) && x.Id != value.Id);

                // valid is a running result, so once any value has a match it stays false for the
                // rest of the loop. Matches of later values are flagged with this running result,
                // not with their own outcome.
                valid &= items.Count() < 1;

                foreach (var item in items)
                {
                    item.SetValid(valid);
                }
            }

            return valid;
        }

        /// <summary>
        /// The value may or may not be in the collection. Only the entities that match it are
        /// flagged false; the value itself is not flagged.
        /// </summary>
        public static bool Unique<T>(this IEnumerable<T> values, T value, Func<T, T, bool> predicate)
            where T : IEntity
        {
            var items = values.GetItems().Where(x => x.Id != value.Id && predicate(value, x));
            var valid = items.Count() < 1;

            foreach (var item in items)
            {
                item.SetValid(valid);
            }

            return valid;
        }

        public static bool Unique<T, TKey>(this IEnumerable<T> values, Func<T, TKey> keySelector)
            where T : IEntity
        {
            var valid = true;

            // Unlike the other overloads, grouping does not skip shared Ids. For keys A, A, B,
            // both A entities are flagged false, B is flagged true, and the result is false.
            var groups = values.GetItems().GroupBy(keySelector);

            foreach (var group in groups)
            {
                var items = group.ToList();
                var itemValid = items.Count <= 1;

                foreach (var item in items)
                {
                    item.SetValid(itemValid);
                }

                valid &= itemValid;
            }

            return valid;
        }

        /// <summary>
        /// Compares keys as strings. Like the other overloads it skips entities that share the
        /// value's Id, so a value already in the collection is not its own duplicate.
        /// </summary>
        public static bool Unique<T, TKey>(this IEnumerable<T> values, T value, Func<T, TKey> keySelector)
            where T : IEntity
        {
            // The value's key is turned into a string once. Every other key is also turned into a
            // string and compared with EquivalentTo, so keys of different types with the same
            // string form count as equal.
            var xKey = keySelector(value).AsString();
            var items = values.GetItems().Where(x => x.Id != value.Id && keySelector(x).AsString().EquivalentTo(xKey));
            var valid = items.Count() < 1;

            foreach (var item in items)
            {
                item.SetValid(valid);
            }

            return valid;
        }

        public static bool UniqueRange<T>(this IEnumerable<T> values)
            where T : IEntity, IRange
        {
            bool valid = true;
            var list = values.GetItems();

            foreach (var value in list)
            {
                // Each item is checked against the whole list, so a duplicate pair is found from
                // both sides and both entities end up flagged false.
                valid &= list.UniqueRange(value);
            }

            return valid;
        }

        public static bool UniqueRange<T>(this IEnumerable<T> values, T value)
            where T : IEntity, IRange
        {
            // ToList runs the filter once, so the count and the flagging loop see the same
            // matches.
            var items = values.GetItems().Where(x => x.IsRangeEqual(value) && x.Id != value.Id).ToList();
            var valid = items.Count() < 1;

            foreach (var item in items)
            {
                item.SetValid(valid);
            }

            return valid;
        }

        /// <summary>
        /// Same per-item pattern as UniqueRange, with IsDecimalRangeEqual deciding equality.
        /// </summary>
        public static bool UniqueDecimalRange<T>(this IEnumerable<T> values)
            where T : IEntity, IDecimalRange
        {
            bool valid = true;
            var list = values.GetItems();

            foreach (var value in list)
            {
                valid &= list.UniqueDecimalRange(value);
            }

            return valid;
        }

        public static bool UniqueDecimalRange<T>(this IEnumerable<T> values, T value)
            where T : IEntity, IDecimalRange
        {
            var items = values.GetItems().Where(x => x.IsDecimalRangeEqual(value) && x.Id != value.Id).ToList();
            var valid = items.Count() < 1;

            foreach (var item in items)
            {
                item.SetValid(valid);
            }

            return valid;
        }

        /// <summary>
        /// Same per-item pattern as UniqueRange, with IsDateRangeEqual deciding equality.
        /// </summary>
        public static bool UniqueDateRange<T>(this IEnumerable<T> values)
            where T : IEntity, IDateRange
        {
            bool valid = true;
            var list = values.GetItems();

            foreach (var value in list)
            {
                valid &= list.UniqueDateRange(value);
            }

            return valid;
        }

        public static bool UniqueDateRange<T>(this IEnumerable<T> values, T value)
            where T : IEntity, IDateRange
        {
            var items = values.GetItems().Where(x => x.IsDateRangeEqual(value) && x.Id != value.Id).ToList();
            var valid = items.Count() < 1;

            foreach (var item in items)
            {
                item.SetValid(valid);
            }

            return valid;
        }

        /// <summary>
        /// Same per-item pattern as UniqueRange, with IsTimeRangeEqual deciding equality.
        /// </summary>
        public static bool UniqueTimeRange<T>(this IEnumerable<T> values)
            where T : IEntity, ITimeRange
        {
            bool valid = true;
            var list = values.GetItems();

            foreach (var value in list)
            {
                valid &= list.UniqueTimeRange(value);
            }

            return valid;
        }

        public static bool UniqueTimeRange<T>(this IEnumerable<T> values, T value)
            where T : IEntity, ITimeRange
        {
            var items = values.GetItems().Where(x => x.IsTimeRangeEqual(value) && x.Id != value.Id).ToList();
            var valid = items.Count() < 1;

            foreach (var item in items)
            {
                item.SetValid(valid);
            }

            return valid;
        }

        public static bool HasRangeEmpty<T>(this IEnumerable<T> values, int incrementValue = 1)
            where T : IEntity, IDecimalRange
        {
            var valid = false;
            // Sorting by ValorDe puts neighbouring ranges next to each other. Because the loop
            // starts at 1, a collection with fewer than two items returns false.
            var items = values.GetItems().OrderBy(x => x.ValorDe);

            for (int i = 1; i < items.Count(); i++)
            {
                var first = items.GetItemAt(i - 1);
                var second = items.GetItemAt(i);

                // With |=, one gap anywhere makes the whole result true, and every pair is still
                // visited and flagged.
                valid |= HasRangeEmpty(first, second, incrementValue);
            }

            return valid;
        }

        public static bool HasRangeEmpty<T>(T first, T second, int incrementValues = 1)
            where T : IEntity, IDecimalRange
        {
            // True means a gap. With ValorAte 10, step 1 and a next ValorDe of 12, the check is 12
            // > 11, so both entities are flagged false and true is returned; a next ValorDe of 11
            // is contiguous.
            var valid = second.ValorDe > first.ValorAte + incrementValues;

            first.SetValid(!valid);
            second.SetValid(!valid);

            return valid;
        }

        /// <summary>
        /// Same as HasRangeEmpty, but the step is decimal so it can be fractional, such as 0.01.
        /// </summary>
        public static bool HasDecimalRangeEmpty<T>(this IEnumerable<T> values, decimal incrementValue = 1)
            where T : IEntity, IDecimalRange
        {
            var valid = false;
            var items = values.GetItems().OrderBy(x => x.ValorDe);

            for (int i = 1; i < items.Count(); i++)
            {
                var first = items.GetItemAt(i - 1);
                var second = items.GetItemAt(i);

                valid |= HasDecimalRangeEmpty(first, second, incrementValue);
            }

            return valid;
        }

        public static bool HasDecimalRangeEmpty<T>(T first, T second, decimal incrementValue = 1)
            where T : IEntity, IDecimalRange
        {
            // With step 0.01, ValorAte 9.99 and a next ValorDe of 10.00, the check is 10.00 >
            // 10.00, which is false, so there is no gap and both entities are flagged true.
            var valid = second.ValorDe > first.ValorAte + incrementValue;

            first.SetValid(!valid);
            second.SetValid(!valid);

            return valid;
        }

        public static bool HasDateRangeEmpty<T>(this IEnumerable<T> values, int incrementDays = 1)
            where T : IEntity, IDateRange
        {
            // Starts true and combines with &=, so any pair that fails makes the result false.
            // Fewer than two items return true.
            var valid = true;
            var items = values.GetItems().OrderBy(x => x.DataInicio);

            for (int i = 1; i < items.Count(); i++)
            {
                var first = items.GetItemAt(i - 1);
                var second = items.GetItemAt(i);

                valid &= HasDateRangeEmpty(first, second, incrementDays);
            }

            return valid;
        }

        public static bool HasDateRangeEmpty<T>(T first, T second, int incrementDays = 1)
            where T : IEntity, IDateRange
        {
            // True means the pair is acceptable. A first range with no DataFim is open-ended and
            // always passes. Otherwise the next DataInicio may fall at most incrementDays after
            // DataFim, and anything later flags both entities false.
            var valid = first.DataFim.IsNull() || second.DataInicio <= first.DataFim.Value.AddDays(incrementDays);

            first.SetValid(valid);
            second.SetValid(valid);

            return valid;
        }

        public static bool HasTimeRangeEmpty<T>(this IEnumerable<T> values, int incrementMinutes = 60)
            where T : IEntity, ITimeRange
        {
            var valid = true;
            // Same walk as HasDateRangeEmpty, ordered by HoraInicio, with a default step of 60
            // minutes.
            var items = values.GetItems().OrderBy(x => x.HoraInicio);

            for (int i = 1; i < items.Count(); i++)
            {
                var first = items.GetItemAt(i - 1);
                var second = items.GetItemAt(i);

                valid &= HasTimeRangeEmpty(first, second, incrementMinutes);
            }

            return valid;
        }

        public static bool HasTimeRangeEmpty<T>(T first, T second, int incrementMinutes = 60)
            where T : IEntity, ITimeRange
        {
            // With HoraFim 08:00 and the default 60 minutes, a next HoraInicio of 09:00 passes and
            // 09:30 fails. A null HoraFim always passes.
            var valid = first.HoraFim.IsNull() || second.HoraInicio <= first.HoraFim.Value.AddMinutes(incrementMinutes);

            first.SetValid(valid);
            second.SetValid(valid);

            return valid;
        }
    }
}
