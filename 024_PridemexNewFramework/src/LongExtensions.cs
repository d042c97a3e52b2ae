namespace Pridemex.NewFramework;

/// <summary>
/// LongExtensions
/// </summary>
public static class LongExtensions
{
    /// <summary>
    /// Determines if an long is in range between two long values.
    /// </summary>
    /// <param name="value">An long</param>
    /// <param name="minValue">The smaller value.</param>
    /// <param name="maxValue">The larger value.</param>
    /// <returns>
    /// <c>true</c> if value contains between min, max; otherwise, <c>false</c>.
    /// </returns>
    public static bool InRange(this long value, long minValue, long maxValue)
    {
        // Both bounds are inclusive. If minValue is greater than maxValue, no value is ever in
        // range.
        return value >= minValue && value <= maxValue;
    }

    /// <summary>
    /// Determines if an long is in range between two long values.
    /// </summary>
    /// <param name="value">An long</param>
    /// <param name="minValue">The smaller value.</param>
    /// <param name="maxValue">The larger value.</param>
    /// <param name="defaultValue">The value to return if the value has not been in the range.</param>
    /// <returns>
    /// Value contains between min, max; otherwise, defaultValue.
    /// </returns>
    public static long InRange(this long value, long minValue, long maxValue, long defaultValue)
    {
        return value.InRange(minValue, maxValue) ? value : defaultValue;
    }

    /// <summary>
    /// Negates the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Int64</returns>
    public static long Negate(this long value)
    {
        // long.MinValue has no positive counterpart; without a checked context it comes back
        // unchanged.
        return value * (-1);
    }
}
