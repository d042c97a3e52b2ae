/*
 * Public entry point that puts the text on a shared clsCriptografa instance and returns its
 * two-key hex ciphertext.
 */
namespace Pridemex.Cripto.Library
{
    public class clsCripto
    {
        private clsCriptografa _Criptografa = new clsCriptografa();
        private clsDecriptografa _Decriptografa = new clsDecriptografa();

        public string RetornaStringCriptografada(string conteudo)
        {
            this._Criptografa._Conteudo = conteudo;
            return this._Criptografa.RetornaString();
        }

        /// <summary>
        /// Applies the two keys in reverse order, so its output differs from
        /// RetornaStringCriptografada for the same text.
        /// </summary>
        public string RetornaStringCriptografadaVisualBasic(string conteudo)
        {
            this._Criptografa._Conteudo = conteudo;
            return this._Criptografa.RetornaStringParametro();
        }
    }
}
