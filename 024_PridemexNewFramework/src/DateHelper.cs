using System;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Provides simple routines to handle datetime purposes.
    /// </summary>
    public static class DateHelper
    {
        /// <summary>
        /// Returns the date elements that represents current Date and Time.
        /// </summary>
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Represents the smallest reliable possible value of DateTime.
        /// </summary>
        public static DateTime MinValue
        {
            get { return new DateTime(1900, 1, 1, 0, 0, 0); }
        }

        /// <summary>
        /// Represents the largest possible value of DateTime.
        /// </summary>
        public static DateTime MaxValue
        {
            get { return DateTime.MaxValue; }
        }

        public static DateTime NowBase
        {
            get
            {
                // This is resolved from the container on every access. When no IDateSelector is
                // registered, it falls back to the system clock and limits.
                var selector = IoC.TryResolve<IDateSelector>();
                if (selector.IsNotNull())
                {
                    return selector.GetNow();
                }
                return DateTime.Now;
            }
        }

        public static DateTime MinBase
        {
            get
            {
                var selector = IoC.TryResolve<IDateSelector>();
                if (selector.IsNotNull())
                {
                    return selector.GetMin();
                }
                return DateTime.MinValue;
            }
        }

        public static DateTime MaxBase
        {
            get
            {
                var selector = IoC.TryResolve<IDateSelector>();
                if (selector.IsNotNull())
                {
                    return selector.GetMax();
                }
                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Returns the date of the first day of the given month/year
        /// </summary>
        public static DateTime GetFirstDayOfMonth(int year, int moth)
        {
            return new DateTime(year, moth, 1);
        }

        /// <summary>
        /// Returns the date of the first day of the date's month
        /// </summary>
        public static DateTime GetFirstDayOfMonth(this DateTime date)
        {
            return GetFirstDayOfMonth(date.Year, date.Month);
        }

        /// <summary>
        /// Returns the date of the last day of the date's month
        /// </summary>
        public static DateTime GetLastDayOfMonth(this DateTime date)
        {
            return GetLastDayOfMonth(date.Year, date.Month);
        }

        /// <summary>
        /// Returns the date of the first day of the date's year
        /// </summary>
        public static DateTime GetFirstDayOfYear(this DateTime date)
        {
            return GetFirstDayOfMonth(date.Year, 1);
        }

        /// <summary>
        /// Returns the later of the two dates
        /// </summary>
        public static DateTime GetMajor(this DateTime date, DateTime other)
        {
            return date > other ? date : other;
        }

        /// <summary>
        /// Returns the earlier of the two dates
        /// </summary>
        public static DateTime GetMinor(this DateTime date, DateTime other)
        {
            return date < other ? date : other;
        }

        /// <summary>
        /// Returns the earlier of the two dates; an absent other date leaves the date as it is
        /// </summary>
        public static DateTime GetMinor(this DateTime date, DateTime? other)
        {
            return other.HasValue ? date.GetMinor(other.Value) : date;
        }

        /// <summary>
        /// Returns date of the first hour of the day
        /// </summary>
        public static DateTime GetFirstHourOfDay(int year, int moth, int day)
        {
            return new DateTime(year, moth, day, 00, 00, 00);
        }

        /// <summary>
        /// Returns the date of the last day of the given month/year
        /// </summary>
        public static DateTime GetLastDayOfMonth(int year, int moth)
        {
            // DaysInMonth handles leap years; for example, 2024/2 gives the 29th.
            return new DateTime(year, moth, DateTime.DaysInMonth(year, moth));
        }

        /// <summary>
        /// Returns date of the last hour of the day
        /// </summary>
        public static DateTime GetLastHourOfDay(int year, int moth, int day)
        {
            return new DateTime(year, moth, day, 23, 59, 59);
        }

        /// <summary>
        /// Gets the age according to given date.
        /// </summary>
        public static int GetAge(this DateTime dateOfBirth)
        {
            return GetAge(dateOfBirth, Now);
        }

        /// <summary>
        /// Gets the age according to given date.
        /// </summary>
        public static int GetAge(this DateTime dateOfBirth, DateTime toDate)
        {
            return GetYears(dateOfBirth, toDate);
        }

        /// <summary>
        /// Gets the date milliseconds according to given date.
        /// </summary>
        public static int GetMilliseconds(this DateTime fromDate, DateTime? toDate)
        {
            var count = 0;
            // A null toDate becomes DateTime.MinValue, which is never later than fromDate, so the
            // result is 0.
            var tempDate = toDate ?? default(DateTime);
            if (tempDate > fromDate)
            {
                // This takes the total elapsed milliseconds between the two dates. The Seconds,
                // Minutes and Hours methods below do the same with their own units.
                count = (int)tempDate.Subtract(fromDate).TotalMilliseconds;
            }

            return count;
        }

        /// <summary>
        /// Gets the date seconds according to given date.
        /// </summary>
        public static int GetSeconds(this DateTime fromDate, DateTime? toDate)
        {
            var count = 0;
            var tempDate = toDate ?? default(DateTime);
            if (tempDate > fromDate)
            {
                count = (int)tempDate.Subtract(fromDate).TotalSeconds;
            }

            return count;
        }

        /// <summary>
        /// Gets the date minutes according to given date.
        /// </summary>
        public static int GetMinutes(this DateTime fromDate, DateTime? toDate)
        {
            var count = 0;
            var tempDate = toDate ?? default(DateTime);
            if (tempDate > fromDate)
            {
                count = (int)tempDate.Subtract(fromDate).TotalMinutes;
            }

            return count;
        }

        /// <summary>
        /// Gets the date hours according to given date.
        /// </summary>
        public static int GetHours(this DateTime fromDate, DateTime? toDate)
        {
            var count = 0;
            var tempDate = toDate ?? default(DateTime);
            if (tempDate > fromDate)
            {
                count = (int)tempDate.Subtract(fromDate).TotalHours;
            }

            return count;
        }

        /// <summary>
        /// Gets the date days according to given date.
        /// </summary>
        public static int GetDays(this DateTime fromDate, DateTime? toDate, bool allowNegative = false)
        {
            var count = 0;
            var tempDate = toDate ?? default(DateTime);
            // With allowNegative, a null toDate produces a large negative count measured from year
            // 1.
            if (allowNegative || tempDate > fromDate)
            {
                // The time of day of toDate is dropped; for example, from 1 Jan 10:00 to 3 Jan
                // 09:00 counts as 1 day.
                count = tempDate.Date.Subtract(fromDate).Days;
            }

            return count;
        }

        /// <summary>
        /// Gets the date months according to given date.
        /// </summary>
        public static int GetMonths(this DateTime fromDate, DateTime? toDate)
        {
            var count = 0;
            var tempDate = toDate ?? default(DateTime);
            if (tempDate > fromDate)
            {
                // Calendar months, so 1 February to 1 March counts one month.
                count = (tempDate.Year - fromDate.Year) * 12 + tempDate.Month - fromDate.Month;
                if (tempDate.Date < fromDate.Date.AddMonths(count))
                {
                    count--;
                }
            }

            return count;
        }

        /// <summary>
        /// Gets the date months according to given date.
        /// </summary>
        public static int GetMonths(this TimeSpan timespan)
        {
            var count = 0;
            if (timespan.IsNotDefault())
            {
                // 30.436875 is 365.2425 divided by 12, the mean Gregorian month. For example, 61
                // days gives (int)2.004, which is 2.
                return (int)(timespan.TotalDays / 30.436875);
            }

            return count;
        }

        /// <summary>
        /// Gets the date years according to given date.
        /// </summary>
        public static int GetYears(this DateTime fromDate, DateTime? toDate)
        {
            var count = 0;
            var tempDate = toDate ?? default(DateTime);
            if (tempDate > fromDate)
            {
                // Calendar years, so an age goes up on the birthday itself.
                count = tempDate.Year - fromDate.Year;
                if (tempDate.Date < fromDate.Date.AddYears(count))
                {
                    count--;
                }
            }

            return count;
        }

        /// <summary>
        /// Gets the date years according to given date.
        /// </summary>
        public static int GetYears(this TimeSpan timespan)
        {
            var count = 0;
            if (timespan.IsNotDefault())
            {
                // The result is truncated, so a birthday is counted only once the full average
                // year has elapsed.
                count = (int)(timespan.TotalDays / 365.2425);
            }

            return count;
        }

        /// <summary>
        /// Gets the count of review weekday.
        /// </summary>
        public static int GetWeekdays(this DateTime fromDate, DateTime? toDate)
        {
            return fromDate.GetWeekdays(toDate, fromDate.DayOfWeek);
        }

        /// <summary>
        /// Gets the count of review weekday.
        /// </summary>
        public static int GetWeekdays(this DateTime fromDate, DateTime? toDate, DayOfWeek weekday)
        {
            var count = 0;

            var tempDate = toDate ?? default(DateTime);
            // Both ends are inclusive. Without a weekday argument, the day of week of fromDate is
            // counted, so a 7-day span gives 1 and an 8-day span gives 2.
            for (; fromDate <= tempDate; fromDate = fromDate.AddDays(1))
            {
                if (fromDate.DayOfWeek == weekday)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
