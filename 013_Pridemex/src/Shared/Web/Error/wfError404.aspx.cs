/*
 * Static error page; Page_Load does nothing, leaving a form and a link.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Pridemex.Shared.Web.Error
{
    public partial class wfError404 : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
