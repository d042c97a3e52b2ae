/*
 * Header user control that shows the versioned product name and shows the login status control
 * only to authenticated users.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MasterPages_DefaultHeader : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        System.Reflection.AssemblyName an = System.Reflection.Assembly.GetExecutingAssembly().GetName();
        // Same Major.Build.Revision format as the master page titles, so header and title match.
        lblVersao.Text = "PRIDEMEX® - RH v" + an.Version.Major.ToString() + "." + an.Version.Build.ToString() + "." + an.Version.Revision.ToString();
        if (Page.User.Identity.IsAuthenticated)
        {
            lgnRH.Visible = true;
        }
        else
        {
            lgnRH.Visible = false;
        }
    }
}
