/*
 * Converts the builder's current text to bytes through the string GetBytes extension.
 */
using System.Text;

namespace Pridemex.NewFramework
{
    public static class StringBuilderExtensions
    {
        public static byte[] GetBytes(this StringBuilder value)
        {
            return (value.ToString()).GetBytes();
        }
    }
}
