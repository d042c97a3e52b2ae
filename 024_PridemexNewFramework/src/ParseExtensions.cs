using System;

namespace Pridemex.NewFramework;

/// <summary>
/// ParseExtensions
/// </summary>
public static class ParseExtensions
{
    /// <summary>
    /// Parses value of object to string.
    /// </summary>
    /// <param name="value">The value to parse from</param>
    /// <returns>string value</returns>
    public static string ParseToString(this object value)
    {
        return value.ParseToString(string.Empty);
    }

    /// <summary>
    /// Parses value of object to string. For decimals and integers, it uses supplied formats.
    /// </summary>
    /// <param name="value">The value to parse from</param>
    /// <param name="format">The value to convert to string</param>
    /// <returns>string value</returns>
    public static string ParseToString(this object value, string format)
    {
        // The general string conversion is the fallback for any type without its own branch below.
        // A null value returns whatever it gives.
        var result = value.AsString();

        if (value.IsNotNull())
        {
            var hasFormat = !string.IsNullOrEmpty(format);

            var type = value.GetType();

            if (type == typeof(decimal))
            {
                return hasFormat ? ((decimal)value).ParseToString(format) :
                                   ((decimal)value).ParseToString();
            }
            else if (type.IsEnum)
            {
                // A format string is ignored for enums; the text comes from the members'
                // Description attributes.
                return (value as Enum).ParseToString();
            }
            else if (type == typeof(int))
            {
                // Without a format, 0 and int.MinValue become an empty string.
                return hasFormat ? ((int)value).ParseToString(format) :
                                   ((int)value).ConvertTo<int>().ParseToString();
            }
            else if (type == typeof(long))
            {
                return hasFormat ? ((long)value).ParseToString(format) :
                                   ((long)value).ParseToString();
            }
            else if (type == typeof(double))
            {
                return hasFormat ? ((double)value).ParseToString(format) :
                                   ((double)value).ParseToString();
            }
            else if (type == typeof(bool))
            {
                // Unlike the other branches this one does not return early, but it reaches the
                // same final return.
                result = ((bool)value).ParseToString();
            }
            else if (type == typeof(DateTime))
            {
                return hasFormat ? ((DateTime)value).ParseToString(format) :
                                   ((DateTime)value).ParseToString();
            }
        }

        return result;
    }

    /// <summary>
    /// Converts an Enum value to string based on the Description attribute value.
    /// </summary>
    /// <param name="value">
    /// The Description attribute value.
    /// </param>
    /// <returns>
    /// The Description attribute value
    /// </returns>
    public static string ParseToString(this Enum value)
    {
        // Only members above zero are split out of a set value; a zero value gives its 0 member's
        // description. Several members are joined with " | ".
        return EnumExtensions.Split(value).JoinWith(x => x.GetDescription(), " | ");
    }

    /// <summary>
    /// Parses to short date string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String value</returns>
    public static string ParseToString(this DateTime value)
    {
        return value == DateTime.MinValue ? string.Empty : value.ToShortDateString();
    }

    /// <summary>
    /// Parses to custom format date string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="format">The format.</param>
    /// <returns>String value</returns>
    public static string ParseToString(this DateTime value, string format)
    {
        return value == DateTime.MinValue ? string.Empty : value.ToString(format);
    }

    /// <summary>
    /// Parses decimal to non-floating point string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String value</returns>
    public static string ParseToString(this decimal value)
    {
        return value.ParseToString("0.00");
    }

    /// <summary>
    /// Parses decimal to non-floating point string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="format">The format.</param>
    /// <returns>String value</returns>
    public static string ParseToString(this decimal value, string format)
    {
        // decimal.MinValue is shown as zero rather than blank, unlike the int, long and double
        // overloads.
        var val = value == decimal.MinValue ? decimal.Zero : value;

        return val.ToString(format);
    }

    /// <summary>
    /// Parses to string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String</returns>
    public static string ParseToString(this double value)
    {
        // Both zero and the value of long.MinValue converted to double show as an empty string.
        return value == long.MinValue || value == 0 ? string.Empty : value.ToString();
    }

