/*
 * Converts loosely typed values, such as database fields or text, into typed results, falling back
 * to a default instead of throwing. ConvertToType does general conversions to any target type,
 * including enums and nullables. ConvertMatch wraps each typed shortcut (ToInt, ToNDecimal and
 * others) with the same guard. Null, DBNull and any exception raised during conversion all end in
 * the caller's or type's default. Boolean text goes through a token parser before the standard
 * Convert.ToBoolean is tried.
 */
using System;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Encapsulate simple operations to convert data formates and types.
    /// </summary>
    public static class ConvertHelper
    {
        /// <summary>
        /// Converts the specified value to the given conversion type.
        /// </summary>
        public static T ConvertTo<T>(object value)
        {
            // Gets its default from Reflector.GetDefaultValue in the overload below, so a failed
            // conversion returns that value cast to T.
            return (T)ConvertToType(value, typeof(T));
        }

        /// <summary>
        /// Converts the specified value to the given conversion type.
        /// </summary>
        public static T ConvertTo<T>(object value, T defaultValue)
        {
            // Passes the caller's default, so ConvertTo<int>("abc", 7) fails inside ChangeType and
            // returns 7.
            return (T)ConvertToType(value, typeof(T), defaultValue);
        }

        /// <summary>
        /// Converts the specified value to the given conversion type.
        /// </summary>
        public static object ConvertToType(this object value, Type conversionType)
        {
            return ConvertToType(value, conversionType, Reflector.GetDefaultValue(conversionType));
        }

        /// <summary>
        /// Converts the specified value to the given conversion type.
        /// </summary>
        public static object ConvertToType(this object value, Type conversionType, object defaultValue)
        {
            object result = defaultValue;
            try
            {
                // Null and DBNull skip conversion entirely and leave the default in place.
                if (value != null && !(value is DBNull))
                {
                    // Unwraps a Nullable<T> target, so a conversion to int? converts "5" with int
                    // and the result boxes back as 5.
                    var t = Nullable.GetUnderlyingType(conversionType) ?? conversionType;
                    if (t.IsEnum)
                    {
                        // Enum.Parse accepts a member name or a numeric string. An unknown name
                        // throws and is caught below.
                        result = (value == null) ? null : Enum.Parse(t, value.ToString());
                    }
                    else
                    {
                        result = (value == null) ? null : Convert.ChangeType(value, t);
                    }
                }

                // Restores the default if the conversion produced null.
                if (result == null)
                {
                    result = defaultValue;
                }
            }
            catch (Exception)
            {
                // Any failure, including format, cast and overflow errors, yields the default
                // rather than propagating.
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// This is the shared guard behind every typed shortcut. It applies the converter only to
        /// non-null, non-DBNull input, and it swallows exceptions, returning defaultValue.
        /// </summary>
        private static T ConvertMatch<T>(object value, Func<object, T> matchConvert, T defaultValue)
        {
            T result = defaultValue;
            try
            {
                if (value != null && !(value is DBNull))
                {
                    result = matchConvert(value);
                }

                if (result == null)
                {
                    result = defaultValue;
                }
            }
            catch (Exception)
            {
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Convert.ToString(value);
        /// </summary>
        public static string ToString(object value)
        {
            return ConvertMatch(value, x => Convert.ToString(x), string.Empty);
        }

        /// <summary>
        /// Convert.ToByte(value);
        /// </summary>
        public static byte ToByte(object value)
        {
            // Values out of byte range throw OverflowException, so ToByte(300) returns 0.
            return ConvertMatch(value, x => Convert.ToByte(x), (byte)0);
        }

        /// <summary>
        /// Convert.ToInt32(value);
        /// </summary>
        public static int ToInt(this object value)
        {
            return ConvertMatch(value, x => Convert.ToInt32(x), 0);
        }

        /// <summary>
        /// Convert.ToInt64(value);
        /// </summary>
        public static long ToLong(object value)
        {
            return ConvertMatch(value, x => Convert.ToInt64(x), 0L);
        }

        /// <summary>
        /// Convert.ToDecimal(value);
        /// </summary>
        public static decimal ToDecimal(object value)
        {
            return ConvertMatch(value, x => Convert.ToDecimal(x), 0m);
        }

        /// <summary>
        /// Convert.ToDouble(value);
        /// </summary>
        public static double ToDouble(object value)
        {
            return ConvertMatch(value, x => Convert.ToDouble(x), 0.0);
        }

        /// <summary>
        /// Convert.ToDateTime(value);
        /// </summary>
        public static DateTime ToDateTime(object value)
        {
            // Failures return DateTime.MinValue, not DateHelper.MinValue.
            return ConvertMatch(value, x => Convert.ToDateTime(x), DateTime.MinValue);
        }

        /// <summary>
        /// Convert.ToBoolean(value);
        /// </summary>
        public static bool ToBoolean(this object value)
        {
            // Runs the token-based boolean parser, so text such as "1" or "0" converts as well as
            // "True".
            return ConvertMatch(value, x => ParseToBoolean(x), false);
        }

        /// <summary>
        /// Convert.ToInt32(value);
        /// </summary>
        public static int? ToNInt(object value)
        {
            // The nullable variants use null as the default, so a missing or unparsable value can
            // be told apart from a real 0.
            return ConvertMatch(value, x => (int?)Convert.ToInt32(x), (int?)null);
        }

        /// <summary>
        /// Convert.ToInt64(value);
        /// </summary>
        public static long? ToNLong(object value)
        {
            return ConvertMatch(value, x => (long?)Convert.ToInt64(x), (long?)null);
        }

        /// <summary>
        /// Convert.ToDecimal(value);
        /// </summary>
        public static decimal? ToNDecimal(object value)
        {
            return ConvertMatch(value, x => (decimal?)Convert.ToDecimal(x), (decimal?)null);
        }

        /// <summary>
        /// Convert.ToDouble(value);
        /// </summary>
        public static double? ToNDouble(object value)
        {
            return ConvertMatch(value, x => (double?)Convert.ToDouble(x), (double?)null);
        }

        /// <summary>
        /// Convert.ToDateTime(value);
        /// </summary>
        public static DateTime? ToNDateTime(this object value)
        {
            // Besides null and failures, a value that converts to DateTime.MinValue also comes
            // back null.
            return ConvertMatch(value, x => ParseToNDateTime(x), (DateTime?)null);
        }

        /// <summary>
        /// Convert.ToBoolean(value);
        /// </summary>
        public static bool? ToNBoolean(object value)
        {
            return ConvertMatch(value, x => ParseToNBoolean(x), (bool?)null);
        }

        private static DateTime? ParseToNDateTime(this object value)
        {
            DateTime? convertedNullDate = Convert.ToDateTime(value);
            // Treats DateTime.MinValue as "no date" and maps it to null.
            if (convertedNullDate == DateTime.MinValue)
            {
                convertedNullDate = null;
            }
            return convertedNullDate;
        }

        private static bool? ParseToNBoolean(this object value)
        {
            bool? convertedNullBoolean = null;
            // Only string and char input go through the token lists. Other types fall straight
            // through to Convert.ToBoolean.
            if (value != null && (value.IsOfType(typeof(string)) || value.IsOfType(typeof(char))))
            {
                // Normalizes the text through the chained helpers and upper-cases it before
                // matching, so "t" matches the listed "T".
                string convertedString = $"{value}"
                                                .RemoveSpaces()
                                                .RemoveSpecialCharacters()
                                                .RemoveAcents()
                                                .ToUpper();
                if (convertedString.EquivalentAny(new string[] { "S", "SIM", "V", "VERDADEIRO", "T", "1" }))
                {
                    return true;
                }
                else if (convertedString.EquivalentAny(new string[] { "N", "NAO", "F", "FALSO", "0" }))
                {
                    return false;
                }
            }

            // Reached when the text matches neither list. Convert.ToBoolean then accepts
            // "True"/"False" and throws for other text, which ConvertMatch turns into the default.
            convertedNullBoolean = Convert.ToBoolean(value);
            return convertedNullBoolean;
        }

        private static bool ParseToBoolean(this object value)
        {
            var converted = ParseToNBoolean(value);

            // A null result maps to false, so ToBoolean always returns a plain bool.
            return (converted.HasValue) ? converted.Value : false;
        }
    }
}
