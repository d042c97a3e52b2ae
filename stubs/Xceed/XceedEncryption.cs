// Stand-in for the Xceed Encryption COM library (XceedEncryptionLib), which no registry serves.
// Written from its callers (019 clsCriptografa / clsDecriptografa, 032 Parametro): only the members
// they call. It really encrypts with Rijndael, but its pass-phrase key derivation is its own, so it
// cannot read data written by the original library.
using System;
using System.Security.Cryptography;
using System.Text;

namespace XceedEncryptionLib
{
    /// <summary>
    /// Block mode; the values are the library's constants (as 032's embedded interop copy has them).
    /// </summary>
    public enum EXEEncryptionMode
    {
        emoFreeBlocks = 0,
        emoChainedBlocks = 1,
    }

    /// <summary>
    /// Padding; the values are the library's constants.
    /// </summary>
    public enum EXEPaddingMethod
    {
        epmFIPS81 = 0,
        epmRandom = 1,
        epmRFC1423 = 2,
    }

    /// <summary>
    /// Rijndael method: block mode, padding and a secret key made from a pass phrase.
    /// </summary>
    public class XceedRijndaelEncryptionMethod
    {
        public EXEEncryptionMode EncryptionMode { get; set; }

        public EXEPaddingMethod PaddingMethod { get; set; }

        internal byte[] SecretKey { get; private set; }

        /// <summary>
        /// The key is the SHA256 hash of the pass phrase, cut to keySize bits.
        /// </summary>
        public void SetSecretKeyFromPassPhrase(string passPhrase, int keySize)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(passPhrase ?? string.Empty));
                SecretKey = new byte[keySize / 8];
                Array.Copy(hash, SecretKey, SecretKey.Length);
            }
        }

        internal ICryptoTransform CreateTransform(bool encrypt)
        {
            var rijndael = new RijndaelManaged
            {
                BlockSize = 128,
                Key = SecretKey,
                IV = new byte[16],
                Mode = EncryptionMode == EXEEncryptionMode.emoChainedBlocks ? CipherMode.CBC : CipherMode.ECB,
                Padding = PaddingMethod == EXEPaddingMethod.epmRFC1423 ? PaddingMode.PKCS7
                        : PaddingMethod == EXEPaddingMethod.epmRandom ? PaddingMode.ISO10126 : PaddingMode.Zeros
            };
            return encrypt ? rijndael.CreateEncryptor() : rijndael.CreateDecryptor();
        }
    }

    /// <summary>
    /// Encrypts and decrypts byte arrays (passed as object, as through COM) with its method.
    /// </summary>
    public class XceedEncryption
    {
        public XceedRijndaelEncryptionMethod EncryptionMethod { get; set; }

        /// <summary>
        /// The component's own licence key; the stand-in has nothing to unlock.
        /// </summary>
        public void License(string licenseKey)
        {
        }

        public object Encrypt(ref object source, bool endOfData)
        {
            return Transform(source, true);
        }

        public object Decrypt(ref object source, bool endOfData)
        {
            return Transform(source, false);
        }

        private object Transform(object source, bool encrypt)
        {
            var data = (byte[])source;
            using (var transform = EncryptionMethod.CreateTransform(encrypt))
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
