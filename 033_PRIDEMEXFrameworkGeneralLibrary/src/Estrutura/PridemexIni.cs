/*
 * Loads a key=value settings file into typed properties, lets callers read and change them, and
 * writes the known keys back to the same path. The constructor does all the reading. Recognized
 * keys fill fields, and every other key with a usable name becomes a Sistema entry that
 * RetornarSistema later finds by its code, ignoring case. Password-like values stay encrypted in
 * memory and on disk: their getters decrypt and their setters encrypt with Chave, so Chave has to
 * be set before any of them is used. Errors are logged through Log rather than thrown, and a
 * missing file is reported only through Mensagem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PRIDEMEX.Framework.Cripto;
using PRIDEMEX.Framework.General.Library.ServiceAtualizacao;

namespace PRIDEMEX.Framework.General.Library.Estrutura
{
    public class PridemexIni : IDisposable
    {
        /// <summary>
        /// Path given to the constructor; SalvarPridemexIni replaces this same file.
        /// </summary>
        string PathArquivoIni = string.Empty;                
        CriptografiaPridemex cripto = new CriptografiaPridemex();
        /// <summary>
        /// Filled only by the constructor, and left null when the file does not exist because the
        /// constructor returns before creating the list.
        /// </summary>
        public List<Sistema> Sistemas;

        #region Variáveis

        string chave;
        string autoDia;
        /// <summary>
        /// These defaults stay in place when the file lacks the key or gives it an empty value, and
        /// a save then writes them out.
        /// </summary>
        string autoHora = "1";
        string autoMinuto = "0";
        string servidor;
        string servidorTipo;
        string banco;
        string usuario;
        /// <summary>
        /// senha, usuarioAt, senhaAt and senhaLocal hold ciphertext exactly as read from or written
        /// to the file. They start empty so the getters' Length check works before anything is
        /// loaded.
        /// </summary>
        string senha = string.Empty;
        string usuarioAt = string.Empty;
        string senhaAt = string.Empty;
        string usuarioLocal;
        string senhaLocal = string.Empty;
        string root;
        string webService;
        string parametro;
        string _mensagem = "";

        #endregion

        public string Chave { get { return chave; } set { chave = value; } }
        public string AutoDia { get { return autoDia; } set { autoDia = value; } }
        /// <summary>
        /// Only an empty string falls back to "1"; a null is stored as given, since null differs
        /// from string.Empty.
        /// </summary>
        public string AutoHora { get { return autoHora; } set { autoHora = (value != string.Empty) ? value : "1"; } }
        public string AutoMinuto { get { return autoMinuto; } set { autoMinuto = (value != string.Empty) ? value : "0"; } }
        public string Servidor { get { return servidor; } set { servidor = value; } }
        public string ServidorTipo { get { return servidorTipo; } set { servidorTipo = value; } }
        public string Banco { get { return banco; } set { banco = value; } }
        public string Usuario { get { return usuario; } set { usuario = value; } }
        /// <summary>
        /// Empty ciphertext returns an empty result without calling the decryptor. Anything else is
        /// decrypted with the current Chave, so changing Chave after loading applies the new key to
        /// the old ciphertext.
        /// </summary>
        public string Senha
        {
            get
            {
                if (senha.Length > 0)
                    return cripto.Criptografia(enumCriptoAcao.Decriptografar, senha, Chave);
                else
                    return string.Empty;
            }
            set
            {
                // The setter stores ciphertext, so SalvarPridemexIni writes the encrypted form,
                // which is what the constructor reads back raw.
                senha = cripto.Criptografia(enumCriptoAcao.Criptografar, value, Chave);
            }
        }
        /// <summary>
        /// Same pattern as Senha, applied here to a user name.
        /// </summary>
        public string UsuarioAt { get 
        {
            if (usuarioAt.Length > 0)
                return cripto.Criptografia(enumCriptoAcao.Decriptografar, usuarioAt, Chave); 
            else
                return string.Empty;
        }
            set { usuarioAt = cripto.Criptografia(enumCriptoAcao.Criptografar, value, Chave); } }
        public string SenhaAt
        {
            get
            {
                if (senhaAt.Length > 0)
                    return cripto.Criptografia(enumCriptoAcao.Decriptografar, senhaAt, Chave);
                else
                    return string.Empty;
            }
            set 
            {
                senhaAt = cripto.Criptografia(enumCriptoAcao.Criptografar, value, Chave);
            } 
        }
        public string UsuarioLocal { get { return usuarioLocal; } set { usuarioLocal = value; } }
        public string SenhaLocal
        {
            get
            {
                if (senhaLocal.Length > 0)
                    return cripto.Criptografia(enumCriptoAcao.Decriptografar, senhaLocal, Chave);
                else
                    return string.Empty;
            }
            set 
            {
                senhaLocal = cripto.Criptografia(enumCriptoAcao.Criptografar, value, Chave);
            }
        }
        public string Root { get { return root; } set { root = value; } }
        public string WebService { get { return webService; } set { webService = value; } }
        public string Parametro { get { return parametro; } set { parametro = value; } }
        /// <summary>
        /// Set only when the file is missing; read or parse errors are logged and leave it empty.
        /// </summary>
        public string Mensagem
        {
            get
            {
                return _mensagem;
            }
        }

        public PridemexIni(string pathArquivoIni, string chave)
        {
            // Chave is assigned before the file is read so it is ready for any later decryption.
            // The encrypted fields below are copied raw and do not use it.
            Chave = chave;
            PathArquivoIni = pathArquivoIni;
            try
            {
                // Without a file the object keeps its defaults and Sistemas stays null.
                if (!File.Exists(pathArquivoIni))
                {
                    _mensagem = @"Arquivo 'INI' não localizado.";
                    return;
                }

                using (StreamReader sr = new StreamReader(pathArquivoIni))
                {
                    Sistemas = new List<Sistema>();
                    while (!sr.EndOfStream)
                    {
                        string linha = sr.ReadLine();
                        // Splitting at the first '=' keeps any later ones in the value:
                        // "SENHA=ab=c" gives the name "SENHA" and the value "ab=c". Lines without
                        // '=' are skipped.
                        int posicao = linha.IndexOf("=");
                        if (posicao < 0) continue;
                        string nomeChave = linha.ToString().Substring(0, posicao);
                        string valor = linha.ToString().Substring(posicao + 1, linha.Length - posicao - 1);

                        // The name needs more than one character and the value at least one.
                        // An empty value is ignored and the default remains.
                        if(nomeChave.Length > 1 && valor.Length > 0)
                        {
                            // Names match regardless of case, but a Sistema entry keeps the name
                            // as written in the file.
                            switch (nomeChave.ToUpper())
                            {
                                case "SERVIDOR":
                                    Servidor = valor;
                                    break;
                                case "BANCO":
                                    this.Banco = valor;
                                    break;
                                case "USUARIO":
                                    Usuario = valor;
                                    break;
                                case "SENHA":
                                    // Encrypted values are stored as read, bypassing the
                                    // encrypting setters, so they are not encrypted a second time.
                                    senha = valor;
                                    break;
                                case "USUARIOLOCAL":
                                    UsuarioLocal = valor;
                                    break;
                                case "SENHALOCAL":
                                    senhaLocal = valor;
                                    break;
                                case "USUARIOAT":
                                    usuarioAt = valor;
                                    break;
                                case "SENHAAT":
                                    senhaAt = valor;
                                    break;
                                case "ROOT":
                                    Root = valor;
                                    break;
                                case "WEBSERVICE":
                                    WebService = valor;
                                    break;
                                case "SERVIDORTIPO":
                                    ServidorTipo = valor;
                                    break;
                                case "PARAMETRO":
                                    this.Parametro = valor;
                                    break;
                                case "AUTODIA":
                                    AutoDia = valor;
                                    break;
                                case "AUTOHORA":
                                    AutoHora = valor;
                                    break;
                                case "AUTOMINUTO":
                                    AutoMinuto = valor;
                                    break;
                                default:
                                    // Any other name becomes a system entry, and duplicates are
                                    // all added. For example, "ABC=Sistema ABC" adds Sigla "ABC"
                                    // and Nome "Sistema ABC".
                                    Sistemas.Add(new Sistema() { Sigla = nomeChave, Nome = valor });
                                    break;
                            }
                        }

                    }
                    sr.Close();
                    sr.Dispose();
                }
            }
            catch (Exception ex)
            {
                // An exception partway through leaves the values and entries read so far in place.
                Log.GravarLog("Erro durante a leitura do arquivo ini", ex);
            }
        }

        /// <summary>
        /// Returns true once all fifteen lines are written and false after logging a failure.
        /// Sistemas is not written, so a save leaves only these fixed keys in the file.
        /// </summary>
        public bool SalvarPridemexIni()
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(PathArquivoIni))
                {
                    // This changes Root itself, so after a save the property also ends in a
                    // backslash: "C:\App" becomes "C:\App\".
                    if (!string.IsNullOrEmpty(this.Root) && !this.Root.EndsWith("\\"))
                        this.Root += "\\";
                    sw.WriteLine("SERVIDORTIPO=" + this.ServidorTipo);
                    sw.WriteLine("SERVIDOR=" + this.Servidor);
                    sw.WriteLine("BANCO=" + this.Banco);
                    sw.WriteLine("USUARIO=" + this.Usuario);
                    // The raw fields are written, keeping ciphertext on disk. A null property is
                    // written as "KEY=", which the constructor ignores on reload, so the default
                    // returns.
                    sw.WriteLine("SENHA=" + this.senha);
                    sw.WriteLine("USUARIOLOCAL=" + this.UsuarioLocal);
                    sw.WriteLine("SENHALOCAL=" + this.senhaLocal);
                    sw.WriteLine("USUARIOAT=" + usuarioAt);
                    sw.WriteLine("SENHAAT=" + senhaAt);
                    sw.WriteLine("ROOT=" + this.Root);
                    sw.WriteLine("WEBSERVICE=" + this.WebService);
                    sw.WriteLine("PARAMETRO=" + this.Parametro);
                    sw.WriteLine("AUTODIA=" + this.AutoDia);
                    sw.WriteLine("AUTOHORA=" + this.autoHora);
                    sw.WriteLine("AUTOMINUTO=" + this.autoMinuto);
                    sw.Close();
                    sw.Dispose();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.GravarLog("Erro ao salvar o arquivo Pridemex.ini", ex);
                return false;
            }
        }

        ~PridemexIni() { Sistemas = null; }

        /// <summary>
        /// Compares codes ignoring case and returns the first match, or null when none matches. If
        /// Sistemas or the argument is null, the exception is logged and null is returned as well.
        /// </summary>
        public Sistema RetornarSistema(string siglaSistema)
        {
            try
            {
                foreach (Sistema s in this.Sistemas)
                {
                    if (s.Sigla.ToUpper() == siglaSistema.ToUpper())
                        return s;
                }

                return null;
            }
            catch (Exception exc)
            {
                Log.GravarLog("Erro em PridemexIni.RetornarSistema(). Parâmetro de entrada: " + siglaSistema, exc);
                return null;
            }
        }

        /// <summary>
        /// Only empties the list; Sistemas itself stays non-null.
        /// </summary>
        public void Dispose()
        {
            if (this.Sistemas != null)
                this.Sistemas.Clear();
        }
    }
}
