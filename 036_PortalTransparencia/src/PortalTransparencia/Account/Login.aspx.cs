/*
 * Points the register link at Register.aspx and passes along the current ReturnUrl, URL-encoded,
 * so a user who registers from the login page can come back to where they started.
 */
using System;
using System.Web;
using System.Web.UI;

namespace PortalTransparencia.Account
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
