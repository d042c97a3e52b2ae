/*
 * String helpers for formatting with converted arguments and for concatenation without nulls.
 */
using System.Linq;

namespace Pridemex.NewFramework
{
    public static class StringHelper
    {
        public static string Format(this string format, params object[] args)
        {
            string result = format.EnsureNotNull();
            if (args != null)
            {
                // Arguments become strings first, so numeric specifiers such as {0:N2} have no
                // effect.
                result = string.Format(result, args.ConvertAllTo<string>().ToParams());
            }
            return result;
        }
        public static string Concat(params object[] args)
        {
            return string.Concat(args.IgnoreNull());
        }
    }
}
