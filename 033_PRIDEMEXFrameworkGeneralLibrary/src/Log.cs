/*
 * Appends timestamped entries to a log file through static methods that share one writer and one
 * set of path fields. Inicializar picks the path at the start of each write. It uses a
 * caller-supplied file if one is pending. Otherwise it uses CustomErrorGeneralLibrary.LOG under
 * the web application's App_Data folder, or under Param in the current directory. The synchronized
 * methods lock on the type so entries do not interleave, and Mensagem reports only the outcome of
 * the latest write.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Web;

namespace PRIDEMEX.Framework.General.Library
{
    public class Log
    {
        #region Variáveis

        static StreamWriter sw;
        static string nomeDiretorio;
        static string pathArquivo;
        static string nomeArquivo;        
        /// <summary>
        /// Captured once when the type is first initialised. The GravarLog overloads take a fresh
        /// trace of the call being made instead.
        /// </summary>
        private static StackTrace stackTrace = new StackTrace();

        /// <summary>
        /// A pending custom log path. ExibirMensagem and the two-string overload clear it when they
        /// finish, so it normally applies to one write.
        /// </summary>
        static string pathArquivoParametro = string.Empty;
        public static string Mensagem { get; set; }

        #endregion

        #region Construtor

        /// <summary>
        /// Instances hold no state of their own; constructing one only recomputes the shared static
        /// path fields.
        /// </summary>
        public Log()
        {
            Inicializar();
        }

        /// <summary>
        /// The name set here is used by the next write and then cleared, so later writes return to
        /// the default file.
        /// </summary>
        public Log(string nomeArquivoLog)
        {
            pathArquivoParametro = nomeArquivoLog;
            Inicializar();
        }

        #endregion

        #region Métodos

        private static void Inicializar()
        {
            if (pathArquivoParametro == String.Empty)
            {
                nomeDiretorio = (HttpContext.Current != null) ? HttpContext.Current.Request.PhysicalApplicationPath + @"\App_Data\" : Directory.GetCurrentDirectory() + @"\Param\";
                nomeArquivo = "CustomErrorGeneralLibrary.LOG";
                pathArquivo = nomeDiretorio + nomeArquivo;
            }
            else
                pathArquivo = pathArquivoParametro;
        }

        #region Métodos de gravação de log

        public static void GravarLog(string mensagem)
        {
            // Frame 1 is the method that called GravarLog, and its name is recorded as the caller.
            ExibirMensagem(mensagem, new StackTrace().GetFrame(1).GetMethod().Name);
        }

        public static void GravarLog(Exception exception)
        {
            ExibirMensagem("Erro", new StackTrace().GetFrame(1).GetMethod().Name, exception);
        }
               
        public static void GravarLog(string identificador, Exception exception)
        {
            ExibirMensagem(identificador, new StackTrace().GetFrame(1).GetMethod().Name, exception);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void GravarLog(string mensagem, string nomeArquivoLog)
        {
            try
            {
                // The message is written as given, without the caller, date and separator lines
                // that ExibirMensagem adds.
                pathArquivoParametro = nomeArquivoLog;
                Inicializar();
                OpenLogFile();

                sw.WriteLine(mensagem);
                sw.Flush();
                sw.Close();
                sw.Dispose();

                Mensagem = "Dados do log gravados com sucesso!";
            }
            catch
            {
                Mensagem = "Houve um erro durante a gravação do arquivo de log.";           
            }
            finally 
            {
                pathArquivoParametro = string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void GravarLog(string identificador, Exception exception, string nomeArquivoLog)
        {
            // The file is opened and closed once, which creates it if needed. ExibirMensagem then
            // reads the still-pending path, writes the full entry there and clears it.
            pathArquivoParametro = nomeArquivoLog;

            try
            {                
                Inicializar();
                OpenLogFile();
                
                sw.Close();
                ExibirMensagem(identificador, new StackTrace().GetFrame(1).GetMethod().Name, exception);
                Mensagem = "Dados do log gravados com sucesso!";
            }
            catch
            {
                Mensagem = "Houve um erro durante a gravação do arquivo de log.";
            }
        }


        #endregion


        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void ExibirMensagem(string mensagem, string metodoChamador, Exception exception = null)
        {
            try
            {
                Inicializar();
                OpenLogFile();
                
                sw.WriteLine(string.Format("Método chamador: {0}", metodoChamador));
                sw.WriteLine(string.Format("Data: {0}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")));
                sw.WriteLine(string.Format("Mensagem: {0}", mensagem));

                if (exception != null)
                    sw.WriteLine(string.Format("Informações da Exception: {0}", exception));

                // The blank line and dashed rule separate one entry from the next.
                sw.WriteLine("          ");
                sw.WriteLine("----------------------------------------------------------------------------------------");
                sw.Close();

                Mensagem = "Dados do log gravados com sucesso!";
            }
            catch
            {
                Mensagem = "Houve um erro durante a gravação do arquivo de log.";
            }
            finally
            {
                pathArquivoParametro = string.Empty;
            }
        }

        /// <summary>
        /// The folder is created only for the default path. A custom path in a folder that does not
        /// exist makes the open throw, and the caller turns that into the error Mensagem.
        /// </summary>
        private static void OpenLogFile()
        {
            //Verifica se existe o diretório
            if (pathArquivoParametro == String.Empty)
                if (!Directory.Exists(nomeDiretorio)){ Directory.CreateDirectory(nomeDiretorio); }

            //Verifica se o arquivo já existe, caso contrário será criado...
            if (!File.Exists(pathArquivo))
            {
                // Both branches leave sw at the end of the file, so existing entries are kept and
                // new ones are added after them.
                sw = File.CreateText(pathArquivo);
            }
            else
            {
                sw = File.AppendText(pathArquivo);
            }
        }

        #endregion
    }
}
