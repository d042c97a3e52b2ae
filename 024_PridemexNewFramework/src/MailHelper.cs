/*
 * Sends one email described by a plain data object. Body goes in as the main text and HtmlBody,
 * wrapped in a fixed HTML page, as a text/html alternate view. The message is sent through the
 * named SMTP server with the sender's credentials, or through the parameterless SmtpClient when no
 * server is given.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;

namespace Pridemex.NewFramework
{
    [Serializable]
    public class SendEmail
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public string From { get; set; }
        public string Password { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HtmlBody { get; set; }
        public bool EnableSsl { get; set; }
    }
    public static class MailHelper
    {
        /// <summary>

        /// 發送電子郵件

        /// </summary>

        /// <param name="email">郵件資料(發送地址、接收地址、郵件主題、郵件內容、郵件伺服器)</param>

        public static bool Send(SendEmail email)
        {
            // Returns false only for a null email; send failures throw instead.
            if (email.IsNotNull())
            {
                MailMessage mail = new MailMessage(email.From, email.To, email.Subject, email.Body);

                //HTML格式

                string body = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">";

                body += "<HTML><HEAD><META http-equiv=Content-Type content=\"text/html; charset=utf8\">";

                // HtmlBody is inserted as is, inside a DIV of the page.
                body += "</HEAD><BODY><DIV>" + email.HtmlBody;

                body += "</DIV></BODY></HTML>";

                ContentType contentType = new ContentType("text/html");

                AlternateView alternate = AlternateView.CreateAlternateViewFromString(body, contentType);

                mail.AlternateViews.Add(alternate);

                //郵件伺服器

                SmtpClient client = new SmtpClient();
                // With no server, the parameterless client takes host and port from the
                // application's mail configuration, without the Port, EnableSsl or credentials
                // given here.
                if (email.Server.IsNotEmpty())
                {
                    client = new SmtpClient(email.Server, email.Port);

                    client.EnableSsl = email.EnableSsl;

                    // The From address also serves as the login user name.
                    client.Credentials = new NetworkCredential(email.From, email.Password);
                }

                client.Send(mail);

                return true;
            }
            else
                return false;
        }
    }
}
