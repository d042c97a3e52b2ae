namespace Pridemex.NewFramework;

/// <summary>
/// IntExtensions
/// </summary>
public static class IntExtensions
{
    /// <summary>
    /// Determines if an int is in range between two int values.
    /// </summary>
    /// <param name="value">An integer</param>
    /// <param name="minValue">The smaller value.</param>
    /// <param name="maxValue">The larger value.</param>
    /// <returns>
    /// <c>true</c> if value contains between min, max; otherwise, <c>false</c>.
    /// </returns>
    public static bool InRange(this int value, int minValue, int maxValue)
    {
        // Both bounds are inclusive. If minValue is greater than maxValue, no value is ever in
        // range.
        return value >= minValue && value <= maxValue;
    }

    /// <summary>
    /// Determines if an int is in range between two int values.
    /// </summary>
    /// <param name="value">An integer</param>
    /// <param name="minValue">The smaller value.</param>
    /// <param name="maxValue">The larger value.</param>
    /// <param name="defaultValue">The value to return if the value has not been in the range.</param>
    /// <returns>
    /// Value contains between min, max; otherwise, defaultValue.
    /// </returns>
    public static int InRange(this int value, int minValue, int maxValue, int defaultValue)
    {
        return value.InRange(minValue, maxValue) ? value : defaultValue;
    }

    /// <summary>
    /// Negates the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Int32</returns>
    public static int Negate(this int value)
    {
        // int.MinValue has no positive counterpart; without a checked context it comes back
        // unchanged.
        return value * (-1);
    }

    /// <summary>
    /// The array index start at 0, to indicate an item at 1, change to 1 - 1 = 0. If at is 0, return 0
    /// </summary>
    /// <param name="at">The arbitrary number where 0 and 1 are the first index</param>
    /// <returns>Int32</returns>
    internal static int GetArrayIndex(this int at)
    {
        // Both 0 and 1 map to index 0, so the numbering may be 0-based or 1-based for the first
        // item. Any other value is shifted down by one: 5 gives 4.
        return at == 0 ? 0 : at - 1;
    }
}
