using System;
using System.Diagnostics;
using System.IO;
using System.Security.Policy;
using System.Web;

namespace PRIDEMEX.Framework.Cripto
{
    /// <summary>
    /// Classe para tratamento de geração de arquivos de log
    /// </summary>
    public class Log 
    {
        #region Atributos Privados

        // muda o path do arquivo de log caso seja informado no construtor da classe
        private static string pathArquivoParametro = (string.Empty);

        /// <summary>
        /// Objeto que irá realizar escrita em arquivos de texto
        /// </summary>
        private static StreamWriter sw;
        private static string nomeDiretorio;
        private static string pathArquivo;
        private static string nomeArquivo;

        // sincroniza o acesso aos campos estáticos e ao arquivo de log
        private static readonly object travaLog = new object();

        #endregion

        private static string mensagemLog;
        /// <summary>
        /// Messagem
        /// </summary>
        public static string Mensagem
        {
            get { return mensagemLog; }
            set { mensagemLog = value; }
        }

       

        /// <summary>
        /// Construtor base da classe
        /// </summary>
        public Log()
        {
           
            lock (travaLog)
                Inicializar();
        }

        /// <summary>
        /// Construtor base da classe , recebendo como parametro transiente o caminho completo do diretorio e arquivo
        /// </summary>
        /// <param name="nomeArquivoLog"></param>
        public Log(string nomeArquivoLog)
        {
            lock (travaLog)
            {
                pathArquivoParametro = nomeArquivoLog;
                Inicializar();
            }
        }

        /// <summary>
        /// Inicializa as variáveis 
        /// </summary>
        private static void Inicializar()
        {
            if (pathArquivoParametro == string.Empty)
            {
                // diretório onde será criado o nome do arquivo de log 
                nomeDiretorio =
                    (HttpContext.Current != null
                         ? HttpContext.Current.Request.PhysicalApplicationPath
                         : Directory.GetCurrentDirectory())
                    + "\\Param\\";

                // nome do arquivo de log que será gerado no caso de algum erro ocorrido 
                nomeArquivo = "LOG_DE_ERROS.LOG";

                // endereço completo do arquivo de log
                pathArquivo = nomeDiretorio + nomeArquivo;
            }
            else
            {
                pathArquivo = pathArquivoParametro;
            }
        }

        #region Gravar Log Padrão

        /// <summary>
        /// Grava uma mensagem de erro no arquivo de log 
        /// </summary>
        /// <param name="mensagem">Mensagem de Erro</param>
        public static void GravarLog(string mensagem)
        {
            lock (travaLog)
            {
                pathArquivoParametro = (string.Empty);

                // exibe a mensagem de erro com o método chamador
                ExibirMensagem(mensagem, new StackTrace().GetFrame(1).GetMethod().Name);
            }
        }

        /// <summary>
        /// Grava uma mensagem de erro no arquivo de log 
        /// com o erro ocorrido da exceção (caso ocorra algum erro no processo de gravação)
        /// </summary>
        /// <param name="exception">Mensagem do erro ocorrido na exceção</param>
        public static void GravarLog(Exception exception)
        {
            lock (travaLog)
            {
                pathArquivoParametro = (string.Empty);

                // exibe a mensagem de erro com o método chamador
                ExibirMensagem("Erro", new StackTrace().GetFrame(1).GetMethod().Name, exception);
            }
        }

        /// <summary>
        /// Grava uma mensagem de erro no arquivo de log 
        /// </summary>
        /// <param name="identificador">Mensagem de identificador de erro</param>
        /// <param name="exception">Mensagem do erro ocorrido na exceção</param>
        public static void GravarLog(string identificador, Exception exception)
        {
            lock (travaLog)
            {
                pathArquivoParametro = (string.Empty);

                ExibirMensagem(identificador, new StackTrace().GetFrame(1).GetMethod().Name, exception);
            }
        }

        #endregion Gravar Log Padrão

        #region Gravar Log Definido pelo usuário


        /// <summary>
        /// Grava uma mensagem de erro no arquivo de log 
        /// </summary>
        /// <param name="mensagem">Mensagem de Erro</param>
        /// <param name="nomeArquivoLog">nome do Arquivo Log</param>
        public static void GravarLog(string mensagem, string nomeArquivoLog)
        {

            lock (travaLog)
            try
            {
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
        }

        /// <summary>
        /// Grava uma mensagem de erro no arquivo de log 
        /// com o erro ocorrido da exceção (caso ocorra algum erro no processo de gravação)
        /// </summary>
        /// <param name="identificador">Mensagem do erro ocorrido na exceção</param>
        /// <param name="exception">Mensagem do erro ocorrido na exceção</param>
        /// <param name="nomeArquivoLog">nome do Arquivo Log</param>
        public static void GravarLog(string identificador, Exception exception, string nomeArquivoLog)
        {
            lock (travaLog)
            {
            pathArquivoParametro = nomeArquivoLog;

            try
            {
                pathArquivoParametro = nomeArquivoLog;
                Inicializar();
                OpenLogFile();
                if (exception != null)
                {
                    sw.WriteLine(string.Format("Mensagem: {0}", identificador));
                    sw.WriteLine(string.Format("Informações da Exception: {0}", exception));
                }

                sw.Flush();
                sw.Close();
                sw.Dispose();
                Mensagem = "Dados do log gravados com sucesso!";
            }
            catch
            {
                Mensagem = "Houve um erro durante a gravação do arquivo de log.";
            }
            }
        }


        #endregion Gravar Log Definido pelo usuário

        #region Exbibição de Mensagens de OK e Erro

        /// <summary>
        /// Exibe mensagem de erro com um identificador 
        /// </summary>
        /// <param name="mensagem">Mensagem de identificador de erro</param>
        /// <param name="metodoChamador">Método chamador da função que apresentou o erro </param>
        /// <param name="exception">Mensagem do erro ocorrido na exceção</param>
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

                sw.WriteLine("          ");
                sw.WriteLine("----------------------------------------------------------------------------------------");
                sw.Close();
                Mensagem = "Dados do log gravados com sucesso!";
            }
            catch
            {
                Mensagem = "Houve um erro durante a gravação do arquivo de log.";
            }
        }

        /// <summary>
        /// Abre o arquivo de log onde será realizada a escrita
        /// </summary>
        private static void OpenLogFile()
        {
            if ((pathArquivoParametro == string.Empty))
                if (!Directory.Exists(nomeDiretorio)) // caso a pasta não exista, cria a pasta
                    Directory.CreateDirectory(nomeDiretorio);

            // caso não exista o arquivo de log, cria-o
            if (!File.Exists(pathArquivo))
            {
                sw = File.CreateText(pathArquivo);
            }
            else
            {
                sw = File.AppendText(pathArquivo);
            }
        }

        #endregion Exbibição de Mensagens de OK e Erro


    }
}
