using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Provides base helper operations data for enums.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Returns a dictionary where the key is the enum value and the value is a description attribute associated.
        /// </summary>
        public static Dictionary<int, string> GetDictionary<TEnum>()
            where TEnum : struct
        {
            return GetDictionary<TEnum>(null, null);
        }

        /// <summary>
        /// Returns a dictionary where the key is the enum value and the value is a description attribute associated.
        /// </summary>
        /// <param name="predicate">A function to test each element for a condition.</param>
        public static Dictionary<int, string> GetDictionary<TEnum>(Func<TEnum, bool> predicate)
            where TEnum : struct
        {
            return GetDictionary<TEnum>(predicate, null);
        }

        /// <summary>
        /// Returns a dictionary where the key is the enum value and the value is a description attribute associated.
        /// </summary>
        /// <param name="valueSelector">A transform function to apply to each element.</param>
        public static Dictionary<int, string> GetDictionary<TEnum>(Func<TEnum, string> valueSelector)
            where TEnum : struct
        {
            return GetDictionary<TEnum>(null, valueSelector);
        }

        /// <summary>
        /// Returns a dictionary where the key is the enum value and the value is a description attribute associated.
        /// </summary>
        /// <param name="predicate">A function to test each element for a condition.</param>
        /// <param name="valueSelector">A transform function to apply to each element.</param>
        public static Dictionary<int, string> GetDictionary<TEnum>(Func<TEnum, bool> predicate, Func<TEnum, string> valueSelector)
            where TEnum : struct
        {
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            var dictionary = new Dictionary<int, string>();

            // GetObjects drops members whose value is 0 or negative.
            var allEnums = GetObjects(predicate);

            foreach (var value in allEnums)
            {
                var enumValue = value as Enum;
                var description = valueSelector != null ? valueSelector(value) : enumValue.GetDescription();
                // Add throws on duplicate keys, such as aliased enum members that share a value.
                dictionary.Add(enumValue.GetIntValue(), description);
            }
            return dictionary;
        }

        /// <summary>
        /// Returns the matched enum value by key value.
        /// </summary>
        public static TEnum GetEnumOrDefault<TEnum>(object value, TEnum defaultValue)
            where TEnum : struct
        {
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            var converted = default(TEnum);
            var stringValue = value == null ? "" : value.ToString();
            // The name match ignores case, and numeric text is accepted even when it is not a
            // defined member.
            return Enum.TryParse(stringValue, true, out converted) ? converted : defaultValue;
        }

        public static TEnum GetEnum<TEnum>(this object value)
            where TEnum : struct
        {
            return GetEnumOrDefault(value, default(TEnum));
        }

        /// <summary>
        /// Returns the matched enum value by key value.
        /// </summary>
        public static TEnum GetEnumByName<TEnum>(string name)
            where TEnum : struct
        {
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            TEnum converted = default(TEnum);
            // Unlike GetEnumOrDefault, this match is case-sensitive.
            return Enum.TryParse(name, out converted) ? converted : default(TEnum);
        }

        /// <summary>
        /// Returns the matched enum value by key value.
        /// </summary>
        public static TEnum GetEnumByValue<TEnum>(this object value)
            where TEnum : struct
        {
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            var converted = default(TEnum);
            if (value != null)
            {
                // An unboxing cast: the value must be a boxed TEnum or its exact underlying type,
                // otherwise it throws InvalidCastException.
                converted = (TEnum)value;
            }
            return converted;
        }

        /// <summary>
        /// Returns the matched enum value by predicate.
        /// </summary>
        public static TEnum GetEnumByWhere<TEnum>(Func<TEnum, bool> match)
            where TEnum : struct
        {
            var defaultValue = default(TEnum);
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            var value = GetObjects(match)
                            .FirstOrDefault();

            // A matched member whose value is 0 cannot be told apart from no match, but GetObjects
            // has already excluded such members.
            if (!value.Equals(defaultValue))
            {
                return value;
            }
            return default(TEnum);
        }

        /// <summary>
        /// Returns the matched enum value by some predicate attempts.
        /// </summary>
        public static TEnum GetEnumAttempts<TEnum>(params Func<TEnum, bool>[] matches)
            where TEnum : struct
        {
            var defaultValue = default(TEnum);
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            // Predicates are tried in order and the first one that produces a match wins.
            foreach (var match in matches)
            {
                var value = GetObjects(match)
                                .FirstOrDefault();

                if (!value.Equals(defaultValue))
                {
                    return value;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Concatenates the enum elements of a sequence, using the specified separator between each element.
        /// </summary>
        public static string JoinWith<TEnum>(string separator = ",")
            where TEnum : struct
        {
            return GetObjects<TEnum>()
                        .JoinWith(x => x.GetDescription(), separator);
        }

        /// <summary>
        /// Concatenates the enum elements of a sequence, using the specified separator between each element.
        /// </summary>
        public static string JoinWith<TEnum>(Func<TEnum, bool> matchWhere, string separator = ",")
            where TEnum : struct
        {
            return GetObjects(matchWhere)
                        .JoinWith(x => x.GetDescription(), separator);
        }

        /// <summary>
        /// Concatenates the enum elements of a sequence, using the specified separator between each element.
        /// </summary>
        public static string JoinWith<TEnum>(Func<TEnum, string> matchValue, string separator = ",")
            where TEnum : struct
        {
            return GetObjects<TEnum>()
                        .Select(matchValue)
                        .JoinWith(x => x, separator);
        }

        /// <summary>
        /// Concatenates the enum elements of a sequence, using the specified separator between each element.
        /// </summary>
        public static string JoinWith<TEnum>(Func<TEnum, bool> matchWhere, Func<TEnum, string> matchValue, string separator = ",")
            where TEnum : struct
        {
            return GetObjects(matchWhere)
                        .Select(matchValue)
                        .JoinWith(x => x, separator);
        }

        /// <summary>
        /// Returns an array of values from a given Enum.
        /// </summary>
        public static IEnumerable<int> GetValues<TEnum>()
            where TEnum : struct
        {
            return GetValues<TEnum, int>();
        }

        /// <summary>
        /// Returns an array of values from a given Enum.
        /// </summary>
        public static IEnumerable<TResult> GetValues<TEnum, TResult>()
            where TEnum : struct
        {
            return Enum.GetValues(typeof(TEnum))
                        .Cast<TResult>();
        }

        /// <summary>
        /// Returns an instance of all values from a given Enum.
        /// </summary>
        public static IEnumerable<TEnum> GetAll<TEnum>()
            where TEnum : struct
        {
            return Enum.GetValues(typeof(TEnum))
                        .Cast<TEnum>();
        }

        /// <summary>
        /// Returns an instance of all values which matches a given Filter.
        /// </summary>
        public static IEnumerable<TEnum> GetObjects<TEnum>(Func<TEnum, bool> predicate = null)
            where TEnum : struct
        {
            var values = GetAll<TEnum>();
            if (predicate != null)
            {
                values = values.Where(predicate);
            }
            // Without a predicate the value-0 member, typically "None", and any negative members are
            // excluded; a caller's predicate decides on its own.
            return predicate != null ? values : values.Where(x => Convert.ToInt64(x) > 0);
        }

        /// <summary>
        /// Returns an instance of all values which matches a given Filter.
        /// </summary>
        public static IEnumerable<Enum> GetEnums<TEnum>(Func<TEnum, bool> predicate = null)
            where TEnum : struct
        {
            return GetObjects(predicate)
                        .Cast<Enum>();
        }

        /// <summary>
        /// Returns an instance of UDataItem, represented like a dynamic object (value, text)
        /// </summary>
        public static List<UDataItem> GetList<TEnum>(Func<TEnum, bool> predicate = null)
            where TEnum : struct
        {
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            var list = GetEnums(predicate)
                            .Select(x => new UDataItem
                            {
                                Key = x.GetObjValue(),
                                Value = x.GetObjValue(),
                                Text = x.GetDescription()
                            })
                            .ToList();

            return list;
        }

        /// <summary>
        /// Returns a List of TResult values from a given Enum.
        /// </summary>
        public static List<TResult> GetList<TEnum, TResult>(Func<TEnum, TResult> resultSelector, Func<TEnum, bool> predicate = null)
            where TEnum : struct
        {
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            var list = GetObjects(predicate)
                        .Select(resultSelector)
                        .ToList();
            return list;
        }

        /// <summary>
        /// Returns the specific enum by a given string.
        /// </summary>
        public static bool IsEnum<TEnum>(object name)
            where TEnum : struct
        {
            var tipo = typeof(TEnum);
            Check.Must(tipo, x => x.IsEnum, "T must be of type System.Enum");

            // Enum.IsDefined accepts a name string or a value of the underlying type. Any other
            // type makes it throw.
            return Enum.IsDefined(tipo, name);
        }
    }
}
