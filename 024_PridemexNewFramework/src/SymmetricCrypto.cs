/*
 * Encrypts and decrypts text under a pass key. Both directions call Create, which picks the
 * algorithm and derives Key and IV from the key text alone, so the same type and key give matching
 * settings when encrypting and decrypting. Plain text is read and written as UTF-8, and cipher
 * text as Base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Reversible encryption of text with a pass key, as Base64; the algorithm is taken from
    /// EnumSymmetricCryptoType (Rijndael by default). Key and IV are derived from the pass key.
    /// </summary>
    public static class SymmetricCrypto
    {
        /// <summary>
        /// The extension overloads fix the type to Rijndael, so text encrypted with another type
        /// must be decrypted with the typed overload and that same type.
        /// </summary>
        public static string EncryptTo(this string value, string key)
        {
            return EncryptTo(EnumSymmetricCryptoType.Rijndael, value, key);
        }

        public static string DecryptTo(this string value, string key)
        {
            return DecryptTo(EnumSymmetricCryptoType.Rijndael, value, key);
        }

        public static string EncryptTo(EnumSymmetricCryptoType type, string value, string key)
        {
            using (var algorithm = Create(type, key))
            using (var encryptor = algorithm.CreateEncryptor())
            {
                var data = Encoding.UTF8.GetBytes(value.EnsureNotNull());
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string DecryptTo(EnumSymmetricCryptoType type, string value, string key)
        {
            using (var algorithm = Create(type, key))
            using (var decryptor = algorithm.CreateDecryptor())
            {
                var data = Convert.FromBase64String(value.EnsureNotNull());
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static SymmetricAlgorithm Create(EnumSymmetricCryptoType type, string key)
        {
            SymmetricAlgorithm algorithm;
            switch (type)
            {
                case EnumSymmetricCryptoType.Aes: algorithm = Aes.Create(); break;
                case EnumSymmetricCryptoType.DES: algorithm = DES.Create(); break;
                case EnumSymmetricCryptoType.TripleDES: algorithm = TripleDES.Create(); break;
                case EnumSymmetricCryptoType.RC2: algorithm = RC2.Create(); break;
                default: algorithm = Rijndael.Create(); break;
            }

            var passBytes = Encoding.UTF8.GetBytes(key.EnsureNotNull());
            // The salt is the SHA256 hash of the pass key itself, so one key always derives the
            // same Key and IV; PBKDF2 runs 1000 iterations.
            using (var sha = SHA256.Create())
            using (var derive = new Rfc2898DeriveBytes(passBytes, sha.ComputeHash(passBytes), 1000))
            {
                // Key takes the largest size of the first legal range, for example 256 bits giving
                // 32 bytes. IV then takes one block from the same derived stream, for example 128
                // bits giving 16 bytes.
                algorithm.Key = derive.GetBytes(algorithm.LegalKeySizes[0].MaxSize / 8);
                algorithm.IV = derive.GetBytes(algorithm.BlockSize / 8);
            }
            return algorithm;
        }
    }
}
