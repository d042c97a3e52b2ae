/*
 * Sends HTML email using the server, port, sender and password from MailConfig.Instance. Send logs
 * and swallows any exception and returns false. SendTo and SendToAll only build the recipient text
 * and then call Send.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public static class EmailHelper
    {
        public static bool Send(string emailTo, string subject, string htmlBody)
        {
            try
            {
                var e = new SendEmail();

                e.Server = MailConfig.Instance.ServidorSmtp;
                e.Port = MailConfig.Instance.PortaSmtp;
                e.From = MailConfig.Instance.Usuario;
                e.Password = MailConfig.Instance.Senha;

                e.To = emailTo;
                e.Subject = subject;
                e.HtmlBody = htmlBody;

                return MailHelper.Send(e);
            }
            catch (System.Exception ex)
            {
                Log.LogHelper.Log("Ocorreu um erro ao enviar o Email.", ex);
            }

            return false;
        }

        public static bool SendTo<TMail>(this TMail mailTo, string subject, string htmlBody)
            where TMail : class, IMail
        {
            var emailTo = mailTo.Email;

            var result = Send(emailTo, subject, htmlBody);

            return result;
        }

        public static bool SendToAll<TMail>(this IMailGroup<TMail> group, string subject, string htmlBody)
            where TMail : class, IMail
        {
            // All group members share one message: their Email values are joined into one To text,
            // so three users give three addresses separated by two commas.
            var emailTo = group.Usuarios.JoinWith(x => x.Email, ",");

            var result = Send(emailTo, subject, htmlBody);

            return result;
        }
    }
}
