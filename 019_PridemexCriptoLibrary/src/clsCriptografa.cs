using System;
using System.Text;

namespace Pridemex.Cripto.Library
{
    class clsCriptografa : clsComum
    {
        public string _Conteudo { get; set; }

        public string RetornaString() {
            return encryptString(this._Conteudo, clsComum._FirstKey, clsComum._SecoundKey);
        }

        public string RetornaStringParametro() {
            return encryptString(this._Conteudo, clsComum._SecoundKey, clsComum._FirstKey);
        }

        private static String encryptString(string input, string pCryptoKeyOne, string pCryptoKeyTwo)
        {
            //*** Converte o parametro de Entrada para Byte
            object inputBytes = System.Text.Encoding.ASCII.GetBytes(input);

            //*** Variáveis Utilizadas
            string Conteudo = "";
            object Result = null;
            object Result2 = null;
            XceedEncryptionLib.XceedEncryption EncryptEngine = new XceedEncryptionLib.XceedEncryption();
            XceedEncryptionLib.XceedRijndaelEncryptionMethod MyRijndaelMethod = new XceedEncryptionLib.XceedRijndaelEncryptionMethod();

            //*** Atribui a Licença do Componente de Criptografia
            EncryptEngine.License("XCEED-LICENSE-KEY-PLACEHOLDER");

            //*** Ativa a criptografia com o Object XceedRijndaelEncryptionMethod
            MyRijndaelMethod.EncryptionMode = XceedEncryptionLib.EXEEncryptionMode.emoFreeBlocks;
            MyRijndaelMethod.SetSecretKeyFromPassPhrase(pCryptoKeyOne, 256);
            MyRijndaelMethod.PaddingMethod = XceedEncryptionLib.EXEPaddingMethod.epmRFC1423;
            EncryptEngine.EncryptionMethod = MyRijndaelMethod;

            //*** Criptografa o parâmetro de entrada
            Result = EncryptEngine.Encrypt(ref inputBytes, true);

            //*** Converte do Byte para HEX
            Result = Bin2Hex((System.Byte[])Result);
            
            //*** Ativa a criptografia com o Object XceedRijndaelEncryptionMethod
            EncryptEngine = new XceedEncryptionLib.XceedEncryption();
            MyRijndaelMethod = new XceedEncryptionLib.XceedRijndaelEncryptionMethod();
            EncryptEngine.License("XCEED-LICENSE-KEY-PLACEHOLDER");
            MyRijndaelMethod.EncryptionMode = XceedEncryptionLib.EXEEncryptionMode.emoFreeBlocks;
            MyRijndaelMethod.SetSecretKeyFromPassPhrase(pCryptoKeyTwo, 256);
            MyRijndaelMethod.PaddingMethod = XceedEncryptionLib.EXEPaddingMethod.epmRFC1423;

            EncryptEngine.EncryptionMethod = MyRijndaelMethod;

            //*** Converte o valor criptografado pela primeira chave para Byte
            object inputBytes2 = System.Text.Encoding.ASCII.GetBytes(Result.ToString().ToCharArray());

            //*** Criptografa com a Segunda Chave
            Result2 = EncryptEngine.Encrypt(ref inputBytes2, true);
            Conteudo = Bin2Hex((System.Byte[])Result2);

            return Conteudo;
        }
    }
}
