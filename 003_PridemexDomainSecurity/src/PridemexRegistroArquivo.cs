/*
 * Stores the three key parts in one encrypted file named CECAMREG.CFG inside Caminho. Entry names
 * are built from the first three characters of the client code. The same client code and Caminho
 * must therefore be set for GravarChave and ObterChave, or the entries will not match. The plain
 * text has the form name=value; repeated three times.
 */
using System.Linq;
using System.IO;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
    public class PridemexRegistroArquivo : IPridemexRegistroBuilder
    {
        /// <summary>
        /// Used both as the file name and as the second argument to SymmetricCrypto on encrypt and
        /// decrypt, so the two calls stay paired.
        /// </summary>
        static string _nomeArquivo = "CECAMREG.CFG";
        static string _separatorKey = ";";
        static string _separatorValue = "=";

        string _caminho;
        readonly string _codCliente;

        public PridemexRegistroArquivo(string codCliente)
        {
            _codCliente = codCliente;
        }

        /// <summary>
        /// Must be set before reading or writing, because NomeArquivo is built by prefixing it to
        /// the file name with a backslash.
        /// </summary>
        public string Caminho {
            get
            {
                return _caminho;
            }
            set
            {
                _caminho = value;
            }
        }

        public string NomeArquivo {
            get
            {
                return StringHelper.Format("{0}\\{1}", Caminho, _nomeArquivo);
            }
        }

        protected string CodCliente
        {
            get
            {
                return _codCliente.EnsureNotNull();
            }
        }

        /// <summary>
        /// Entry name from the first character of the client code: client ABC gives XAK, XBY and
        /// XCZ. Client A gives XAK, XNY and XNZ. An empty client gives XNK, XNY and XNZ.
        /// </summary>
        protected string KeyN1
        {
            get
            {
                return StringHelper.Format("X{0}K", _codCliente.IsNotEmpty() && _codCliente.Length >= 1 ? _codCliente.Substring(0, 1) : "N");
            }
        }

        protected string KeyN2
        {
            get
            {
                return StringHelper.Format("X{0}Y", _codCliente.IsNotEmpty() && _codCliente.Length >= 2 ? _codCliente.Substring(1, 1) : "N");
            }
        }

        protected string KeyN3
        {
            get
            {
                return StringHelper.Format("X{0}Z", _codCliente.IsNotEmpty() && _codCliente.Length >= 3 ? _codCliente.Substring(2, 1) : "N");
            }
        }
        #region IPridemexRegistroBuilder

        public PridemexChave ObterChave()
        {
            var chave = new PridemexChave();

            //Ler o arquivo criptografado.
            var text = File.ReadAllText(NomeArquivo);
            var text2 = SymmetricCrypto.DecryptTo(text, _nomeArquivo);

            var strings = text2.SplitWith(_separatorKey);
            foreach (var s in strings)
            {
                // Each entry splits on '=' into a name (first piece) and a value (last piece).
                // Entries whose names match none of the three are skipped, and so is the empty
                // piece after the trailing ';'. A part whose entry is missing stays unset.
                var keyValues = s.SplitWith(_separatorValue);
                var key       = keyValues.FirstOrDefault();
                var value     = keyValues.LastOrDefault();

                if (key.EquivalentTo(KeyN1))
                {
                    chave.Nivel1 = value;
                    continue;
                }
                if (key.EquivalentTo(KeyN2))
                {
                    chave.Nivel2 = value;
                    continue;
                }
                if (key.EquivalentTo(KeyN3))
                {
                    chave.Nivel3 = value;
                    continue;
                }
            }

            //Ler a chave.
            return chave;
        }

        public void GravarChave(PridemexChave chave)
        {
            // Produces, for client ABC, XAK=n1;XBY=n2;XCZ=n3; and then encrypts that text.
            var text = string.Empty;
            text += StringHelper.Concat(KeyN1, _separatorValue, chave.Nivel1, _separatorKey);
            text += StringHelper.Concat(KeyN2, _separatorValue, chave.Nivel2, _separatorKey);
            text += StringHelper.Concat(KeyN3, _separatorValue, chave.Nivel3, _separatorKey);

            //Criptografar o texto.
            var text2 = SymmetricCrypto.EncryptTo(text, _nomeArquivo);

            //Gravar no arquivo.
            File.WriteAllText(NomeArquivo, text2);
        }
        #endregion 
    }
}
