/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, producing and reading Base64 text.
 * Criptografia is the entry point: it builds a fresh algorithm with a fixed IV and picks the key,
 * then calls Criptografar or Decriptografar. Each of those calls GetKey to fit the key text to a
 * legal size and derive key bytes. GetKey reads _algorithm and _key, so it must run only after
 * Criptografia has set both. Failures come back as an empty string or null rather than an
 * exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PRIDEMEX.Framework.Cripto
{
    public enum enumCriptoAcao : byte
    {
        Criptografar,
        Decriptografar
    }

    public class CriptografiaPridemex
    {
        private const string _defaultKey = "CHAVE_SECRETA_PLACEHOLDER";
        private string _key = _defaultKey;
        private SymmetricAlgorithm _algorithm;

        public string Criptografia(enumCriptoAcao acao, string texto, string chave = "")
        {
            // A new instance is built on every call, and the IV is constant, so the same text and
            // key always give the same ciphertext.
            _algorithm = new RijndaelManaged
            {
                Mode = CipherMode.CBC,
                IV = new byte[] { 15, 111, 19, 46, 53, 194, 205, 249, 5, 70, 156, 234, 168, 75, 115, 204 }
            };

            _key = chave != string.Empty ? chave : _defaultKey;
            try
            {
                switch (acao)
                {
                    case enumCriptoAcao.Criptografar:
                        return Criptografar(texto);
                    case enumCriptoAcao.Decriptografar:
                        return Decriptografar(texto);
                }
            }
            catch
            {
            }
            return string.Empty;
        }


        public byte[] GetKey()
        {
            var salt = string.Empty;

            if (_algorithm.LegalKeySizes.Length > 0)
            {
                var keySize = _key.Length * 8;
                var minSize = _algorithm.LegalKeySizes[0].MinSize;
                var maxSize = _algorithm.LegalKeySizes[0].MaxSize;
                var skipSize = _algorithm.LegalKeySizes[0].SkipSize;

                if (keySize > maxSize)
                {
                    _key = _key.Substring(0, maxSize / 8);
                }
                else if (keySize < maxSize)
                {
                    // Keys at or below the minimum are padded up to it. Other keys round up to the
                    // next multiple of the skip size: a 20-character key is 160 bits, and 160 - 32
                    // + 64 = 192, so it is padded to 24 characters.
                    int validSize = keySize <= minSize ? minSize : (keySize - keySize % skipSize) + skipSize;
                    if (keySize < validSize)
                    {
                        _key = _key.PadRight(validSize / 8, '*');
                    }
                }
            }

            var key = new PasswordDeriveBytes(_key, Encoding.ASCII.GetBytes(salt));
            // Asks for as many bytes as the adjusted key has characters, giving a 16, 24 or 32
            // byte Rijndael key.
            return key.GetBytes(_key.Length);
        }


        private string Criptografar(string texto)
        {
            var clearBytes = Encoding.UTF8.GetBytes(texto);

            var bytKey = GetKey();

            _algorithm.Key = bytKey;
            var encryptor = _algorithm.CreateEncryptor();

            var ms = new MemoryStream();
            var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);

            cs.Write(clearBytes, 0, clearBytes.Length);
            // Writes the final padded block; without this call the last block would be missing
            // from the output.
            cs.FlushFinalBlock();
            var byteArray = ms.ToArray();
            return Convert.ToBase64String(byteArray, 0, byteArray.GetLength(0));
        }

        private string Decriptografar(string textoCriptografado)
        {
            // Invalid Base64 throws here, outside the inner try, so Criptografia returns an empty
            // string instead of null.
            var cipheredBytes = Convert.FromBase64String(textoCriptografado);

            var bytKey = GetKey();

            _algorithm.Key = bytKey;
            var decryptor = _algorithm.CreateDecryptor();

            try
            {
                var readClearFile = new MemoryStream(cipheredBytes, 0, cipheredBytes.Length);
                var csClear = new CryptoStream(readClearFile, decryptor, CryptoStreamMode.Read);
                var srClear = new StreamReader(csClear);

                return srClear.ReadToEnd();
            }
            catch
            {
                // A wrong key or corrupted ciphertext fails while reading, and that failure
                // returns null.
                return null;
            }
        }

    }
}
