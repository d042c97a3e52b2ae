using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.NewFramework;

/// <summary>
/// EnumExtensions
/// </summary>
public static class EnumExtensions
{
    /// <summary>
    /// Gets the int value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Int</returns>
    public static int GetValue(this Enum value)
    {
        return value.GetIntValue();
    }

    /// <summary>
    /// Gets the int value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Int</returns>
    public static int GetIntValue(this Enum value)
    {
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// Gets the long value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Long</returns>
    public static long GetLongValue(this Enum value)
    {
        return Convert.ToInt64(value);
    }

    /// <summary>
    /// Gets the value converted to the requested type.
    /// </summary>
    /// <typeparam name="TResult">The type of value.</typeparam>
    /// <param name="value">The value.</param>
    /// <returns>TResult</returns>
    public static TResult GetValue<TResult>(this Enum value)
    {
        return (TResult)Convert.ChangeType(value, typeof(TResult));
    }

    /// <summary>
    /// Gets the object value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Object</returns>
    internal static object GetObjValue(this Enum value)
    {
        // Enums backed by long are returned boxed as long and every other underlying type as int,
        // so an enum backed by ulong or uint above int.MaxValue overflows in GetIntValue.
        return value.GetTypeCode() == System.TypeCode.Int64 ? value.GetLongValue() : value.GetIntValue();
    }

    /// <summary>
    /// Gets the object.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Object</returns>
    internal static object GetObject(this Enum value)
    {
        // Yields the FieldInfo of the named member, so attributes declared on that member can be
        // read. For a combined flags value or an undefined number, ToString gives no single member
        // name and GetField returns null.
        return value.GetType().GetField(value.ToString());
    }

    /// <summary>
    /// Gets the values.
    /// </summary>
    /// <param name="value">The Enum's value.</param>
    /// <returns>An enumerable.</returns>
    public static IEnumerable<int> GetValues(this Enum value)
    {
        return value.GetValues<int>();
    }

    /// <summary>
    /// Gets the values.
    /// </summary>
    /// <typeparam name="TResult">The type of value.</typeparam>
    /// <param name="value">The Enum's value.</param>
    /// <returns>An enumerable.</returns>
    public static IEnumerable<TResult> GetValues<TResult>(this Enum value)
    {
        // A [Flags] value is broken into its set bits by MathHelper. Any other enum yields exactly
        // one item, its own value converted to TResult.
        if (value.IsFlag())
        {
            foreach (var bit in MathHelper.DecimalToBinaries<TResult>(value.GetLongValue()))
            {
                yield return bit;
            }
        }
        else
        {
            yield return value.GetValue<TResult>();
        }
    }

    /// <summary>
    /// Splits the specified Enum of flags into their components parts.
    /// </summary>
    /// <typeparam name="TEnum">The type of Enum to return.</typeparam>
    /// <param name="value">The Enum's value.</param>
    /// <returns>Enumerable of TEnum (Enum)</returns>
    public static IEnumerable<TEnum> SplitTo<TEnum>(this Enum value)
    {
        var type = typeof(TEnum);

        // Only TEnum is checked to be an enum. The value's own enum type is not compared with it,
        // so the Cast fails when the sequence is enumerated, not here.
        Check.Must(type, x => x.IsEnum, "T must be of type System.Enum");

        return value.Split().Cast<TEnum>();
    }

    /// <summary>
    /// Splits the specified Enum of flags into their components parts.
    /// </summary>
    /// <param name="value">The Enum's value.</param>
    /// <returns>Enumerable of Enum</returns>
    internal static IEnumerable<Enum> Split(this Enum value)
    {
        // Members with value 0 or below are skipped, so None never appears in the split of a set
        // value; a zero value is its own 0 member (LIBERADO). A composite member such as All is
        // yielded alongside the single bits it covers.
        foreach (Enum enumValue in Enum.GetValues(value.GetType()).Cast<Enum>())
            if (Convert.ToInt64(enumValue) > 0 ? value.HasEnum(enumValue) : Convert.ToInt64(value) == 0 && Convert.ToInt64(enumValue) == 0)
                yield return enumValue;
    }

    /// <summary>
    /// Splits the specified Enum of flags into their components parts.
    /// </summary>
    /// <typeparam name="TEnum">The type of Enum to return.</typeparam>
    /// <param name="value">The Enum's value.</param>
    /// <returns>Enumerable of TEnum (Enum)</returns>
    public static IEnumerable<TEnum> Split<TEnum>(this TEnum value)
    {
        var type = value.GetType();

        Check.Must(type, x => x.IsEnum, "T must be of type System.Enum");

        return (value as Enum).Split().Cast<TEnum>();
    }

    /// <summary>
    /// Removes the flag.
    /// </summary>
    /// <typeparam name="TEnum">The type of the enum.</typeparam>
    /// <param name="value">The value.</param>
    /// <param name="flags">The flags.</param>
    /// <returns>TEnum</returns>
    public static TEnum RemoveFlag<TEnum>(this Enum value, params TEnum[] flags)
        where TEnum : struct
    {
        // Works on ulong so that any underlying type fits in the mask. Convert.ToUInt64 throws
        // OverflowException for an enum member whose value is negative.
        var val = Convert.ToUInt64(value);

        foreach (var f in flags)
            val &= ~Convert.ToUInt64(f);

        // The result is parsed back into the type of value, not TEnum, so the cast throws when the
        // two enum types differ. Example: 7 with flag 2 removed gives 5.
        return (TEnum)Enum.Parse(value.GetType(), val.ToString());
    }

    /// <summary>
    /// Adds the flag.
    /// </summary>
    /// <typeparam name="TEnum">The type of the enum.</typeparam>
    /// <param name="value">The value.</param>
    /// <param name="flags">The flags.</param>
    /// <returns>TEnum</returns>
    public static TEnum AddFlag<TEnum>(this Enum value, params TEnum[] flags)
        where TEnum : struct
    {
        var val = Convert.ToUInt64(value);

        foreach (var f in flags)
            val |= Convert.ToUInt64(f);

        // Same as RemoveFlag: the bits are OR-ed as ulong, and the result is parsed back into the
        // type of value. Example: 1 with flags 2 and 4 added gives 7.
        return (TEnum)Enum.Parse(value.GetType(), val.ToString());
    }

    /// <summary>
    /// Checks if enum does not have a value by matching a flag (bitwise operator) .
    /// </summary>
    /// <param name="value">The value of type System.Enum.</param>
    /// <param name="values">One or more values to match.</param>
    /// <returns>
    /// If values is null, then True. Otherwise, the result of the match.
    /// </returns>
    /// <remarks>
    /// Contrary to the HasFlags, where "a & b", results in True always, no matter if b == 0., this method will return False on value.HasNotEnum(0); Please note that the value argument cannot be of type 0, so like in value.HasFlag(MyEnum.Value1); MyEnum.Value1 has to have an underlying value greater than 0.
    /// </remarks>
    public static bool HasNotEnum(this Enum value, params Enum[] values)
    {
        return !value.HasEnum(values);
    }

    /// <summary>
    /// Checks if enum has a value by matching a flag (bitwise operator). If enum is not a flag, then matches with Equals.
    /// </summary>
    /// <param name="value">The value of type System.Enum.</param>
    /// <param name="values">One or more values to match.</param>
    /// <returns>
    /// If values is null, then True. Otherwise, the result of the match.
    /// </returns>
    /// <remarks>
    /// Contrary to the HasFlags, where "a & b", results in True always, no matter if b == 0., this method will return False on value.HasNotEnum(0); Please note that the value argument cannot be of type 0, so like in value.HasFlag(MyEnum.Value1); MyEnum.Value1 has to have an underlying value greater than 0.
    /// </remarks>
    public static bool HasEnum(this Enum value, params Enum[] values)
    {
        // A null values array counts as a match. An empty array matches nothing, because the loop
        // never runs.
        var result = true;

        if (values != null)
        {
            result = false;

            var isFlag = value.IsFlag();

            // For a flags enum any single hit makes the whole result true. Enum.HasFlag(0) is
            // always true, so a zero item always matches.
            foreach (var item in values)
                result |= isFlag ?
                          value.HasFlag(item) : value.Equals(item);
        }

        return result;
    }

    /// <summary>
    /// Checks if the Enum has the flags attribute [Flags].
    /// </summary>
    /// <param name="value">The enum</param>
    /// <returns>True or false</returns>
    public static bool IsFlag(this Enum value)
    {
        // For a null value the ?. makes the comparison null > 0, which is false.
        return value?.GetType().GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0;
    }

    /// <summary>
    /// The Convert integer list to Enum
    /// </summary>
    /// <typeparam name="TEnum">The type of the enum.</typeparam>
    /// <param name="flags">The flags.</param>
    /// <returns>TEnum</returns>
    public static TEnum ToEnum<TEnum>(this IEnumerable<int> flags)
        where TEnum : struct
    {
        // Summing treats each entry as a separate bit. Duplicate or overlapping entries carry into
        // higher bits instead of being OR-ed: {1, 1} gives 2, not 1.
        return EnumHelper.GetEnum<TEnum>(flags.Sum());
    }

    /// <summary>
    /// The Convert integer list to Enum
    /// </summary>
    /// <typeparam name="TEnum">The type of the enum.</typeparam>
    /// <param name="flags">The flags.</param>
    /// <returns>TEnum</returns>
    public static TEnum ToEnum<TEnum>(this IEnumerable<long> flags)
        where TEnum : struct
    {
        return EnumHelper.GetEnum<TEnum>(flags.Sum());
    }

    /// <summary>
    /// Converts to value of object to enum by type enum.
    /// </summary>
    /// <typeparam name="TEnum">The type of the enum.</typeparam>
    /// <param name="value">The value.</param>
    /// <returns>TEnum</returns>
    public static TEnum ToEnum<TEnum>(this object value)
        where TEnum : struct
    {
        return EnumHelper.GetEnum<TEnum>(value);
    }

    /// <summary>
    /// Gets the description attribute default value
    /// </summary>
    /// <param name="value">The enum</param>
    /// <returns>String value</returns>
    public static string GetDescription(this Enum value)
    {
        // Labels are read per split member, so a flags value lists each set member's label joined
        // with a comma. A zero value gives its 0 member's label (empty when there is none).
        return value.IsNotNull() ?
            value.Split().ToList().JoinWith(x => x.GetObject().GetDescription(), ",") : string.Empty;
    }

    /// <summary>
    /// Gets the DisplayString attribute default value
    /// </summary>
    /// <param name="value">The enum</param>
    /// <returns>String value</returns>
    public static string GetDisplayString(this Enum value)
    {
        return value.IsNotNull() ?
            value.Split().ToList().JoinWith(x => x.GetObject().GetDisplayString(), ",") : string.Empty;
    }
}
