/*
 * Undoes the two-layer scheme of clsCriptografa. The hex input is decoded and decrypted with the
 * first key, and the plaintext of that pass is itself hex, so it is decoded again. The result is
 * then decrypted with the second key and returned as ASCII text.
 */
using System;
using System.Text;

namespace Pridemex.Cripto.Library
{
    class clsDecriptografa : clsComum
    {
        /// <summary>
        /// Layers come off in reverse order, so for text encrypted with key A then key B, pass B as
        /// pCryptoKeyOne and A as pCryptoKeyTwo.
        /// </summary>
        private static string decryptParametros(string pCryptoValue, string pCryptoKeyOne, string pCryptoKeyTwo)
        {

            string Resultado = "";
            string Resultado2 = "";
            
            object Input = Hex2Bin(pCryptoValue);
            object Result = null;
            XceedEncryptionLib.XceedEncryption EncryptEngine = new XceedEncryptionLib.XceedEncryption();
            XceedEncryptionLib.XceedRijndaelEncryptionMethod MyRijndaelMethod = new XceedEncryptionLib.XceedRijndaelEncryptionMethod();
            EncryptEngine.License("XCEED-LICENSE-KEY-PLACEHOLDER");
            MyRijndaelMethod.SetSecretKeyFromPassPhrase(pCryptoKeyOne, 256);
            MyRijndaelMethod.PaddingMethod = XceedEncryptionLib.EXEPaddingMethod.epmRFC1423;
            EncryptEngine.EncryptionMethod = MyRijndaelMethod;
            //*** Decriptografa o Conteúdo
            Result = EncryptEngine.Decrypt(ref Input, true);
            // The inner ciphertext was stored as hex characters, so it is read as ASCII before
            // being decoded.
            Resultado2 = System.Text.Encoding.ASCII.GetString((System.Byte[])Result);
            Input = Hex2Bin(Resultado2);

            // A fresh engine and method hold only the second key for the inner layer.
            EncryptEngine = new XceedEncryptionLib.XceedEncryption();
            MyRijndaelMethod = new XceedEncryptionLib.XceedRijndaelEncryptionMethod();
            EncryptEngine.License("XCEED-LICENSE-KEY-PLACEHOLDER");
            MyRijndaelMethod.SetSecretKeyFromPassPhrase(pCryptoKeyTwo, 256);
            MyRijndaelMethod.PaddingMethod = XceedEncryptionLib.EXEPaddingMethod.epmRFC1423;
            EncryptEngine.EncryptionMethod = MyRijndaelMethod;
            Result = EncryptEngine.Decrypt(ref Input, true);
            Resultado = System.Text.Encoding.ASCII.GetString((System.Byte[])Result);
            return Resultado;

        }
    }
}
