/*
 * Range checks for doubles: InRange tests inclusive bounds, and its four-argument form returns the
 * value or a fallback outside them.
 */
namespace Pridemex.NewFramework {
    public static class DoubleExtensions {
        public static bool InRange(this double value, double minValue, double maxValue) {
            return (value >= minValue) && (value <= maxValue);
        }

        public static double InRange(this double value, double minValue, double maxValue, double defaultValue) {
            return value.InRange(minValue, maxValue) ? value : defaultValue;
        }
    }
}
