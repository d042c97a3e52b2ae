/*
 * Handles a forgotten-password page with two paths. The send button looks up the typed login. When
 * the record has a name and an e-mail address, it decrypts the stored password and mails it with
 * the login to that address over SMTP, reporting each outcome in dvMensagem. The token button
 * looks up a second login and checks the typed token against that user's code and a configured
 * constant. On success it fills the session and signs the user in through forms authentication,
 * and MsgBox shows token errors as a browser alert.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net.Configuration;
using System.Net.Mail;

public partial class EsqueceuaSenha : System.Web.UI.Page
{
    /// <summary>
    /// Built with the page; if the PathErrorLog setting is missing, ToString throws before any
    /// handler runs.
    /// </summary>
    PRIDEMEX.General.Error.ErrorTrap ET = new PRIDEMEX.General.Error.ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"].ToString());
    /// <summary>
    /// Its From address becomes the sender of the password mail.
    /// </summary>
    SmtpSection smtpConfiguration = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
    clsXML classexml = clsXML.getInstance();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Clearing here means a message shows only on the request whose handler set it.
        dvMensagem.InnerText = "";
    }

    /// <summary>
    /// Returns the record object whether or not a row matched; fSendEmail tests its fields and
    /// treats an empty full name as not found.
    /// </summary>
    protected global::asp.Event.eveCADUSUARIOS fgetFuncionarioBD(String login)
    {
        global::asp.Event.eveCADUSUARIOS list = new global::asp.Event.eveCADUSUARIOS();
        list.pDC_LOGIN = login;
        list.fSearch("PES_LOGIN2", true);
        return list;
    }

    protected bool fSendEmail()
    {
        // This local trap, built without a log path, shadows the page field, so the trace lines
        // below go through it rather than the configured one.
        PRIDEMEX.General.Error.ErrorTrap ET = new PRIDEMEX.General.Error.ErrorTrap();
        global::asp.Event.eveCADUSUARIOS usuario = fgetFuncionarioBD(txtLogin.Text);

        // Each step is traced by wrapping text in an Exception and handing it to ErrTrap; nothing
        // is thrown.
        ET.ErrTrap(new Exception("txtLogin: " + txtLogin.Text), "fSendEmail");
        if (usuario.pDC_NOMECOMPLETO != "")
        {
            ET.ErrTrap(new Exception("usuario.pDC_NOMECOMPLETO : " + usuario.pDC_NOMECOMPLETO), "EsqueceuaSenha.aspx - fSendEmail");
            if (usuario.pDC_EMAIL != "")
            {
                ET.ErrTrap(new Exception("usuario.pDC_EMAIL : " + usuario.pDC_EMAIL), "EsqueceuaSenha.aspx - fSendEmail");
                using (SmtpClient smtp = new SmtpClient())
                {
                    MailMessage e = new MailMessage();
                    MailAddress destinatario = new MailAddress(smtpConfiguration.From, "RHWEB");
                    MailAddress from = new MailAddress(usuario.pDC_EMAIL, usuario.pDC_NOMECOMPLETO);
                    // MailMessage takes the sender first, so the mail goes from the configured
                    // From address, named RHWEB, to the user's own address; the instance made just
                    // above is replaced.
                    e = new MailMessage(destinatario, from);
                    e.Subject = "Pedido de Senha - RH WEB";
                    e.Body = "Login: " + usuario.pDC_LOGIN + "\n";
                    // The stored password is decrypted and written into the body as plain text.
                    e.Body += "Senha: " + classRHWEB.Funcoes.Encrypt.DecryptSenhaBD(usuario.pDC_SENHA) + "\n";
                    e.Body += "\n\nPara sua maior segurança recomendamos a mudança da senha no Sistema";
                    e.Body += "\n\n*Não responda esse e-mail.";
                    ET.ErrTrap(new Exception("Servidor:" + smtp.Host), "EsqueceuaSenha.aspx - fSendEmail");
                    // The host comes from the SMTPServer setting; a failing Send propagates to
                    // btnSalvar_Click.
                    smtp.Host = ConfigurationManager.AppSettings["SMTPServer"].ToString();
                    smtp.Send(e);
                }
                // Reached only after Send returned without throwing.
                return true;
            }
            else
            {
                dvMensagem.InnerText = "O Funcionário não possui e-mail cadastrado.";
                return false;
            }
        }
        else
        {
            dvMensagem.InnerText = "Funcionário não encontrado";
            return false;
        }
    }

    protected void btnSalvar_Click(object sender, ImageClickEventArgs e)
    {
        dvMensagem.InnerText = "";
        // Any exception from the lookup, mail building or sending is logged through the page's
        // trap and shown as an SMTP connection message.
        try
        {
            bool retorno = fSendEmail();
            if (retorno)
            {
                dvMensagem.InnerText = "E-MAIL ENVIADO COM SUCESSO";
                // The login box is emptied only on success.
                txtLogin.Text = "";
            }
        }
        catch (Exception err)
        {
            ET.ErrTrap(err, "Enviar E-mail da Senha");
            dvMensagem.InnerText = "Não foi possível comunicar-se com o Servidor SMTP. Verifique se a Internet está online.";
        }
    }

    protected void btnValidarToken_Click(object sender, EventArgs e)
    {
        global::asp.Event.eveCADUSUARIOS list = new global::asp.Event.eveCADUSUARIOS();
        list.pDC_LOGIN = txtLoginToken.Text;
        // Uses a different search name from fgetFuncionarioBD; pID_CODIGO of the result serves as
        // the per-user offset below.
        list.fSearch("PES_LOGIN_NAO_VALIDA_SENHA", true);

        decimal decimalTest = 0;
        Int64 iIDServer = Convert.ToInt64(list.pID_CODIGO);

        int iTokenConstante = 0;
        // A missing or non-numeric Pridemex setting stops here; a value of 0 passes and makes the
        // modulo below throw DivideByZeroException, which this handler does not catch.
        if (!Int32.TryParse(ConfigurationManager.AppSettings["Pridemex"], out iTokenConstante))
        {
            MsgBox("Código PRIDEMEX Configurado Inválido");
            return;
        }

        if (!Decimal.TryParse(txtToken.Text, out decimalTest))
        {
            MsgBox("Token Inválido");
            return;
        }
        
        // The token must be the user's code plus a whole multiple of the constant: with code 5 and
        // constant 7, token 40 leaves 35, remainder 0, quotient 5; token 41 leaves remainder 1 and
        // is refused.
        if ((decimalTest - iIDServer) % (decimal)(iTokenConstante) > 0)
        {
            MsgBox("Token Inválido");
            return;
        }

        string sConvertido = ((decimalTest - iIDServer) / (decimal)iTokenConstante).ToString();
        // The quotient must print as exactly ten digits, read below as year (4), month, day and
        // hour (2 each); digits that form no real date make the DateTime constructor throw.
        if (sConvertido.Length != 10)
        {
            MsgBox("Token Inválido");
            return;
        }

        DateTime dtVencimento = new DateTime(Convert.ToInt32(sConvertido.Substring(0, 4)), Convert.ToInt32(sConvertido.Substring(4, 2)), Convert.ToInt32(sConvertido.Substring(6, 2)), Convert.ToInt32(sConvertido.Substring(8, 2)), 0, 0);
        // Tokens whose hour stamp lies more than 12 hours behind the server clock are refused.
        if (((DateTime.Now) - dtVencimento).TotalHours > 12)
        {
            MsgBox("Este Token está expirado, solicite um novo ao Administrador do sistema.");
            return;
        }

        // The looked-up record becomes the session user, and LoginMaster and
        // bForcarAtualizacaoCadastro are set to false and true on this path.
        Session["User"] = list;
        Session["InicioLogin"] = DateTime.Now;

        Session["LoginMaster"] = false;
        Session["bForcarAtualizacaoCadastro"] = true;

        // Issues the forms authentication ticket for the typed login; the explicit redirect below
        // then sends the browser to Default.aspx.
        FormsAuthentication.RedirectFromLoginPage(txtLoginToken.Text, false);
        Response.Redirect("../Default.aspx");
    }

    /// <summary>
    /// Same scheme as btnValidarToken_Click, but with a fixed offset of 12345, divisor 499 and a
    /// 24-hour window; the stamp is recovered as (Token - 12345) / 499.
    /// </summary>
    private bool ValidarToken(decimal Token)
    {
        if ((Token - (decimal)12345) % (decimal)499 > 0)
        {
            MsgBox("Token Inválido");
            return false;
        }

        string sConvertido = ((Token - (decimal)12345) / (decimal)499).ToString();
        if (sConvertido.Length != 10)
        {
            MsgBox("Token Inválido");
            return false;
        }

        DateTime dtVencimento = new DateTime(Convert.ToInt32(sConvertido.Substring(0, 4)), Convert.ToInt32(sConvertido.Substring(4, 2)), Convert.ToInt32(sConvertido.Substring(6, 2)), Convert.ToInt32(sConvertido.Substring(8, 2)), 0, 0);
        if (((DateTime.Now) - dtVencimento).TotalHours > 24)
        {
            MsgBox("Este Token está expirado, solicite um novo ao Administrador do sistema.");
            return false;
        }

        return true;
    }

    protected void MsgBox(string msg)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<script language = \"javascript\">");
        sb.Append("alert('");
        // Single quotes are doubled before the text is placed inside the quoted alert argument.
        sb.Append(msg.Replace("'", "''"));
        sb.Append("')");
        sb.Append("</script>");
        // Every shown caller returns right after this call, so at most one alert is registered
        // under the Startup key per request.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "Startup", sb.ToString(), false);
    }
}
