using System;
using System.Text;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Encapsulates simple cryptographic routines based on System.Security.Cryptography.
    /// </summary>
    public static class CryptoHelper
    {
        /// <summary>
        /// converte uma string hexadecimal em array de Bytes
        /// </summary>
        public static byte[] HexStringToByte(this string hexString)
        {
            // Two hex digits are read per byte. An odd length silently drops the final character;
            // for example, "abc" gives one byte, 0xab.
            byte[] bytes = new byte[hexString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return bytes;
        }

        // Converte o arrays de bytes em string hexadecimal - Adaptado do MSDN
        public static string HexArrayToString(this byte[] hexArray)
        {
            StringBuilder sb = new StringBuilder(hexArray.Length * 2);
            foreach (byte b in hexArray)
            {
                // Produces lowercase text with two digits per byte, so 10 becomes "0a".
                sb.AppendFormat("{0:x2}", b);
            }

            string hexNumber = sb.ToString();
            return hexNumber;
        }


        public static bool Compare(this ICryptography cripto, string hashed, string text)
        {
            // The text is encrypted again, so this match only works when Encrypt is deterministic.
            var hashedCompare = cripto.Encrypt(text);

            // The comparison is ordinal-by-culture and case-sensitive. Hex from HexArrayToString
            // is lowercase, so an uppercase stored hash will not match.
            return hashed.CompareTo(hashedCompare) == 0;
        }
    }
}
