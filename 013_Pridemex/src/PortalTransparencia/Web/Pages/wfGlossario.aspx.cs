/*
 * Code-behind for a page with no logic of its own: the load handler does nothing on any request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using DevExpress.Web.ASPxTreeList;
using Pridemex.PortalTransparencia.Report;
using Pridemex.Foundation.Web;
using DevExpress.Web;
using System.Web.UI.HtmlControls;
using Pridemex.Foundation.Identity;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Web.Pages
{
	public partial class wfGlossario : BasePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// The first-request branch is empty, so first loads and postbacks behave alike.
			if (!IsPostBack)
			{
			}
		}
	}
}
