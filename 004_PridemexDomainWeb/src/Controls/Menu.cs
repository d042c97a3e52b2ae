/*
 * Binds the DevExpress menu to the logged-in user's screen tree, which WebDomainHelper.GetMenu
 * builds fresh on every DataBind call.
 */
using Pridemex.Domain.Entities;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxMenu;
using Pridemex.NewFramework;
using Pridemex.Domain.Identity;

namespace Pridemex.Domain.Web.Controls
{
    public class Menu
        : ASPxMenu
    {
        public override void DataBind()
        {
            this.DataSource = WebDomainHelper.GetMenu();

            base.DataBind();
        }
    }
}
