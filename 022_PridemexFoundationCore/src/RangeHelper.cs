/*
 * Extension methods for entities that carry integer, decimal, date or time ranges. They test
 * whether two ranges overlap, append a new range that continues from the collection's last item,
 * find the first or all ranges that hold a value or overlap a period, and measure how much of a
 * date range falls inside a window. Period lookups build a probe entity with Reflector and reuse
 * IsDateRangeEqual. The counting methods first check InRange and return 0 when it fails.
 * DateTime.MinValue widely stands for an open end.
 */
using Pridemex.NewFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.Foundation.Core
{
    public static class RangeHelper
    {
        #region Instancia

        /// <summary>
        /// Inclusive overlap test on both ends: value 10..20 and compare 20..30 overlap, because 20
        /// &lt;= 20 and 30 is not below 10.
        /// </summary>
        public static Boolean IsRangeEqual<T>(this T value, T compare) where T : IRange
        {
            return (compare.ValorDe <= value.ValorAte && !(compare.ValorAte < value.ValorDe));
        }

        public static Boolean IsDecimalRangeEqual<T>(this T value, T compare) where T : IDecimalRange
        {
            return (!(compare.ValorDe > value.ValorAte) && !(compare.ValorAte < value.ValorDe));
        }

        public static Boolean IsDateRangeEqual<T>(this T value, T compare) where T : IDateRange
        {
            // A null or MinValue end on value or a MinValue end on compare is treated as open, so
            // that side of the test cannot fail.
            return (!(compare.DataInicio > value.DataFim && value.DataFim.IsNotNull() && value.DataFim != DateTime.MinValue) && !(compare.DataFim < value.DataInicio && compare.DataFim != DateTime.MinValue));
        }

        /// <summary>
        /// Only a value.HoraFim that fails IsNotNull, or a compare.HoraFim of MinValue, is treated
        /// as open; a MinValue HoraFim on value is not.
        /// </summary>
        public static Boolean IsTimeRangeEqual<T>(this T value, T compare) where T : ITimeRange
        {
            return (!(compare.HoraInicio > value.HoraFim && value.HoraFim.IsNotNull()) && !(compare.HoraFim < value.HoraInicio && compare.HoraFim != DateTime.MinValue));
        }
        
        /// <summary>
        /// Only ValorDe is set, so ValorAte keeps whatever the new instance was created with. An
        /// empty collection starts at 0; otherwise the last ValorAte of 99 with the default
        /// increment gives 100.
        /// </summary>
        public static void AddNewRange<T>(this ICollection<T> value, Int32 incrementValues = 1) where T : IEntity, IRange
        {
            var item = Reflector.CreateInstance<T>();

            var last = 0;

            if (value.AnyItem())
            {
                last = value.GetLastItem(item).ValorAte + incrementValues;
            }

            item.ValorDe = last;

            value.AddItem(item);
        }

        /// <summary>
        /// Same as AddNewRange with decimals; an empty collection starts at 0M.
        /// </summary>
        public static void AddNewDecimalRange<T>(this ICollection<T> value, Decimal incrementValues = 1M) where T : IEntity, IDecimalRange
        {
            var item = Reflector.CreateInstance<T>();

            Decimal last = 0;

            if (value.AnyItem())
            {
                last = value.GetLastItem(item).ValorAte + incrementValues;
            }

            item.ValorDe = last;

            value.AddItem(item);
        }

        /// <summary>
        /// The new start comes from the last item's start, not its end: a last start of day D gives
        /// D plus incrementDays. An empty collection yields a MinValue start.
        /// </summary>
        public static void AddNewDateRange<T>(this ICollection<T> value, Int32 incrementDays = 1) where T : IEntity, IDateRange
        {
            var item = Reflector.CreateInstance<T>();

            var last = DateTime.MinValue;

            if (value.AnyItem())
            {
                last = value.GetLastItem(item).DataInicio.AddDays(@incrementDays);
            }

            item.DataInicio = last;

            value.AddItem(item);
        }

        /// <summary>
        /// The new start is the last start plus incrementMinutes, 60 by default; an empty
        /// collection starts at MinValue.
        /// </summary>
        public static void AddNewTimeRange<T>(this ICollection<T> value, Int32 incrementMinutes = 60) where T : IEntity, ITimeRange
        {
            var item = Reflector.CreateInstance<T>();

            var last = DateTime.MinValue;

            if (value.AnyItem())
            {
                last = value.GetLastItem(item).HoraInicio.AddMinutes(@incrementMinutes);
            }

            item.HoraInicio = last;

            value.AddItem(item);
        }

        #endregion

        #region IRange

        public static T GetRangeOrDefault<T>(this IEnumerable<T> ranges, Int32 value) where T : IEntity, IRange
        {
            return ranges.GetRangeOrDefault(value, default(T));
        }

        /// <summary>
        /// Returns the first match in enumeration order, so with overlapping ranges the earlier
        /// item wins; both ends are inclusive.
        /// </summary>
        public static T GetRangeOrDefault<T>(this IEnumerable<T> ranges, Int32 value, T defaultValue) where T : IEntity, IRange
        {
            return ranges.FirstOrDefault(x => x.ValorDe <= value && !(x.ValorAte < value), defaultValue);
        }

        #endregion

        #region IDecimalRange

        public static T GetDecimaRangeOrDefault<T>(this IEnumerable<T> ranges, Decimal value) where T : IEntity, IDecimalRange
        {
            return ranges.GetDecimaRangeOrDefault(value, default(T));
        }

        /// <summary>
        /// Both ends are inclusive; with no match the caller's defaultValue is returned.
        /// </summary>
        public static T GetDecimaRangeOrDefault<T>(this IEnumerable<T> ranges, Decimal value, T defaultValue) where T : IEntity, IDecimalRange
        {
            return ranges.FirstOrDefault(x => x.ValorDe <= value && x.ValorAte >= value, defaultValue);
        }

        #endregion

        #region IDateRange

        public static T GetDateRangeOrDefault<T>(this IEnumerable<T> ranges, DateTime value) where T : IEntity, IDateRange
        {
            return ranges.GetDateRangeOrDefault(value, default(T));
        }

        public static T GetDateRangeOrDefault<T>(this IEnumerable<T> ranges, DateTime value, T defaultValue) where T : IEntity, IDateRange
        {
            // Only a MinValue DataFim counts as open here; a null DataFim fails the end test, so
            // that range never matches.
            return ranges.FirstOrDefault(x => x.DataInicio <= value && (x.DataFim == DateTime.MinValue || x.DataFim >= value), defaultValue);
        }

        /// <summary>
        /// x is passed as value and the probe as compare, so a null or MinValue valueMax leaves the
        /// period open-ended; the result is the first range that overlaps valueMin..valueMax.
        /// </summary>
        public static T GetDateRangeOrDefault<T>(this IEnumerable<T> ranges, DateTime valueMin, DateTime? valueMax, T defaultValue) where T : IEntity, IDateRange
        {
            var compare = Reflector.CreateInstance<T>();
            compare.DataInicio = valueMin;
            compare.DataFim = valueMax;

            return ranges.FirstOrDefault(x => IsDateRangeEqual(x, compare), defaultValue);
        }

        #endregion

        #region ITimeRange

        public static T GetTimeRangeOrDefault<T>(this IEnumerable<T> ranges, DateTime value) where T : IEntity, IDateRange
        {
            return ranges.GetDateRangeOrDefault(value, default(T));
        }

        public static T GetTimeRangeOrDefault<T>(this IEnumerable<T> ranges, DateTime value, T defaultValue) where T : IEntity, IDateRange
        {
            return ranges.FirstOrDefault(x => x.DataInicio <= value && x.DataFim >= value, defaultValue);
        }

        #endregion

        #region IRange

        /// <summary>
        /// Same containment test as GetRangeOrDefault, but it yields every match, not just the
        /// first.
        /// </summary>
        public static IEnumerable<T> GetManyRanges<T>(this IEnumerable<T> ranges, Int32 value) where T : IEntity, IRange
        {
            return ranges.GetItemsWhere(x => x.ValorDe <= value && !(x.ValorAte < value));
        }

        public static IEnumerable<T> GetManyDecimalRanges<T>(this IEnumerable<T> ranges, Int32 value) where T : IEntity, IDecimalRange
        {
            return ranges.GetItemsWhere(x => x.ValorDe <= value && x.ValorAte >= value);
        }

        #endregion

        #region IDateRange

        public static IEnumerable<T> GetManyDateRanges<T>(this IEnumerable<T> ranges, DateTime value) where T : IEntity, IDateRange
        {
            return ranges.GetItemsWhere(x => x.DataInicio <= value && (x.DataFim == DateTime.MinValue || x.DataFim >= value));
        }

        /// <summary>
        /// Yields every range overlapping valueMin..valueMax under the same open-end rules as the
        /// single-result overload.
        /// </summary>
        public static IEnumerable<T> GetManyDateRanges<T>(this IEnumerable<T> ranges, DateTime valueMin, DateTime? valueMax) where T : IEntity, IDateRange
        {
            var compare = Reflector.CreateInstance<T>();
            compare.DataInicio = valueMin;
            compare.DataFim = valueMax;

            return ranges.GetItemsWhere(x => IsDateRangeEqual(x, compare));
        }

        #endregion

        #region ITimeRange

        /// <summary>
        /// Both ends are inclusive and there is no open-end case, so a MinValue HoraFim matches
        /// nothing after MinValue.
        /// </summary>
        public static IEnumerable<T> GetManyTimeRanges<T>(this IEnumerable<T> ranges, DateTime value) where T : IEntity, ITimeRange
        {
            return ranges.GetItemsWhere(x => x.HoraInicio <= value && x.HoraFim >= value);
        }

        #endregion

        #region IDateRange

        /// <summary>
        /// A null max becomes MinValue and then means no upper limit. A null or MinValue-start
        /// entity is never in range. With min at day 5, max null, and a range from day 1 with a
        /// MinValue end, the result is true.
        /// </summary>
        public static Boolean InRange<T>(this T e, DateTime min, DateTime? max) where T : IDateRange
        {
            var maxValue = max.GetValueOrDefault();

            return ((e.IsNotNull() && e.DataInicio != DateTime.MinValue) && (maxValue == DateTime.MinValue || e.DataInicio <= maxValue) && (e.DataFim == DateTime.MinValue || e.DataFim >= min));
        }

        /// <summary>
        /// Returns 0 unless InRange holds. Otherwise the range start is combined with inicio and
        /// the range end with fim through GetMajor and GetMinor before TimeHelper measures them; a
        /// null DataFim becomes MinValue first.
        /// </summary>
        public static Int32 CalculateTime<T>(this T e, DateTime inicio, DateTime? fim) where T : IDateRange
        {
            Int32 result = 0;

            if (InRange(e, inicio, fim))
            {
                var p1 = e.DataInicio.GetMajor(inicio);
                var p2 = e.DataFim.GetValueOrDefault().GetMinor(fim);

                result = TimeHelper.CalculateTime(p1, p2);
            }

            return result;
        }

        /// <summary>
        /// Same gating and clipping as CalculateTime, but it counts work days through
        /// TimeHelper.GetWorkDays.
        /// </summary>
        public static Int32 GetWorkDays<T>(this T e, DateTime inicio, DateTime? fim) where T : IDateRange
        {
            Int32 result = 0;

            if (InRange(e, inicio, fim))
            {
                var p1 = inicio.GetMajor(e.DataInicio);
                var p2 = e.DataFim.GetValueOrDefault().GetMinor(fim);

                result = TimeHelper.GetWorkDays(p1, p2);
            }

            return result;
        }

        /// <summary>
        /// Counts over the entity's whole range with no window; a null entity gives 0.
        /// </summary>
        public static Int32 GetWorkDays<T>(this T e) where T : IDateRange
        {
            return (e.IsNotNull()) ? TimeHelper.GetWorkDays(e.DataInicio, e.DataFim) : 0;
        }

        /// <summary>
        /// Counts calendar days over the whole range through DateHelper; a null entity gives 0.
        /// </summary>
        public static Int32 GetDays<T>(this T e) where T : IDateRange
        {
            return (e.IsNotNull()) ? DateHelper.GetDays(e.DataInicio, e.DataFim) : 0;
        }

        #endregion
    }
}
