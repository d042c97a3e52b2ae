/*
 * Measures date periods on a 30-day-month, 365-day-year basis. GetTimeValue subtracts the two
 * dates as yyyyMMdd integers and repairs the borrows, giving a six-digit years-months-days string.
 * SplitTime parses that string, and CalculateTime, the Get*OfTime helpers and TimeFormat all build
 * on the split. The int overloads go the other way, breaking a day count into the same three
 * parts. GetWorkDays counts the days of a period that fall inside the start date's month.
 */
using System;
using Pridemex.NewFramework;
namespace Pridemex.Foundation.Core
{
    public static class TimeHelper
    {
        /// <summary>
        /// These bases work in both directions: day counts are split by 365 and 30, and split parts
        /// are recombined as years*365 + months*30 + days.
        /// </summary>
        public const int DaysInYear = 365;
        public const int WeekInYear = 55;
        public const int DaysInMonth = 30;
        public const int MonthsInYear = 12;

        public static int GetWorkDays(this DateTime fromDate, DateTime? toDate)
        {
            // A MinValue start date counts as unset and yields 0; otherwise one is added to what
            // GetDays returns.
            return fromDate != DateTime.MinValue ? fromDate.GetDays(toDate) + 1 : 0;
        }
        /// <summary>
        /// Only the part of the period inside fromDate's month is counted. The period must overlap
        /// that month, and its bounds come from GetMajor against the month's first day and GetMinor
        /// against its last day.
        /// </summary>
        public static int GetWorkDays(this DateTime fromDate, DateTime? toDate, bool isBase30Days)
        {
            var workdays = 0;
            var fromDateFirstDayOfMonth = fromDate.GetFirstDayOfMonth();
            var fromDateLastDayOfMonth = fromDate.GetLastDayOfMonth();
            var auxToDate = toDate.GetValueOrDefault() != DateTime.MinValue ? toDate.GetValueOrDefault() : fromDateLastDayOfMonth;

            // A null toDate makes this lifted comparison false, so the result is 0 even though
            // auxToDate has a fallback.
            if (toDate >= fromDateFirstDayOfMonth && fromDate <= fromDateLastDayOfMonth)
            {
                var dateMajor = fromDate.GetMajor(fromDateFirstDayOfMonth);
                var dateMinor = auxToDate.GetMinor(fromDateLastDayOfMonth);
                workdays = dateMajor.GetWorkDays(dateMinor);
                // With isBase30Days, a month whose length differs from 30 is corrected by 30 minus
                // that length. If DaysInMonth() returns 28, the count gains 2; if it returns 31,
                // the count loses 1. A zero count stays 0.
                if (isBase30Days && fromDateLastDayOfMonth.Day == fromDateLastDayOfMonth.DaysInMonth() && fromDateLastDayOfMonth.Day != DaysInMonth)
                {
                    var diff = DaysInMonth - fromDateLastDayOfMonth.DaysInMonth();
                    workdays += workdays > 0 ? diff : 0;
                }
            }
            return workdays;
        }

        public static string TimeFormat(this DateTime fromDate, DateTime? toDate)
        {
            return TimeFormat(GetTimeValue(fromDate, toDate));
        }
        public static string TimeFormat(this int days)
        {
            return TimeFormat(GetTimeValue(days));
        }
        public static string TimeFormat(this string value)
        {
            // The spaces in this custom format are literals, so 10215 becomes "01 02 15".
            return value.AsInt().ToString("00 00 00");
        }

        /// <summary>
        /// Rebuilds a day total from the split parts; 0 years, 11 months and 30 days give 360.
        /// </summary>
        public static int CalculateTime(this DateTime fromDate, DateTime? toDate)
        {
            var result = 0;
            int years, months, days;
            SplitTime(fromDate, toDate, out years, out months, out days);
            result += years * DaysInYear;
            result += months * DaysInMonth;
            result += days;

            return result;
        }

        public static int GetDaysOfTime(this DateTime fromDate, DateTime? toDate)
        {
            int years, months, days;
            SplitTime(fromDate, toDate, out years, out months, out days);
            return days;
        }
        public static int GetYearsOfTime(this DateTime fromDate, DateTime? toDate)
        {
            int years, months, days;
            SplitTime(fromDate, toDate, out years, out months, out days);
            return years;
        }
        public static int GetMonthsOfTime(this DateTime fromDate, DateTime? toDate)
        {
            int years, months, days;
            SplitTime(fromDate, toDate, out years, out months, out days);
            return months;
        }

