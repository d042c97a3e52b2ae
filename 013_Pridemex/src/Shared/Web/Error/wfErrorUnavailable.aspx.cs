/*
 * Error page with no load logic; only its markup is rendered.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Pridemex.Shared.Web.Error
{
    public partial class wfErrorUnavailable : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
