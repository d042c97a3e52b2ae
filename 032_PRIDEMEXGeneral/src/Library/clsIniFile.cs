/*
 * Reads and writes keys in an INI file through the Win32 private-profile functions in Kernel32,
 * using the path given to the constructor. If either call throws, the error text is wrapped in a
 * new Exception and logged through this instance's ErrorTrap. The exception that ErrTrap returns
 * is then thrown in its place.
 */
using System;
using System.Text;
using System.IO;
using PRIDEMEX.General.Error;
using System.Security;
using System.Runtime.InteropServices;
using System.Web;
using PRIDEMEX.General.Error.Class;

namespace PRIDEMEX.General.Library
{
    public class clsIniFile
    {
        #region Imports
        /// <summary>
        /// Writes Value under Key in Section. The int result is not checked by the caller below.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern int WritePrivateProfileString(string section, string key, 
                                                            string val, string filePath);
        /// <summary>
        /// Copies up to size characters into retVal, and falls back to def when the key is absent.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, 
                                                          System.Text.StringBuilder retVal, int size, string filePath);
        #endregion

        #region Declaracoes
        /// <summary>
        /// There is one ErrorTrap per instance, so its log path is fixed on the first failure.
        /// </summary>
        private ErrorTrap _mET = new ErrorTrap();
        private string _mPath = "";
        private string _mMsg = "";
        #endregion

        #region Construtor

        /// <summary>
        /// Construtor da Classe clsIniFile
        /// </summary>
        /// <param name="INIPath">Path do arquivo INI</param>
        public clsIniFile(string INIPath)
        {           
            _mPath = INIPath;
        }

        #endregion

        #region Propriedades
        public string Message
        {
            get { return _mMsg; }
            set { _mMsg = value; }
        }
        #endregion
        
        #region FUNCTIONS

        /// <summary>
        /// Escreve um valor no arquivo INI
        /// </summary>
        /// <param name="Section">Sessao do arquivo INI</param>
        /// <param name="Key">Chave a atribuir o valor</param>
        /// <param name="Value">Valor para atribuir a chave</param>
        public void iniWriteValue(string Section, string Key, string Value)
        {            
            try
            {
                // A failed write is reported only through the discarded return value, so the catch
                // sees only exceptions raised by the call itself.
                WritePrivateProfileString(Section, Key, Value, _mPath);
            }
            catch (Exception ex)
            {
                // The caught message comes after two line breaks and goes to the log. The thrown
                // exception is the one ErrTrap returns, whose message is its own translated text.
                throw _mET.ErrTrap(new Exception("Erro ao tentar escrever no arquivo!" + Environment.NewLine
                                                                + Environment.NewLine + ex.Message),
                                                       "clsIniFile.iniWriteValue");
            }
        }

        /// <summary>
        /// Le um valor do arquivo INI
        /// </summary>
        /// <param name="Section">Sessao do arquivo INI</param>
        /// <param name="Key">Chave do Conteudo</param>
        public System.Text.StringBuilder iniReadValue(string Section, string Key)
        {            
            try
            {
                // The builder capacity and the size argument are both 32100 characters, so a
                // longer value is cut to fit. With "" as the default, a missing key or file gives
                // an empty builder.
                System.Text.StringBuilder temp = new System.Text.StringBuilder(32100);
                GetPrivateProfileString(Section, Key, "", temp, 32100, _mPath);
                return temp;
                
            }
            catch (Exception ex)
            {
                // Same wrap-log-throw path as the write. The routine name tells the two apart in
                // the log.
                throw _mET.ErrTrap(new Exception("Erro ao tentar ler o arquivo!" + Environment.NewLine
                                                                + Environment.NewLine + ex.Message),
                                                       "clsIniFile.iniReadValue");
            }
        }
        #endregion        
    }
}
