/*
 * Turns text into a lowercase hex digest: EncryptTo gets an algorithm from Create, hashes the
 * text's bytes, formats them with HexArrayToString and disposes the algorithm afterwards.
 */
using System.Security.Cryptography;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// One-way hashes of text, as lowercase hex; the algorithm is taken from EnumHashCryptoType.
    /// </summary>
    public static class HashCrypto
    {
        /// <summary>
        /// SHA512 hash of the text.
        /// </summary>
        public static string EncryptTo(string value)
        {
            return EncryptTo(EnumHashCryptoType.SHA512, value);
        }

        public static string EncryptTo(EnumHashCryptoType type, string value)
        {
            using (var algorithm = Create(type))
            {
                // The text goes through EnsureNotNull before GetBytes, so the digest depends on
                // how those helpers handle null and encode characters.
                return algorithm.ComputeHash(value.EnsureNotNull().GetBytes()).HexArrayToString();
            }
        }

        private static HashAlgorithm Create(EnumHashCryptoType type)
        {
            switch (type)
            {
                case EnumHashCryptoType.MD5: return MD5.Create();
                case EnumHashCryptoType.SHA1: return SHA1.Create();
                case EnumHashCryptoType.RIPEMD160: return new RIPEMD160Managed();
                case EnumHashCryptoType.SHA256: return SHA256.Create();
                case EnumHashCryptoType.SHA384: return SHA384.Create();
                // Any enum value without its own case, SHA512 included, lands here.
                default: return SHA512.Create();
            }
        }
    }
}
