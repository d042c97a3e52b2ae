/*
 * Writes a text log entry for a caught exception and returns a new Exception whose message may be
 * a friendlier Portuguese text, with the caught exception as its inner one. Each ErrTrap overload
 * first calls OpenLogFile, which recreates the log file and leaves the shared writer open. The
 * overload then writes labelled lines per error, picks a translation from the first error's code,
 * and closes the writer in its finally block. Overloads are chosen at compile time from the
 * argument's declared type, so a SmtpFailedRecipientsException held in an SmtpException variable
 * reaches the SmtpException overload.
 */
using System;
using System.Web;
using System.IO;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Security;

namespace PRIDEMEX.General.Error
{
    /// <summary>
    /// Classe para gerenciar Erros de aplicação e criação de arquivo de LOG
    /// </summary>
    /// 
    public class ErrorTrap
    {
        /// <summary>
        /// Writer shared by OpenLogFile and every ErrTrap overload. It is opened anew by
        /// OpenLogFile and closed in each overload's finally block, so it is only usable between
        /// those two points within one call.
        /// </summary>
        private StreamWriter sw;
        /// <summary>
        /// Log file path. An empty value means OpenLogFile fills in the App_Data default, and once
        /// filled in it is kept for later calls on the same instance.
        /// </summary>
        private string mstrPath = "";

        /// <summary>
        /// Construtor da classe ErrorTrap
        /// </summary>
        public ErrorTrap()
        {
        }

        /// <summary>
        /// Grava o LOG no arquivo informado; sem caminho, no arquivo padrão de App_Data.
        /// </summary>
        public ErrorTrap(string logPath)
        {
            // A null or empty value here is replaced by the default path on the first OpenLogFile
            // call.
            mstrPath = logPath;
        }

        /// <summary>
        /// Cria o arquivo de LOG na pasta DATA do projeto
        /// </summary>
        private void OpenLogFile()
        {
            // In a web request the App_Data folder sits under the application's physical path;
            // outside one, such as in a console or test process, it sits under the process's
            // current directory.
            var caminho = HttpContext.Current != null ? HttpContext.Current.Request.PhysicalApplicationPath + "\\" +
                "App_Data" : System.IO.Directory.GetCurrentDirectory() + "\\App_Data";

            // The folder is created even when a custom path was given, because this check does not
            // look at mstrPath.
            if (!System.IO.Directory.Exists(caminho))
                System.IO.Directory.CreateDirectory(caminho);

            if ((mstrPath == "") || (mstrPath == null))
            {
                mstrPath = caminho + "\\CustomErrorValidacaoParametro.log";
            }

            // Deleting first means each call starts from an empty file, so the log holds only the
            // entries of the most recent ErrTrap call on that path.
            if (System.IO.File.Exists(mstrPath)) System.IO.File.Delete(mstrPath);

            // CreateText makes the empty file and it is closed straight away; AppendText then
            // reopens it and leaves sw open for the calling overload, which must close it.
            sw = System.IO.File.CreateText(mstrPath);
            sw.Close();
            sw.Dispose();
            sw = System.IO.File.AppendText(mstrPath);
        }

