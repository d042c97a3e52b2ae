/*
 * Keeps four string settings either in the HKLM\SOFTWARE\PRIDEMEX registry key or in a key=value
 * text file. The storage mode is fixed per instance, and Carregar and Salvar dispatch to the
 * matching private pair. Separately, it stores and removes server security values under
 * HKEY_CLASSES_ROOT, derived from a client code and a key. It also validates a key against one
 * returned by PRIDEMEXGeralService, unless the master check passes first. Failures are logged
 * through Log and returned as false, except when a key is too short to split.
 */
using System;
using System.IO;
using Microsoft.Win32;
using PRIDEMEX.Framework.General.Library;
using PRIDEMEX.Windows.Service;

namespace PRIDEMEX.Framework.General.Library.Estrutura
{

    public class Registro
    {
        public enum TipoGravacao
        {
            RegistroDoWindows,
            ArquivoTexto
        }

        /// <summary>
        /// Used by the parameterless constructor; the other constructor overwrites it.
        /// </summary>
        TipoGravacao tipoRegistro = TipoGravacao.RegistroDoWindows;
        
        #region Variaveis
        private string PathRegistro { get { return @"SOFTWARE\PRIDEMEX"; } }
        /// <summary>
        /// Resolved against the process working directory when the instance is created, so the file
        /// depends on where the process was started.
        /// </summary>
        private string PathArquivo = Directory.GetCurrentDirectory() + @"\Param\Registro.CFG";
        private string acw = string.Empty;

        public string ACW
        {
            get
            {
                return acw;
            }
            set
            {
                // Null becomes empty so the save methods never write a null value; AT, PridemexIni
                // and Identificador do the same.
                acw = value != null ? value : string.Empty;
            }
        }
        
        private string at = string.Empty;

        public string AT
        {
            get
            {
                return at;
            }
            set
            {
                at = value != null ? value : string.Empty;
            }
        }
        
        private string pridemexIni = string.Empty;

        public string PridemexIni
        {
            get
            {
                return pridemexIni;
            }
            set
            {
                pridemexIni = value != null ? value : string.Empty;
            }
        }

        private string identificador = string.Empty;

        public string Identificador
        {
            get { return identificador; }
            set { identificador = value != null ? value : string.Empty; }
        }

        /// <summary>
        /// Set to true only by ValidarSegurancaServidor when the master check passes; nothing here
        /// sets it back to false.
        /// </summary>
        public bool isM = false;
        #endregion

        #region Construtores
        /// <summary>
        /// A call with no arguments resolves to this constructor, so it uses the registry and loads
        /// nothing until Carregar is called.
        /// </summary>
        public Registro() { }

        /// <summary>
        /// Defaults to the text file and loads at once. The argument is a base directory to which
        /// "\Param\Registro.CFG" is appended. Carregar's result is discarded, so load failures only
        /// reach the log.
        /// </summary>
        public Registro(string _pathArquivo = "", TipoGravacao _tipo = TipoGravacao.ArquivoTexto)
        {
            tipoRegistro = _tipo;
            if (!String.IsNullOrEmpty(_pathArquivo)) PathArquivo = _pathArquivo + @"\Param\Registro.CFG";
            Carregar();
        }
        #endregion

        #region Métodos
        public bool Carregar()
        {
            if (tipoRegistro == TipoGravacao.RegistroDoWindows)
                return CarregarRegistro();
            else
                return CarregarArquivo();
        }

        public bool Salvar()
        {
            if (tipoRegistro == TipoGravacao.RegistroDoWindows)
                return SalvarRegistro();
            else
                return SalvarArquivo();
        }

        private bool SalvarRegistro()
        {
            try
            {
                // CreateSubKey opens or creates the key and needs write access to
                // HKEY_LOCAL_MACHINE. A refusal is caught and returns false.
                RegistryKey chave = Registry.LocalMachine.CreateSubKey(PathRegistro);
                chave.SetValue("ACW", acw);
                chave.SetValue("AT", at);
                chave.SetValue("PridemexIni", pridemexIni);
                chave.SetValue("Identificador", identificador);
                chave.Close();
                return true;
            }
            catch (Exception exc)
            {
                Log.GravarLog("Erro ao gravar dados no registro.", exc);
                return false;
            }
        }