        private static string GetTimeValue(DateTime fromDate, DateTime? toDate)
        {
            var valor = 0;

            // The end of the current month replaces a missing toDate. The check below still needs
            // toDate >= fromDate, so a null toDate returns "000000".
            var auxToDate = toDate.GetValueOrDefault() != DateTime.MinValue ? toDate.GetValueOrDefault() : DateTime.Now.GetLastDayOfMonth();

            if (fromDate != DateTime.MinValue && toDate >= fromDate)
            {
                var fromValor = fromDate.ToString("yyyyMMdd").ToInt();
                var toValor = auxToDate.ToString("yyyyMMdd").ToInt();
                // The end day decides the inclusive extra day added at the end: one day is added
                // unless the period ends on day 31.
                var diaToValor = auxToDate.ToString("dd").ToInt();

                // The subtraction leaves years, months and days in digit pairs, e.g. 20170131 -
                // 20160201 = 9930.
                valor = toValor - fromValor;

                var str = valor.ToString().PadLeft(6, '0');
                // valorMeses is read from the last pair, which holds days, and valorAnos from the
                // middle pair, which holds months.
                var valorMeses = str.Substring(4, 2).ToInt();
                var valorAnos = str.Substring(2, 2).ToInt();

                // A borrow leaves an impossible pair. Borrowing a month puts 100 in place of 30 in
                // the day pair, so 70 is removed. Borrowing a year puts 100 in place of 12 in the
                // month pair, so 8800 is removed. For "009930" the month pair is 99, giving 9930 -
                // 8800 = 1130; the end day is 31, so nothing is added and the result is 11 months
                // 30 days.
                if (valorMeses > DaysInMonth || valorAnos > MonthsInYear)
                {
                    // No caso do DEPARTAMENTO PESSOAL há uma regra que que todo dia 31 é considerado dia 30
                    //      todo mês de 31 dias ou 29/02 eu desconsidero
                    if (valorMeses > DaysInMonth) { valor -= 70; }
                    if (valorAnos > MonthsInYear) { valor -= 8800; }
                }

                // Estou começando a contar 1 dia a mais caso o último dia faça parte do periodo 01/02 - 31/01
                // No caso do camarada que fez estágio em 01/02/2016 a 31/01/2017 device-se pagar 12 meses, ou seja, 360 dias.
                valor += diaToValor > 30 ? 0 : 1;
            }

            return valor.ToString().PadLeft(6, '0');
        }

        /// <summary>
        /// Performs the same split as the out overload, packed as (years, months, days).
        /// </summary>
        public static Tuple<int, int, int> SplitTime(DateTime fromDate, DateTime? toDate)
        {
            int years = 0, months = 0, days = 0;
            SplitTime(fromDate, toDate, out years, out months, out days);

            var item = Tuple.Create(years, months, days);
            return item;
        }
        public static void SplitTime(DateTime fromDate, DateTime? toDate, out int years, out int months, out int days)
        {
            // The string is parsed by position: characters 0-1 are years, 2-3 are months and 4-5
            // are days.
            var str = GetTimeValue(fromDate, toDate);
            years = str.Substring(0, 2).ToInt();
            months = str.Substring(2, 2).ToInt();
            days = str.Substring(4, 2).ToInt();
        }

        public static string GetTimeValue(int otherTime)
        {
            int years = 0, months = 0, days = 0;
            SplitTime(otherTime, out years, out months, out days);
            // Each part is padded to two digits so that TimeFormat can group the string into
            // pairs.
            var str = String.Concat(years.ToString().PadLeft(2, '0'), months.ToString().PadLeft(2, '0'), days.ToString().PadLeft(2, '0'));
            return str;
        }
        public static void SplitTime(int otherTime, out int years, out int months, out int days)
        {
            // Example: 400 gives 1 year, 1 month and 5 days, because 400 - 365 = 35, 35 / 30 = 1
            // and the remainder is 5.
            years = (otherTime / DaysInYear);
            months = (otherTime - (years * DaysInYear)) / DaysInMonth;
            days = otherTime - (years * DaysInYear) - (months * DaysInMonth);

            // A remainder of 360 to 364 days yields 12 months, which is reported as 11 months and
            // 30 days; so 364 becomes 11 months 30 days and its last 4 days are not shown.
            if (months == MonthsInYear)
            {
                months = 11;
                days = DaysInMonth;
            }
            // Exactly 30 remaining days are reported as 0 months 30 days rather than 1 month.
            if (months == 1 && days == 0)
            {
                months = 0;
                days = DaysInMonth;
            }
        }
    }
}
