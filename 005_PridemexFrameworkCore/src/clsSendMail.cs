/*
 * Composes and sends e-mail through System.Net.Mail, using settings held in properties. One path
 * is VerifyParams followed by SendMail, which takes the sender address from the default
 * SmtpClient's credentials and reports problems only through the error collection. The other is
 * EnviaEmail, which uses the From property, sends a plain-text body with an HTML alternate view
 * and reports through MailError. Both send methods catch their errors and return false instead of
 * throwing. An attachment set through the Attachment property is held until Dispose.
 */
namespace Pridemex.Framework.Core
{
    using PRIDEMEX.General.Error;
    using PRIDEMEX.General.Error.Class;
    using PRIDEMEX.General.Error.Collecion;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Net;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Text;

    public class clsSendMail
    {
        /// <summary>
        /// Created by the Attachment setter from a file path; only the most recent one is kept, and
        /// SendMail adds it to the message.
        /// </summary>
        private Attachment _mailAttachment;
        /// <summary>
        /// Error records keyed by string, exposed through pErrorCollection.
        /// </summary>
        private colError _mcolError = new colError();
        private ErrorTrap _mET = new ErrorTrap();
        /// <summary>
        /// Counts the SendMail calls that pass the validity check, which gives keys such as
        /// SendMail1 and SendMail2 within the error collection.
        /// </summary>
        private int _mailErrorNumber;
        private bool _mailEnableSsl = true;
        private string _mailBody = "";
        private string _mailCC = "";
        private string _mailSubject = "";
        private string _mailTo = "";
        private string _mailFrom = "";
        private string _mailError;
        private string _DisplayNameFrom = "";
        private string _DisplayNameTo = "";
        /// <summary>
        /// Set only by VerifyParams, and SendMail sends nothing while it is false.
        /// </summary>
        private bool _mailValid;

        public clsSendMail()
        {
        }

        public string Subject
        {
            get
            {
                return this._mailSubject;
            }
            set
            {
                this._mailSubject = value;
            }
        }

        public string To
        {
            get
            {
                return this._mailTo;
            }
            set
            {
                this._mailTo = value;
            }
        }

        public string CCopy
        {
            get
            {
                return this._mailCC;
            }
            set
            {
                this._mailCC = value;
            }
        }

        public string Body
        {
            get
            {
                return this._mailBody;
            }
            set
            {
                this._mailBody = value;
            }
        }

        public string Attachment
        {
            set
            {
                // Each assignment builds a new Attachment from the given file path with a generic
                // binary media type.
                _mailAttachment = new Attachment(value, "application/octet-stream");
            }
        }

        public string From
        {
            get
            {
                return this._mailFrom;
            }
            set
            {
                this._mailFrom = value;
            }
        }

        public string DisplayNameFrom
        {
            get
            {
                return this._DisplayNameFrom;
            }
            set
            {
                this._DisplayNameFrom = value;
            }
        }

        public string DisplayNameTo
        {
            get
            {
                return this._DisplayNameTo;
            }
            set
            {
                this._DisplayNameTo = value;
            }
        }

        public bool EnableSsl
        {
            get
            {
                return this._mailEnableSsl;
            }
            set
            {
                this._mailEnableSsl = value;
            }
        }

        public string MailError
        {
            get
            {
                return this._mailError;
            }
        }

        public bool VerifyParams()
        {
            // checkParams tests only that the subject and body are non-blank; SendMail checks the
            // recipient later.
            this._mailValid = this.checkParams();
            if (!this._mailValid)
            {
                this.insertError("Verify1", "Faltam dados!", 1, "O título, email do remetente e mensagem devem ser informados", ToString() + ".CreateMail()", 0);
                return false;
            }
            return true;
        }

        public bool SendMail()
        {
            try
            {
                // A successful VerifyParams call is required first; otherwise this returns false
                // without recording an error.
                if (this._mailValid)
                {
                    this._mailErrorNumber++;
                    MailMessage message = new MailMessage();
                    MailAddress address = null;
                    MailAddress address2 = null;
                    MailAddress address3 = null;
                    NetworkCredential credential = null;

                    // A blank recipient is recorded under the numbered SendMail key, with the
                    // display name as its description. A null To throws inside Trim and ends in
                    // the outer catch.
                    if (_mailTo.Trim().Equals(""))
                    {
                        this.insertError("SendMail" + this._mailErrorNumber, "Informar o respectivo email!", 1, this._DisplayNameTo, ToString() + ".SendMail()", 0);
                        return false;
                    }
                    message.Subject = _mailSubject;
                    message.SubjectEncoding = Encoding.UTF8;
                    // Only one To address and one CC address are supported. Each string is parsed
                    // as a single address, so a malformed value throws and ends in the outer
                    // catch.
                    address2 = new MailAddress(_mailTo, _DisplayNameTo, Encoding.UTF8);
                    message.To.Add(address2);
                    if (!_mailCC.Trim().Equals(""))
                    {
                        address3 = new MailAddress(_mailCC);
                        message.CC.Add(address3);
                    }
                    message.Body = _mailBody;
                    message.BodyEncoding = Encoding.UTF8;
                    message.IsBodyHtml = true;
                    message.Priority = MailPriority.High;
                    if (this._mailAttachment != null)
                    {
                        message.Attachments.Add(this._mailAttachment);
                    }
                    try
                    {
                        // The default SmtpClient reads its host, port and credentials from
                        // configuration. The sender address is the credential's UserName, not the
                        // From property, so configuration must supply a NetworkCredential.
                        SmtpClient client = new SmtpClient();
                        client.EnableSsl = _mailEnableSsl;
                        credential = (NetworkCredential)client.Credentials;
                        address = new MailAddress(credential.UserName, _DisplayNameFrom, Encoding.UTF8);
                        message.From = address;
                        try
                        {
                            client.Send(message);
                        }
                        catch (SmtpFailedRecipientsException exception)
                        {
                            // Failed recipients are caught here before the broader SmtpException
                            // handler below, and both record the error keyed by the recipient
                            // address.
                            this._mET.ErrTrap(exception, "clsSendMail.SendMail()");
                            this.insertError(this._mailTo, "Erro ao enviar!", 1, _DisplayNameTo + "  -  " + _mailTo, ToString() + ".SendMail()", 0);
                            return false;
                        }
                        message.Dispose();
                        return true;

                    }
                    catch (SmtpException exception2)
                    {
                        this._mET.ErrTrap(exception2, "clsSendMail.SendMail()");
                        this.insertError(this._mailTo, "Erro ao enviar!", 1, _DisplayNameTo + "  -  " + _mailTo, ToString() + ".SendMail()", 0);
                        return false;
                    }
                }
                return false;
            }
            catch (Exception exception3)
            {
                // Any other failure, such as an address that cannot be parsed or missing
                // credentials, is recorded with its message and returned as false.
                this.insertError(this._mailTo, "Erro ao criar email!", 1, _DisplayNameTo + "  -  " + _mailTo + "  -  " + exception3.Message, ToString() + ".SendMail()", 0);
                return false;
            }
        }