        private bool CarregarRegistro()
        {
            try
            {

                // GetValue returns null for a missing value, so ToString throws and the method
                // returns false. Fields read before that point keep their new values.
                using (RegistryKey chave = Registry.LocalMachine.CreateSubKey(PathRegistro))
                {
                    acw = chave.GetValue("ACW").ToString();
                    at = chave.GetValue("AT").ToString();
                    pridemexIni = chave.GetValue("PridemexIni").ToString();
                    identificador = chave.GetValue("Identificador").ToString();
                }

                return true;
            }
            catch (Exception exc)
            {
                Log.GravarLog("Erro ao ler dados do registro.", exc);
                return false;
            }
        }

        /// <summary>
        /// Splits the key into three parts and stores each under its own HKEY_CLASSES_ROOT subkey,
        /// named by a letter and one digit of the client code. Client 7 pads to "007" and uses
        /// ".c0", ".e0" and ".m7". Client 1234 stays "1234" and only its first three digits are
        /// used. A key under 20 characters throws in GerarAtivador before the try, so that
        /// exception reaches the caller.
        /// </summary>
        public bool GerarSegurancaServidor(int cdCliente, string key)
        {
            Ativador a = GerarAtivador(key);
            string codigoCliente = cdCliente.ToString().PadLeft(3, '0');
            try
            {
                RegistryKey chave;
                chave = Registry.ClassesRoot.CreateSubKey(".c" + codigoCliente.Substring(0, 1));
                chave.SetValue("CCNU", a.CCNU);
                chave.Close();

                chave = Registry.ClassesRoot.CreateSubKey(".e" + codigoCliente.Substring(1, 1));
                chave.SetValue("CCND", a.CCND);
                chave.Close();

                chave = Registry.ClassesRoot.CreateSubKey(".m" + codigoCliente.Substring(2, 1));
                chave.SetValue("CCNT", a.CCNT);
                chave.Close();

            }
            catch (Exception exc)
            {
                Log.GravarLog("Erro ao gerar Segurança do Servidor.", exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the same three subkeys in order. A missing one throws, is logged and gives
        /// false, and any deletions already made stay in effect.
        /// </summary>
        public bool DesfazerSegurancaServidor(int cdCliente)
        {
            String codigoCliente = cdCliente.ToString().PadLeft(3, '0');
            try
            {
                Registry.ClassesRoot.DeleteSubKey(".c" + codigoCliente.Substring(0, 1),true);
                Registry.ClassesRoot.DeleteSubKey(".e" + codigoCliente.Substring(1, 1),true);
                Registry.ClassesRoot.DeleteSubKey(".m" + codigoCliente.Substring(2, 1),true);
            }
            catch (Exception exc)
            {
                Log.GravarLog("Erro ao desfazer Segurança do Servidor.", exc);
                return false;
            }
            return true;
        }


        /// <summary>
        /// A passing master check accepts any key. Otherwise both keys are split the same way and
        /// compared part by part, which for keys of at least 20 characters equals comparing them
        /// whole. A short key or a service failure is logged and returns false.
        /// </summary>
        public bool ValidarSegurancaServidor(int cdCliente, string key)
        {
            //Verificar se é o Master para pular validação
            if (ValidarServidorMaster())
            {
                isM = true;
                return true;
            }

            Ativador ativ1 = null;
            Ativador ativ2 = null;
            try
            {
                ativ1 = GerarAtivador(key);
                ativ2 = GerarAtivador(new PRIDEMEXGeralService().RetornarChaveServidor(cdCliente));
            }
            catch (Exception exc)
            {
                Log.GravarLog("Erro na tentativa de Validação da Segurança do Servidor.", exc);
                return false;
            }
            //Comparar
            return (ativ1.CCNU == ativ2.CCNU && ativ1.CCND == ativ2.CCND && ativ1.CCNT == ativ2.CCNT);
        }

        private Ativador GerarAtivador(string key)
        {
            // Characters 0-9 become CCNU, 10-19 become CCND, and the rest become CCNT. A
            // 25-character key gives a 5-character CCNT; a key under 20 characters throws
            // ArgumentOutOfRangeException.
            return new Ativador() { CCNU = key.Substring(0, 10), CCND = key.Substring(10, 10), CCNT = key.Substring(20) };
        }


        /// <summary>
        /// Expects four values separated by '|' from the service. The first two are compared
        /// ignoring case, the last two exactly. Fewer parts, a null result or a service error are
        /// swallowed and give false.
        /// </summary>
        private bool ValidarServidorMaster()
        {
            String MCCNU = @"servidor-mestre.example";
            String MCCND = @"PRIDEMEX";
            String MCCNT = @"192.168.0.5";
            String MKey = @"<MASTER_SERVER_KEY>";
            try
            {
                string[] arrayChavePerso = new PRIDEMEXGeralService().RetornarChaveServidorMaster().Split('|');
                if ((arrayChavePerso[0].ToUpper() == MCCNU.ToUpper()) &&
                    (arrayChavePerso[1].ToUpper() == MCCND.ToUpper()) &&
                    (arrayChavePerso[2] == MCCNT) &&
                    (arrayChavePerso[3] == MKey))
                    return true;
            }
            catch (Exception) { }

            return false;
        }


        private bool CarregarArquivo()
        {
            try
            {
                // A missing file is first created, along with its folder, from the current field
                // values, so a fresh instance writes four empty entries and reads them back. If
                // that save fails, the reader below throws and the method returns false.
                if (!File.Exists(PathArquivo))
                {
                    if (!Directory.Exists(PathArquivo.Replace(@"\Registro.CFG", ""))) { Directory.CreateDirectory(PathArquivo.Replace(@"\Registro.CFG", "")); }
                    SalvarArquivo();
                }
                using (StreamReader sr = new StreamReader(PathArquivo))
                {
                    while (!sr.EndOfStream)
                    {
                        string linha = sr.ReadLine();
                        int posicao = linha.IndexOf("=");
                        if (posicao < 0) continue;
                        string chave = linha.ToString().Substring(0, posicao);
                        string valor = linha.ToString().Substring(posicao + 1, linha.Length - posicao - 1);
                        // Unlike PridemexIni, a one-character name is accepted here. Empty values
                        // are skipped so the field keeps its current value, and unknown names are
                        // ignored.
                        if (chave.Length > 0 && valor.Length > 0)
                        {
                            switch (chave.ToUpper())
                            {
                                case "ACW":
                                    acw = valor;
                                    break;
                                case "AT":
                                    at = valor;
                                    break;
                                // Both names load the same field, and a save always writes it back
                                // as "PridemexIni".
                                case "CECAMINI":
                                case "PRIDEMEXINI":
                                    pridemexIni = valor;
                                    break;
                                case "IDENTIFICADOR":
                                    identificador = valor;
                                    break;
                            }
                        }
                    }
                    sr.Close();
                    sr.Dispose();
                }

                return true;
            }
            catch (Exception exc)
            {
                Log.GravarLog("Erro ao ler dados do registro.", exc);
                return false;
            }
        }

        /// <summary>
        /// Overwrites the file with four lines in a fixed order. The loader matches names ignoring
        /// case, so these mixed-case names read back correctly.
        /// </summary>
        private bool SalvarArquivo()
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(PathArquivo))
                {
                    sw.WriteLine("ACW=" + acw);
                    sw.WriteLine("AT=" + AT);
                    sw.WriteLine("PridemexIni=" + pridemexIni);
                    sw.WriteLine("Identificador=" + identificador);
                    sw.Close();
                    sw.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.GravarLog("Erro ao gravar dados no registro.", ex);
                return false;
            }

            return true;
        }
        #endregion
    }

    /// <summary>
    /// Holds the three parts that GerarAtivador cuts from a key, which ValidarSegurancaServidor
    /// compares.
    /// </summary>
    public class Ativador
    {
        private string ccnu;
        private string ccnd;
        private string ccnt;
        private string ca;
        public string CCNU { get { return ccnu; } set { ccnu = value; } }
        public string CCND { get { return ccnd; } set { ccnd = value; } }
        public string CCNT { get { return ccnt; } set { ccnt = value; } }
        public string CA { get { return ca; } set { ca = value; } }
    }

}
