using System.Security.Cryptography;
using System.Text;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Keyed hashes (MAC) of text, as lowercase hex; the algorithm is taken from EnumKeyHashCryptoType.
    /// </summary>
    public static class KeyHashCrypto
    {
        public static string EncryptTo(EnumKeyHashCryptoType type, string value, string key)
        {
            using (var algorithm = Create(type, key.EnsureNotNull().GetBytes()))
            {
                return algorithm.ComputeHash(value.EnsureNotNull().GetBytes()).HexArrayToString();
            }
        }

        private static KeyedHashAlgorithm Create(EnumKeyHashCryptoType type, byte[] key)
        {
            switch (type)
            {
                case EnumKeyHashCryptoType.MACTripleDES:
                    // The TripleDES MAC takes a key of exactly 24 bytes: the key's SHA256 hash, cut.
                    var tripleKey = new byte[24];
                    System.Array.Copy(SHA256.Create().ComputeHash(key), tripleKey, 24);
                    return new MACTripleDES(tripleKey);
                case EnumKeyHashCryptoType.HMACMD5: return new HMACMD5(key);
                case EnumKeyHashCryptoType.HMACSHA1: return new HMACSHA1(key);
                case EnumKeyHashCryptoType.HMACRIPEMD160: return new HMACRIPEMD160(key);
                case EnumKeyHashCryptoType.HMACSHA256: return new HMACSHA256(key);
                case EnumKeyHashCryptoType.HMACSHA384: return new HMACSHA384(key);
                default: return new HMACSHA512(key);
            }
        }
    }
}
