/*
 * Page class whose load handler is empty, so it adds no server-side behavior.
 */
using System;

namespace PortalTransparencia.Account
{
    public partial class ChangePasswordSuccess : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