        /// <summary>
        /// Capturando o erro SQL para gravação do LOG, caso exista
        /// </summary>
        /// <param name="sqlex"></param>
        /// <param name="pstrSource"></param>
        public Exception ErrTrap(SqlException sqlex, string pstrSource)
        {
            string mstrMessage = "";
            // OpenLogFile must run before any write, since it is what opens sw.
            OpenLogFile();
            string sqlCustom = "";
            try
            {
                // One block of seven lines is written per SqlError in the collection, each tagged
                // with the same pstrSource.
                for (int i = 0; i < sqlex.Errors.Count; i++)
                {
                    mstrMessage = "WEB - ";
                    // Today.TimeOfDay is always zero, so the sum equals DateTime.Now, which is
                    // then turned into text in the current culture's format.
                    mstrMessage += System.DateTime.Now + System.DateTime.Today.TimeOfDay;
                    mstrMessage += " - ";
                    mstrMessage += pstrSource;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Codigo Erro.. : ";
                    mstrMessage += sqlex.Errors[i].Number.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Descricao.... : ";
                    mstrMessage += sqlex.Errors[i].Message.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Origem....... : ";
                    mstrMessage += sqlex.Errors[i].Source.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Procedimento. : ";
                    mstrMessage += sqlex.Errors[i].Procedure.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Linha........ : ";
                    mstrMessage += sqlex.Errors[i].LineNumber.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Estado....... : ";
                    mstrMessage += sqlex.Errors[i].State.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Rotina....... : ";
                    mstrMessage += pstrSource;
                    sw.WriteLine(mstrMessage);
                }

                // Only the first error's number picks the translation, and numbers not listed
                // leave sqlCustom empty. For example, number 208 yields 'Nome de tabela inválido'
                // both as the returned message and as the Descricao of the extra log block.
                switch (sqlex.Errors[0].Number)
                {
                    case 17:
                        sqlCustom = "Nome do Servidor Inválido";
                        break;

                    case 156:
                    case 170:
                        sqlCustom = "Sintaxe Incorreta";
                        break;

                    case 207:
                        sqlCustom = "Nome de coluna inválido";
                        break;

                    case 208:
                        sqlCustom = "Nome de tabela inválido";
                        break;

                    case 2812:
                        sqlCustom = "Stored Procedure Inexistente";
                        break;

                    case 4060:
                        sqlCustom = "Banco de Dados Inválido";
                        break;

                    case 18456:
                        sqlCustom = "Senha Inválida";
                        break;

                    case 18452:
                        sqlCustom = "Nome de usuário inválido";
                        break;

                    default:
                        break;
                }

                // The returned message is the friendly text when one was found, otherwise the
                // SqlException's message; the SqlException itself is the inner exception.
                return new Exception(sqlCustom != string.Empty ? sqlCustom : sqlex.Message, sqlex);
            }
            finally
            {
                //Tradução do Erro SQL para modo amigável //
                if (sqlCustom != string.Empty)
                {
                    // The finally block runs after the return value has been built, so sqlCustom
                    // already holds its final value here. The extra block repeats the first
                    // error's details with the translated description.
                    mstrMessage = "WEB (CustomError)  -  ";
                    mstrMessage += System.DateTime.Now + System.DateTime.Today.TimeOfDay;
                    mstrMessage += " - ";
                    mstrMessage += pstrSource;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Codigo Erro.. : ";
                    mstrMessage += sqlex.Errors[0].Number.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Descricao.... : ";
                    mstrMessage += sqlCustom;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Origem....... : ";
                    mstrMessage += sqlex.Errors[0].Source.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Procedimento. : ";
                    mstrMessage += sqlex.Errors[0].Procedure.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Linha........ : ";
                    mstrMessage += sqlex.Errors[0].LineNumber.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Estado....... : ";
                    mstrMessage += sqlex.Errors[0].State.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Rotina....... : ";
                    mstrMessage += pstrSource;
                    sw.WriteLine(mstrMessage);
                }
                // Closing in finally releases the file whether the try block returns or throws,
                // and flushes the buffered lines to disk.
                sw.Close();
            }
        }
        /// <summary>
        /// TRAP de erro para códigos em geral
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="pstrSource"></param>
        public Exception ErrTrap(Exception ex, string pstrSource)
        {
            string mstrMessage = "";
            // As in the SQL overload, the file is recreated before anything is written, replacing
            // any earlier entry.
            OpenLogFile();
            string mstrCustom = "";
            try
            {
                // ex.ToString() returns the type name, message and stack trace, so it will not
                // equal "1" or "2"; without a translation the original message is kept.
                string cdErro = ex.ToString();

                switch (cdErro)
                {
                    case "1":
                        mstrCustom = "Mensagem 'Traduzida' 1";
                        break;
                    case "2":
                        mstrCustom = "Mensagem 'Traduzida' 2";
                        break;
                }

                // ex is passed as the inner exception, so its type and stack trace stay reachable
                // from the returned one.
                return new Exception(mstrCustom != string.Empty ? mstrCustom : ex.Message, ex);
            }
            finally
            {
                // Unlike the SQL overload, this block is written on every call, not only when a
                // translation exists.
                mstrMessage = "WEB (CustomError)  -  ";
                mstrMessage += System.DateTime.Now + System.DateTime.Today.TimeOfDay;
                mstrMessage += " - ";
                mstrMessage += pstrSource;
                sw.WriteLine(mstrMessage);
                mstrMessage = "          ";
                mstrMessage += "Codigo Erro.. : ";
                // The Codigo Erro line holds the stack trace here, which can span several lines; a
                // null stack trace simply adds nothing to the string.
                mstrMessage += ex.StackTrace;
                sw.WriteLine(mstrMessage);
                mstrMessage = "          ";
                mstrMessage += "Descricao.... : ";
                
                mstrMessage += mstrCustom != string.Empty ? mstrCustom : ex.Message.ToString();
                
                sw.WriteLine(mstrMessage);
                mstrMessage = "          ";
                mstrMessage += "Origem....... : ";
                // A null Source is written as an empty value rather than calling ToString on it.
                mstrMessage += ex.Source == null ? "" : ex.Source.ToString();
                sw.WriteLine(mstrMessage);
                mstrMessage = "          ";
                mstrMessage += "Rotina....... : ";
                mstrMessage += pstrSource;
                sw.WriteLine(mstrMessage);
                // Same closing step as in the other overloads; sw is unusable after this until
                // OpenLogFile runs again.
                sw.Close();
            }
        }

