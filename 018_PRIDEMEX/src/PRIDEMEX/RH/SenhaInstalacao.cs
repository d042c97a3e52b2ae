/*
 * Page that passes the password typed into the text box, with server and database names from app
 * settings, to UsuarioWeb.verificaUsuarioWeb and redirects to default.aspx when that call returns;
 * any exception's message is shown in the label instead.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRIDEMEX.General.Library;

namespace PRIDEMEX.RH
{
    public class SenhaInstalacao : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtSenha;
        protected Button btnEnviar;
        protected Label lblMensgem;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                // Success is signalled only by returning without an exception, so any throw here
                // skips the redirect.
                UsuarioWeb.verificaUsuarioWeb(ConfigurationManager.AppSettings["SrvName"]
                                                  , ConfigurationManager.AppSettings["DbName"]
                                                  , txtSenha.Text
                                                  );
                Response.Redirect(@"default.aspx");
            }
            catch (System.Exception exc)
            {
                lblMensgem.Text=exc.Message;
                lblMensgem.Visible=true;
            }
        }
    }
}