    /// <summary>
    /// Parses to string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="format">The format.</param>
    /// <returns>String</returns>
    public static string ParseToString(this double value, string format)
    {
        return value == long.MinValue || value == 0 ? string.Empty : value.ToString(format);
    }

    /// <summary>
    /// Parses to string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String</returns>
    public static string ParseToString(this long value)
    {
        return value == long.MinValue || value == 0 ? string.Empty : value.ToString();
    }

    /// <summary>
    /// Parses to string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="format">The format.</param>
    /// <returns>String</returns>
    public static string ParseToString(this long value, string format)
    {
        return value == long.MinValue || value == 0 ? string.Empty : value.ToString(format);
    }

    /// <summary>
    /// Parses to string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String</returns>
    public static string ParseToString(this int value)
    {
        return value == int.MinValue || value == 0 ? string.Empty : value.ToString();
    }

    /// <summary>
    /// Parses to string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="format">The format.</param>
    /// <returns>String</returns>
    public static string ParseToString(this int value, string format)
    {
        return value == int.MinValue || value == 0 ? string.Empty : value.ToString(format);
    }

    /// <summary>
    /// Parses to string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String</returns>
    public static string ParseToString(this bool value)
    {
        // Yes and no are rendered as the single letters S and N.
        return value ? "S" : "N";
    }

    /// <summary>
    /// Parses to string. No value returns an empty string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String</returns>
    public static string ParseToString(this bool? value)
    {
        // A null value shows as an empty string, not N.
        return value.IsNotNull() ? (value == true ? "S" : "N") : string.Empty;
    }

    /// <summary>
    /// Parses to int to date time.
    /// </summary>
    /// <param name="date">The date.</param>
    /// <returns>DateTime</returns>
    public static DateTime ParseIntToDateTime(this int date)
    {
        // Expects a value shaped YYYYMM. For example, 202403 gives year 2024 and month 3, so the
        // first of that month. A month outside 1 to 12 is passed on to DateHelper as it is.
        var year = ConvertHelper.ToInt(date / 100);
        var month = date - (year * 100);

        return DateHelper.GetFirstDayOfMonth(year, month);
    }

    /// <summary>
    /// Parses days to date.
    /// </summary>
    /// <param name="days">The days since 01-Jan-0001.</param>
    /// <returns>DateTime</returns>
    public static DateTime ParseDaysToDateTime(this int days)
    {
        // Counting starts from DateTime.MinValue, so 0 days gives that minimum. The ParseToString
        // overloads for DateTime render it as an empty string.
        return DateTime.MinValue.AddDays(days);
    }

    /// <summary>
    /// Parses years to date time.
    /// </summary>
    /// <param name="years">The years.</param>
    /// <returns>DateTime</returns>
    public static DateTime ParseYearsToDateTime(this int years)
    {
        var days = years.ParseYearsInDays();

        return days.ParseDaysToDateTime();
    }

    /// <summary>
    /// Parses months to date time.
    /// </summary>
    /// <param name="moths">The moths.</param>
    /// <returns>DateTime</returns>
    public static DateTime ParseMonthsToDateTime(this int moths)
    {
        var days = moths.ParseMonthsInDays();

        return days.ParseDaysToDateTime();
    }

    /// <summary>
    /// Parses the years in days.
    /// </summary>
    /// <param name="years">The years.</param>
    /// <returns>Int32</returns>
    public static int ParseYearsInDays(this int years)
    {
        // Real calendar lengths are used, with leap years counted. For example, 1 gives 365 and 4
        // gives 1461. A negative count throws ArgumentOutOfRangeException from AddYears.
        var days = (DateTime.MinValue.AddYears(years) - DateTime.MinValue).Days;

        return days;
    }

    /// <summary>
    /// Parses the months in days.
    /// </summary>
    /// <param name="months">The years.</param>
    /// <returns>Int32</returns>
    public static int ParseMonthsInDays(this int months)
    {
        // Follows real month lengths from year 1 onward. For example, 1 gives 31 and 2 gives 59.
        var days = (DateTime.MinValue.AddMonths(months) - DateTime.MinValue).Days;

        return days;
    }
}