        public bool EnviaEmail(string conteudoSimples, string conteudoHtml)
        {
            try
            {
                // Unlike SendMail, this path uses the From property and does not need a
                // VerifyParams call.
                MailAddress from = new MailAddress(_mailFrom, _DisplayNameFrom);
                MailAddress to = new MailAddress(_mailTo, _DisplayNameTo);
                MailMessage message = new MailMessage(from, to);
                message.Subject = this.Subject;
                message.Body = conteudoSimples;

                String htmlString = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">" + Environment.NewLine;
                htmlString += "<HTML><HEAD><META http-equiv=Content-Type content=\"text/html; charset=iso-8859-1\">" + Environment.NewLine;
                htmlString += "  <style type=\"text/css\">" + Environment.NewLine;
                htmlString += "      * {font-family: @\"courier new\", verdana; text-align: justify} "+ Environment.NewLine;
                htmlString += "      .link { text-decoration:none; color:#006699; }"+ Environment.NewLine;
                htmlString += "      .link:hover { text-decoration:underline; }" + Environment.NewLine;
                htmlString += "  </style>" + Environment.NewLine;
                // conteudoHtml is inserted as it stands into a 550px-wide container inside a fixed
                // HTML 4 page.
                htmlString += "</HEAD><BODY><DIV style=\"width:550px;\">" + conteudoHtml + Environment.NewLine;
                htmlString += "</DIV></BODY></HTML>" + Environment.NewLine;

                if (!string.IsNullOrEmpty(this._mailCC))
                {
                    MailAddress address2 = new MailAddress(this._mailCC);
                    message.CC.Add(address2);
                }
                // For Html

                ContentType mimeType = new System.Net.Mime.ContentType("text/html");
                // The plain text remains the main body, and the HTML version is added as an
                // alternate view for clients that render it.
                AlternateView view = AlternateView.CreateAlternateViewFromString(htmlString, mimeType);
                message.AlternateViews.Add(view);
                SmtpClient client = new SmtpClient();
                client.SendCompleted += new SendCompletedEventHandler(this.SendCompletedCallback);
                client.Send(message);
                // MailError holds the outcome text on success and on failure; on failure it
                // includes the full exception text.
                this._mailError = "E-mail enviado com sucesso.";
                return true;
            }
            catch (Exception exception)
            {
                this._mET.ErrTrap(new Exception("Houve um erro durante o envio do email '" + this.To + "' devido ao seguinte erro: " + exception.ToString()), "EnviaEmail.EnviaEmail()");
                this._mailError = "Houve um erro durante o envio do email: " + exception.ToString();
                return false;
            }
        }

        public void SendCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            string userState = (string) e.UserState;
            // The two checks are independent, so a cancelled send that also has an error is logged
            // twice.
            if (e.Cancelled)
            {
                this._mET.ErrTrap(e.Error, "clsSendMail.SendMail() - SendCompletedCallback");
            }
            if (e.Error != null)
            {
                this._mET.ErrTrap(e.Error, "clsSendMail.SendMail() - SendCompletedCallback");
            }
        }

        private bool checkParams()
        {
            // True only when both the subject and the body contain non-whitespace text.
            if (!this._mailSubject.Trim().Equals("") && !this._mailBody.Trim().Equals(""))
            {
                return true;
            }
            return false;
        }

        private void insertError(string _ErrKey, object _aErrValue, int _aErrorCode, string _aErrorDescription, string _aErrorSource, int _aErrorLineNumber)
        {
            clsError error = new clsError();
            error.ErrValue = _aErrValue;
            error.ErrCode = _aErrorCode;
            error.ErrDescription = _aErrorDescription;
            error.ErrSource = _aErrorSource;
            error.ErrLineNumber = _aErrorLineNumber;
            // Any exception from Add is swallowed so that recording an error never fails the
            // caller; in that case the error is not stored.
            try
            {
                this._mcolError.Add(_ErrKey, error);
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            // Releases the attachment created by the Attachment setter, if one was set.
            if (_mailAttachment != null)
            {
                _mailAttachment.Dispose();
            }
        }

        public ICollection pErrorCollection
        {
            get
            {
                // Returns the values of the error collection without their keys.
                return this._mcolError.Values;
            }
        }
    }
}
