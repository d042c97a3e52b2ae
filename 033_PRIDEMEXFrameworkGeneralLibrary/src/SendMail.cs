/*
 * Builds and sends email through System.Net.Mail, using an SmtpClient made with no arguments, so
 * the host and credentials come from the application's mail configuration. There are two ways to
 * send. Enviar reads the Subject, To, CCopy, Body and From properties, which must be set first.
 * EnviaEmail and EnviaEmailRecuperacaoSenha take parameters, send a plain-text body, and add an
 * HTML alternate view wrapped in a fixed document shell. Each send method reports the outcome as a
 * bool, and the parameter-based ones log failures through Log; SendCompletedCallback stores
 * cancellation or error text in MensagemErro.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Net.Mail;
using System.Net.Mime;
using System.ComponentModel;
using System.Net.Configuration;
using System.Web.Configuration;

namespace PRIDEMEX.Framework.General.Library
{
    public class SendMail
    {
        //Define misc objects
        private String _mailSubject = "";
        /// <summary>
        /// The fields start as empty strings so the Trim calls in checkParams and Enviar work
        /// before any property is set; a null assigned through a property makes those calls throw a
        /// NullReferenceException, which Enviar does not catch.
        /// </summary>
        private String _mailFrom = "";
        private String _mailTo = "";
        private String _mailCC = "";
        private String _mailBody = "";

        /// <summary>
        /// Backing field for MensagemErro; it stays null until SendCompletedCallback or a caller
        /// assigns it.
        /// </summary>
        private String m;
        //The message's subject
        public string Subject
        {
            //Retrieve private data
            get { return _mailSubject; }
            //Store to private data
            set { _mailSubject = value; }
        }

        //The  message's recipient
        public string To
        {
            //Retrieve private data
            get { return _mailTo; }
            //Store to private data
            set { _mailTo = value; }
        }

        //CCopy
        public string CCopy
        {
            //Retrieve private data
            get { return _mailCC; }
            //Store to private data
            set { _mailCC = value; }
        }

        //The main message body
        public string Body
        {
            //Retrieve private data
            get { return _mailBody; }
            //Store to private data
            set { _mailBody = value; }
        }

        public string From
        {
            //Retrieve private data
            get { return _mailFrom; }
            //Store to private data
            set { _mailFrom = value; }
        }

        /// <summary>
        /// The as-cast leaves this null when the section is missing or has another type, rather
        /// than throwing.
        /// </summary>
        private MailSettingsSectionGroup mailSettings = WebConfigurationManager.GetSection("system.net/mailSettings") as MailSettingsSectionGroup;

        //Public methods

        public SendMail()
        {

        }

        /* without attachment */
        public bool Enviar()
        {
            try
            {
                MailAddress from = null;
                MailAddress destinatario = null;
                MailAddress ccopy = null;

                // Nothing is sent and the result is false when Subject, To or Body is blank after
                // trimming; From is not checked, so an empty From reaches the MailAddress
                // constructor and its exception leaves Enviar.
                if (checkParams())
                {
                    // The sender always gets the same display name, and To and CCopy are each
                    // parsed by MailAddress as one single address.
                    from = new MailAddress(_mailFrom, "PRIDEMEX");
                    destinatario = new MailAddress(_mailTo);

                    MailMessage msg = new MailMessage(from, destinatario);
                    msg.Subject = _mailSubject;
                    // A CC recipient is added only when CCopy holds non-whitespace text.
                    if (!_mailCC.Trim().Equals(""))
                    {
                        ccopy = new MailAddress(_mailCC);
                        msg.CC.Add(ccopy);
                    }
                    msg.Body = _mailBody;

                    // Subject and body are both encoded as ISO-8859-1 for this path.
                    msg.SubjectEncoding = System.Text.Encoding.GetEncoding("ISO-8859-1");
                    msg.BodyEncoding = System.Text.Encoding.GetEncoding("ISO-8859-1");

                    // Any failure while creating the client or sending becomes a false return
                    // here, with no error detail kept.
                    try
                    {
                        SmtpClient objSend = new SmtpClient();
                        objSend.SendCompleted += new SendCompletedEventHandler(SendCompletedCallback);

                        objSend.Send(msg);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (SmtpException e)
            {
                // Wraps the SmtpException in a general Exception that keeps the original message
                // and carries it as the inner exception.
                throw new Exception(e.Message, e);
            }
        }

        private bool checkParams(){
            if (!Subject.Trim().Equals("") &&
                !To.Trim().Equals("") &&
                !Body.Trim().Equals(""))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /*
         * Método EnviaEmail - Envia email como texto e em HTML para maior compatibilidade com os leitores de email
         * de = e-mail do remetente
         * para = e-mail do destinatário
         * assunto = texo do título do e-mail
         * conteudoSimples = texto do e-mail sem formatação
         * conteudoHtml = texto do e-mail com formatação
         */
        public bool EnviaEmail(string de, string para, string assunto, string conteudoSimples, string conteudoHtml)
        {
            try
            {
                // The plain text is the message body, and the HTML view added below sits beside
                // it, so mail readers that render HTML can show that version instead.
                MailMessage msg = new MailMessage(de, para, assunto, conteudoSimples);
                System.Net.Mime.ContentType mimeType = new System.Net.Mime.ContentType("text/html");

                string msgHtml = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">";
                msgHtml += "<HTML><HEAD><META http-equiv=Content-Type content=\"text/html; charset=iso-8859-1\">";
                msgHtml += "  <style type=\"text/css\">";
                msgHtml += "      .link { text-decoration:none; color:#006699; }";
                msgHtml += "      .link:hover { text-decoration:underline; }";
                msgHtml += "  </style>";
                // conteudoHtml is inserted without escaping, so the caller must pass markup that
                // is valid inside a DIV.
                msgHtml += "</HEAD><BODY><DIV>" + conteudoHtml;
                msgHtml += "</DIV></BODY></HTML>";

                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(msgHtml, mimeType);
                msg.AlternateViews.Add(htmlView);

                SmtpClient objSend = new SmtpClient();
                objSend.SendCompleted += new SendCompletedEventHandler(SendCompletedCallback);
                // Send is synchronous: it blocks until the server accepts the message or an
                // exception is thrown, and any exception falls to the catch below.
                objSend.Send(msg);
                return true;
            }
            catch (Exception ex)
            {
                // The log entry names the recipient and appends the exception text to the message
                // string before false is returned.
                Log.GravarLog("Houve um erro durante o envio do email '" + para + "'." + ex);
                return false;
            }
        }

        /// <summary>
        /// Builds a fixed subject plus plain-text and HTML versions that both contain the given
        /// username and password, then sends them the same way EnviaEmail does.
        /// </summary>
        public bool EnviaEmailRecuperacaoSenha(string de, string para, string usuario, string senha)
        {
            try
            {
                string subject = "Comunicado PRIDEMEX - Reenvio de Senha de Acesso";

                // The current local time is formatted as day/month/four-digit year and 24-hour
                // hours:minutes:seconds, with DateTime.Now read separately for each part.
                string textoSimples = "Devido uma solicitação à PRIDEMEX na data " + DateTime.Now.ToString("dd/MM/yyyy") + " e horário " + DateTime.Now.ToString("HH:mm:ss");
                textoSimples += ", foi recriada e enviada uma nova senha para acesso aos serviços online. Os novos dados para acesso são";
                textoSimples += " usuário '" + usuario + "'";
                textoSimples += " e senha '" + senha + "'.";
                
                // The HTML version passes the username and password through HtmlEncode, while the
                // plain-text version inserts them unchanged.
                string textoHtml = "Prezado(a) " + HttpUtility.HtmlEncode(usuario) + ",<br /><br />";
                textoHtml += "Devido uma solicitação à PRIDEMEX na data " + DateTime.Now.ToString("dd/MM/yyyy") + " e horário " + DateTime.Now.ToString("HH:mm:ss");
                textoHtml += ", foi recriada e enviada uma nova senha para acesso aos serviços online. Abaixo os dados para acesso: <br /><br />:";
                textoHtml += "Usuário: <strong>" + HttpUtility.HtmlEncode(usuario) + "</strong><br />";
                textoHtml += "<strong>Senha: <strong>" + HttpUtility.HtmlEncode(senha) + "</strong><br />";

                MailMessage msg = new MailMessage(de, para, subject, textoSimples);
                System.Net.Mime.ContentType mimeType = new System.Net.Mime.ContentType("text/html");

                string msgHtml = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">";
                msgHtml += "<HTML><HEAD><META http-equiv=Content-Type content=\"text/html; charset=iso-8859-1\">";
                msgHtml += "  <style type=\"text/css\">";
                msgHtml += "      .link { text-decoration:none; color:#006699; }";
                msgHtml += "      .link:hover { text-decoration:underline; }";
                msgHtml += "  </style>";
                msgHtml += "</HEAD><BODY><DIV>" + textoHtml;
                msgHtml += "</DIV></BODY></HTML>";

                msg.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(msgHtml, mimeType));
                SmtpClient objSend = new SmtpClient();
                objSend.SendCompleted += new SendCompletedEventHandler(SendCompletedCallback);
                objSend.Send(msg);
                return true;
            }
            catch (Exception ex)
            {
                // This path passes the exception to the logger as a separate argument rather than
                // joining it into the message text.
                Log.GravarLog("Houve um erro durante o envio do email '" + para + "'.", ex);
                return false;
            }
        }

        #region métodos

        //informa o erro que ocorreu ao enviar o e-mail
        public string MensagemErro
        {
            get { return m; }
            set { m = value; }
        }

        public void SendCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            // UserState is cast directly to string, so a send started with a non-string user state
            // would throw InvalidCastException here.
            String token = (string)e.UserState;

            // Cancellation and error are checked one after the other, so when both are set, the
            // error text overwrites the cancellation text. When neither is set, MensagemErro keeps
            // its previous value.
            if (e.Cancelled)
                MensagemErro = "Evento 'SendCompletedCallback' cancelado.";
            
            if (e.Error != null)
                MensagemErro = "Erro na execução em 'SendCompletedCallback': " + e.ToString();
        }
        #endregion
    }
}
