/*
 * Signs a newly registered user in and redirects them to the ReturnUrl from the query string,
 * falling back to the site root when that URL is not a local path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PortalTransparencia.Account
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterUser.ContinueDestinationPageUrl = Request.QueryString["ReturnUrl"];
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            if (!IsLocalUrl(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }

        private static bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return false;
            }
            if (url[0] == '/')
            {
                // A lone "/" counts as local; "//host" or "/\host" is rejected because browsers
                // treat it as a link to another host.
                return url.Length == 1 || (url[1] != '/' && url[1] != '\\');
            }
            // Only app-relative paths starting with "~/" pass here; absolute URLs and a bare "~"
            // return false.
            return url.Length > 1 && url[0] == '~' && url[1] == '/';
        }
    }
}
