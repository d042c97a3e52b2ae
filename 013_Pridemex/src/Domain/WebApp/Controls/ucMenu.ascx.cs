/*
 * Fills the menu control from WebDomainHelper.GetMenu: the first, non-postback load calls
 * DataBind, which raises the DataBinding handler that assigns the data source.
 */
using Pridemex.Domain.Web;
using Pridemex.Foundation.Web;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Pridemex.Domain.WebApp.Controls
{
    public partial class ucMenu : BaseUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.menu.DataBind();
            }
        }

        protected void menu_DataBinding(object sender, EventArgs e)
        {
            this.menu.DataSource = WebDomainHelper.GetMenu();
        }
    }
}
