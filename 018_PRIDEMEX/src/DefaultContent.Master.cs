/*
 * Master page for general content pages. During page init it titles the page with the assembly
 * version and ties view state to the session. It shows the logged-in panel and user name for
 * authenticated users and clears them otherwise. It then calls the shared cadastro check on every
 * request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class DefaultContentMasterPage : System.Web.UI.MasterPage
{
    protected override void OnInit(EventArgs e)
    {
        System.Reflection.AssemblyName an = System.Reflection.Assembly.GetExecutingAssembly().GetName();
        Page.Title = "PRIDEMEX® - RH v" + an.Version.Major.ToString() + "." + an.Version.Build.ToString() + "." + an.Version.Revision.ToString();
        // ASP.NET only accepts ViewStateUserKey during init, so this cannot move into Page_Load.
        this.Page.ViewStateUserKey = Session.SessionID;
        base.OnInit(e);

        if (Page.User.Identity.IsAuthenticated)
        {
            logado.Visible = true;
            if (Session["User"] != null)
            {
                // Session["User"] must hold an eveCADUSUARIOS, as EsqueceuaSenha stores it, or
                // this cast throws; a null entry leaves the label unchanged.
                NomeLogin.Text = ((asp.Table.clsCADUSUARIOS)(asp.Event.eveCADUSUARIOS)this.Session["User"]).pDC_NOMECOMPLETO;
            }
        }
        else
        {
            logado.Visible = false;
            NomeLogin.Text = String.Empty;
        }

        // Runs after the header state is set, for anonymous and authenticated requests alike.
        classRHWEB.Funcoes.Login.ForcarRedirectParaCadastro();
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
