/*
 * Master page for report pages that only sets the versioned page title during init. Unlike the
 * other master pages, it sets no view state key, checks no login and reads no session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class DefaultReportMasterPage : System.Web.UI.MasterPage
{
	protected override void OnInit(EventArgs e)
	{
		System.Reflection.AssemblyName an = System.Reflection.Assembly.GetExecutingAssembly().GetName();
		Page.Title = "PRIDEMEX® - RH v" + an.Version.Major.ToString() + "." + an.Version.Build.ToString() + "." + an.Version.Revision.ToString();
		base.OnInit(e);
	}

	protected void Page_Load(object sender, EventArgs e)
	{

	}
}
