using System;
using System.Collections.Generic;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// 數學運算輔助類別
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// 四捨六入五成雙
        /// (banker's rounding)，值等於0.5時捨去或進位會依據保留小數點的整數值選擇偶數的整數值
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">值</param>
        /// <param name="decimals">保留小數點位數，預設為2</param>
        /// <returns>回圓數值</returns>
        public static T Round<T>(object value, int decimals = 2)
        {
            return MathRound(value, decimals).ConvertTo<T>();
        }
        /// <summary>
        /// 四捨六入五成雙
        /// (banker's rounding)，值等於0.5時捨去或進位會依據保留小數點的整數值選擇偶數的整數值
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">值</param>
        /// <param name="decimals">保留小數點位數，預設為2</param>
        /// <returns>回圓數值</returns>
        public static T Round<T>(this T value, int decimals = 2)
        {
            return MathRound(value, decimals).ConvertTo<T>();
        }
        public static double MathRound(object value, int decimals = 2)
        {
            double number = value.AsDouble();
            // Math.Round with a digit count rounds midpoints to even, so 0.125 at 2 decimals gives
            // 0.12 and 0.375 gives 0.38. decimals must be 0 to 15, or ArgumentOutOfRangeException
            // is thrown.
            double result = Math.Round(number, decimals);
            return result;
        }

        /// <summary>
        /// 捨去小數後指定的數
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">值</param>
        /// <param name="decimals">保留小數點位數，預設為0</param>
        /// <returns></returns>
        public static T Truncate<T>(object value, int decimals = 0)
        {
            return MathTruncate(value, decimals).ConvertTo<T>();
        }
        /// <summary>
        /// 捨去小數後指定的數
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">值</param>
        /// <param name="decimals">保留小數點位數，預設為0</param>
        /// <returns></returns>
        public static T Truncate<T>(T value, int decimals = 0)
        {
            return MathTruncate(value, decimals).ConvertTo<T>();
        }
        private static double MathTruncate(object value, int decimals)
        {
            double number = value.AsDouble();
            // Zero or negative decimals use a factor of 1, so the value is cut to a whole number.
            // For example, 3.14159 at 2 decimals gives 314.159, which truncates to 314, divided by
            // 100 gives 3.14.
            double pow = decimals > 0 ? Pow<int>(10, decimals) : 1;
            // Math.Truncate cuts toward zero, so -2.7 at 0 decimals gives -2.
            double result;
            try
            {
                decimal scale = (decimal)pow;
                result = (double)(Math.Truncate((decimal)number * scale) / scale);
            }
            catch (OverflowException)
            {
                result = (Math.Truncate((double)(number * pow))) / pow;
            }
            return result;
        }

        /// <summary>
        /// 取次方值
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="x">底數</param>
        /// <param name="y">指數</param>
        /// <returns></returns>
        public static T Pow<T>(this T x, T y)
        {
            return MathPow(x, y).ConvertTo<T>();
        }
        /// <summary>
        /// 取次方值
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="x">底數</param>
        /// <param name="y">指數</param>
        /// <returns></returns>
        public static T Pow<T>(object x, object y)
        {
            return MathPow(x, y).ConvertTo<T>();
        }
        static double MathPow(object x, object y)
        {
            double dx = ConvertHelper.ToDouble(x);
            double dy = ConvertHelper.ToDouble(y);
            // Both operands are converted to double first, so large integer results can lose
            // precision before ConvertTo<T>.
            double result = Math.Pow(dx, dy);
            return result;
        }

        /// <summary>
        /// 取log(10)
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">被算數值的值</param>
        /// <returns></returns>
        public static T Log10<T>(T value)
        {
            return MathLog10(value).ConvertTo<T>();
        }
        /// <summary>
        /// 取log(10)
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">被算數值的值</param>
        /// <returns></returns>
        public static T Log10<T>(object value)
        {
            return MathLog10(value).ConvertTo<T>();
        }
        private static double MathLog10(object value)
        {
            double number = value.AsDouble();
            // Log10 of 0 gives negative infinity and of a negative value gives NaN. Both then go
            // through ConvertTo<T>.
            double result = Math.Log10(number);
            return result;
        }

        /// <summary>
        /// 取log(2)
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">被算數值的值</param>
        /// <returns></returns>
        public static T Log2<T>(T value)
        {
            return MathLog2(value).ConvertTo<T>();
        }
        /// <summary>
        /// 取log(2)
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">被算數值的值</param>
        /// <returns></returns>
        public static T Log2<T>(object value)
        {
            return MathLog2(value).ConvertTo<T>();
        }
        static double MathLog2(object value)
        {
            double number = value.AsDouble();
            // Same edge cases as Log10: 0 gives negative infinity and negatives give NaN.
            double result = Math.Log(number, 2);
            return result;
        }
        /// <summary>
        /// 10進位轉2進位值 
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">10進位的值</param>
        /// <returns>二進位值陣列</returns>
        public static IEnumerable<T> DecimalToBinaries<T>(T value)
        {
            return MathDecimalToBinaries(value).ConvertAllTo<T>();
        }
        /// <summary>
        /// 10進位轉2進位值 
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="value">10進位的值</param>
        /// <returns>二進位值陣列</returns>
        public static IEnumerable<T> DecimalToBinaries<T>(object value)
        {
            return MathDecimalToBinaries(value).ConvertAllTo<T>();
        }
        /// <summary>
        /// Splits the value into powers of two, largest first. For example, 10 gives log2 of about
        /// 3.32, truncated to 3, so 8 is taken; the remainder 2 gives 2, the remainder 0 adds a
        /// trailing 0, and the result is [8, 2, 0].
        /// </summary>
        static IEnumerable<double> MathDecimalToBinaries(object value)
        {
            List<double> items = new List<double>();
            double number = value.AsDouble();
            do
            {
                double r = Log2<double>(number); //取得底數指數
                double v = Truncate<double>(r, 0);
                double p = Pow<double>(2, v);
                items.Add(p);
                number = number - p;
                // The trailing 0 is added only when the remainder hits exactly zero. Otherwise the
                // loop ends once the remainder goes negative, with no 0 added, for example with
                // fractional input.
                if (number == 0)
                {
                    items.Add(number);
                    number = -1;
                }
            } while (number >= 0);
            return items;
        }

        /// <summary>
        /// 兩數相除
        /// 除號左邊的數為被除數，除號右邊的數為除數
        /// </summary>
        /// <param name="n1"></param>
        /// <param name="n2"></param>
        /// <returns>兩數相除的結果</returns>
        public static T Divide<T>(T n1, T n2)
        {
            return MathDivide(n1, n2).ConvertTo<T>();
        }
        /// <summary>
        /// 兩數相除
        /// 除號左邊的數為被除數，除號右邊的數為除數
        /// </summary>
        /// <param name="n1"></param>
        /// <param name="n2"></param>
        /// <returns>兩數相除的結果</returns>
        public static T Divide<T>(object n1, object n2)
        {
            return MathDivide(n1, n2).ConvertTo<T>();
        }
        static decimal MathDivide(object n1, object n2)
        {
            decimal result = 0;
            decimal _n1 = n1.AsDecimal();
            decimal _n2 = n2.AsDecimal();
            // A divisor of zero returns 0 instead of throwing. For example, 7 and 2 give 3.5
            // before conversion to T.
            if (_n2 != 0)
            {
                result = decimal.Divide(_n1, _n2);
            }
            return result;
        }

        /// <summary>
        /// 兩數相除的餘數
        /// 除號左邊的數為被除數，除號右邊的數為除數
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="n1">n1</param>
        /// <param name="n2">n2</param>
        /// <returns>兩數相除的餘數</returns>
        public static T Remainder<T>(T n1, T n2)
        {
            return MathRemainder(n1, n2).ConvertTo<T>();
        }
        /// <summary>
        /// 兩數相除的餘數
        /// 除號左邊的數為被除數，除號右邊的數為除數
        /// </summary>
        /// <typeparam name="T">值型別</typeparam>
        /// <param name="n1">n1</param>
        /// <param name="n2">n2</param>
        /// <returns>兩數相除的餘數</returns>
        public static T Remainder<T>(object n1, object n2)
        {
            return MathRemainder(n1, n2).ConvertTo<T>();
        }
        static decimal MathRemainder(object n1, object n2)
        {
            decimal result = 0;
            decimal _n1 = n1.AsDecimal();
            decimal _n2 = n2.AsDecimal();
            // Same rule as division: a divisor of zero gives 0.
            if (_n2 != 0)
            {
                // decimal.Remainder takes the sign of the dividend, so -7 and 3 give -1.
                result = decimal.Remainder(_n1, _n2);
            }
            return result;
        }
    }
}