        /// <summary>
        /// TRAP de erro para códigos em geral
        /// </summary>
        /// <param name="smtpex">SMTPExecption</param>
        public Exception ErrTrap(SmtpException smtpex, string pstrSource)
        {
            string vMessage = "";
            // The log file is recreated here too, so an SMTP error replaces any earlier entry at
            // the same path.
            OpenLogFile();
            string vCustom = "";
            try
            {
                // The lookup works the same way as the general overload, so without a translation
                // the original message is kept.
                string cdErro = smtpex.ToString();

                switch (cdErro)
                {
                    case "1":
                        vCustom = "Mensagem 'Traduzida' 1";
                        break;
                    case "2":
                        vCustom = "Mensagem 'Traduzida' 2";
                        break;
                }

                // smtpex is kept as the inner exception of the returned one, so the caller can
                // still reach its StatusCode.
                return new Exception(vCustom != string.Empty ? vCustom : smtpex.Message, smtpex);
            }
            finally
            {
                vMessage = "WEB (CustomError)  -  ";
                vMessage += System.DateTime.Now + System.DateTime.Today.TimeOfDay;
                vMessage += " - ";
                vMessage += pstrSource;
                sw.WriteLine(vMessage);
                vMessage = "          ";
                vMessage += "Codigo Erro.. : ";
                // StatusCode is an SmtpStatusCode value and is written by its member name, for
                // example MailboxUnavailable.
                vMessage += smtpex.StatusCode;
                sw.WriteLine(vMessage);
                vMessage = "          ";
                vMessage += "Descricao.... : ";
                // The conditional is evaluated before +=, so without a translation the line gets
                // the message, a '|' separator and the inner exception's text, which is empty when
                // there is no inner exception.
                vMessage += vCustom != string.Empty ? vCustom : smtpex.Message + "|" + smtpex.InnerException;
                sw.WriteLine(vMessage);
                vMessage = "          ";
                vMessage += "Origem....... : ";
                // A null Source adds nothing, as string concatenation treats null as empty.
                vMessage += smtpex.Source;
                sw.WriteLine(vMessage);
                vMessage = "          ";
                vMessage += "Rotina....... : ";
                vMessage += pstrSource;
                sw.WriteLine(vMessage);
                // Closed in finally, as in the other overloads, whether the try block returns or
                // throws.
                sw.Close();
            }
        }

        /// <summary>
        /// TRAP de erro para códigos em geral
        /// </summary>
        /// <param name="smtpex">SMTPExecption</param>
        public Exception ErrTrap(SmtpFailedRecipientsException smtpex, string pstrSource)
        {
            string mstrMessage = "";
            // OpenLogFile again recreates the file and opens sw before the loop writes.
            OpenLogFile();
            string mstrCustom = "";
            try
            {
                // Each failed recipient gets one block of five lines with its status code, message
                // and source.
                for (int i = 0; i < smtpex.InnerExceptions.Length; i++)
                {
                    SmtpStatusCode status = smtpex.InnerExceptions[i].StatusCode;

                    mstrMessage = "WEB - ";
                    mstrMessage += System.DateTime.Now + System.DateTime.Today.TimeOfDay;
                    mstrMessage += " - ";
                    mstrMessage += pstrSource;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Codigo Erro.. : ";
                    mstrMessage += status.ToString();
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Descricao.... : ";
                    mstrMessage += smtpex.InnerExceptions[i].Message;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Origem....... : ";
                    mstrMessage += smtpex.InnerExceptions[i].Source;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Rotina....... : ";
                    mstrMessage += pstrSource;
                    sw.WriteLine(mstrMessage);
                }

                // Only the first recipient's status picks the translation, so a batch where the
                // first recipient was MailboxBusy and the rest MailboxUnavailable is reported as
                // 'Caixa Postal Cheia'. Any other first status leaves mstrCustom empty and the
                // exception's own message is returned.
                switch (smtpex.InnerExceptions[0].StatusCode)
                {
                    case SmtpStatusCode.MailboxBusy:
                        mstrCustom = "Caixa Postal Cheia";
                        break;
                    case SmtpStatusCode.MailboxUnavailable:
                        mstrCustom = "Caixa Postal Indisponível";
                        break;
                }

                // As in the SQL overload, the returned message is the friendly text when one was
                // found, otherwise the exception's message; the exception itself is the inner one.
                return new Exception(mstrCustom != string.Empty ? mstrCustom : smtpex.Message, smtpex);
            }
            finally
            {
                // Written only when a translation was found, using the first recipient's details,
                // in the same way as the SQL overload.
                if (mstrCustom != string.Empty)
                {
                    mstrMessage = "WEB (CustomError)  -  ";
                    mstrMessage += System.DateTime.Now + System.DateTime.Today.TimeOfDay;
                    mstrMessage += " - ";
                    mstrMessage += pstrSource;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Codigo Erro.. : ";
                    mstrMessage += smtpex.InnerExceptions[0].StatusCode;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Descricao.... : ";
                    mstrMessage += mstrCustom;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Origem....... : ";
                    mstrMessage += smtpex.InnerExceptions[0].Source;
                    sw.WriteLine(mstrMessage);
                    mstrMessage = "          ";
                    mstrMessage += "Rotina....... : ";
                    mstrMessage += pstrSource;
                    sw.WriteLine(mstrMessage);
                }
                // Closing here ends the writer for this call; a later ErrTrap call recreates the
                // file through OpenLogFile.
                sw.Close();
            }
        }
    }
}
