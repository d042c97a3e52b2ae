/*
 * Menu user control that trims one entry from a fixed place in the menu tree according to the user
 * name. Users named RH or GESTOR lose one entry and every other signed-in user loses a different
 * one. Anonymous users see the menu untrimmed. The CssClass property lets a hosting page style the
 * inner menu.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MasterPages_DefaultTopMenu : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // An empty identity name means no one is signed in, so no item is removed.
        if (!string.IsNullOrEmpty(Page.User.Identity.Name))
        {
            // ToUpper makes the match case-insensitive, so "rh" and "Gestor" count as RH and
            // GESTOR.
            if ((Page.User.Identity.Name.ToUpper() != "RH") && (Page.User.Identity.Name.ToUpper() != "GESTOR"))
            {
                try
                {
                    // The index path is the third child of the first top item. If the menu has
                    // fewer items, the exception is swallowed and the menu stays whole.
                    this.menu.Items[0].ChildItems[2].ChildItems.RemoveAt(1);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    this.menu.Items[0].ChildItems[2].ChildItems.RemoveAt(0);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// Passes straight through to the inner Menu, so the host sets styling without reaching into
    /// the control.
    /// </summary>
    public string CssClass
    {
        get
        {
            return menu.CssClass;
        }
        set
        {
            menu.CssClass = value;
        }
    }
}
