/*
 * Tests symmetric encryption round trips, hash digests and keyed hashes. Each result is compared
 * for exact text, length or dependence on the key.
 */
using System.Security.Cryptography;
using Pridemex.NewFramework;
using Xunit;

namespace Pridemex.Tests.NewFramework
{
    public class CryptoTests
    {
        [Theory]
        [InlineData(EnumSymmetricCryptoType.Rijndael)]
        [InlineData(EnumSymmetricCryptoType.TripleDES)]
        public void SymmetricRoundTripNeedsTheSameKey(EnumSymmetricCryptoType type)
        {
            var encrypted = SymmetricCrypto.EncryptTo(type, "senha do banco ção", "config");

            Assert.NotEqual("senha do banco ção", encrypted);
            Assert.Equal("senha do banco ção", SymmetricCrypto.DecryptTo(type, encrypted, "config"));
            // ThrowsAny also accepts subclasses of CryptographicException, so either cipher may
            // report a wrong key with a more specific type.
            Assert.ThrowsAny<CryptographicException>(() => SymmetricCrypto.DecryptTo(type, encrypted, "outra"));
        }

        [Fact]
        public void ExtensionFormUsesRijndael()
        {
            var encrypted = "valor".EncryptTo("Config");

            // Text encrypted by the extension decrypts as Rijndael under the same key.
            Assert.Equal("valor", SymmetricCrypto.DecryptTo(EnumSymmetricCryptoType.Rijndael, encrypted, "Config"));
        }

        [Fact]
        public void HashesFollowTheirAlgorithm()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashCrypto.EncryptTo(EnumHashCryptoType.MD5, "abc"));
            // 128 hex characters are 64 bytes, the size of a SHA-512 digest. The next line shows
            // that SHA512 is the default algorithm.
            Assert.Equal(128, HashCrypto.EncryptTo("abc").Length);
            Assert.Equal(HashCrypto.EncryptTo(EnumHashCryptoType.SHA512, "abc"), HashCrypto.EncryptTo("abc"));
        }

        [Fact]
        public void KeyedHashDependsOnTheKey()
        {
            var a = KeyHashCrypto.EncryptTo(EnumKeyHashCryptoType.HMACMD5, "cliente", "k1");

            // 32 hex characters are the 16 bytes of HMAC-MD5. The same text and key always give
            // the same value, and another key gives a different one.
            Assert.Equal(32, a.Length);
            Assert.NotEqual(a, KeyHashCrypto.EncryptTo(EnumKeyHashCryptoType.HMACMD5, "cliente", "k2"));
            Assert.Equal(a, KeyHashCrypto.EncryptTo(EnumKeyHashCryptoType.HMACMD5, "cliente", "k1"));
        }
    }
}
