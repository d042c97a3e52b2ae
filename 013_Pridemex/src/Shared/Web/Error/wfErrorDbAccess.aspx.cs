/*
 * Error page with an empty Page_Load; its form and anchor come from markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Pridemex.Shared.Web.Error
{
    public partial class wfErrorDbAccess : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
