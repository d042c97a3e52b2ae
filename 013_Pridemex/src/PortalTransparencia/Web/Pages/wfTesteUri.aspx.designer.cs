namespace Pridemex.PortalTransparencia.Web.Pages
{
	public partial class wfTesteUri
	{
		protected global::System.Web.UI.UpdatePanel uppContrato;

		protected global::System.Web.UI.WebControls.Label lb1;

		protected global::System.Web.UI.WebControls.Label lb2;

		protected global::System.Web.UI.WebControls.Label lb3;

		protected global::System.Web.UI.WebControls.Label lb5;

		protected global::System.Web.UI.WebControls.Label lb6;

		protected global::System.Web.UI.WebControls.Label lb7;

		protected global::System.Web.UI.WebControls.Label lb10;

		protected global::System.Web.UI.WebControls.Label lb11;

		protected global::System.Web.UI.WebControls.Label lb12;

		protected global::System.Web.UI.WebControls.Label lb13;

		protected global::System.Web.UI.WebControls.Label lb14;

		protected global::System.Web.UI.WebControls.Label lb15;

		protected global::System.Web.UI.WebControls.Label lb16;

		protected global::System.Web.UI.WebControls.Label lb17;

		protected global::System.Web.UI.WebControls.Label lb18;

		protected global::System.Web.UI.WebControls.Label lb19;

		protected global::System.Web.UI.WebControls.Label lb20;

		protected global::System.Web.UI.WebControls.Label lb21;

		protected global::System.Web.UI.WebControls.Label lb22;

		protected global::System.Web.UI.WebControls.Label lb23;

		protected global::System.Web.UI.WebControls.Label lb25;

		protected global::System.Web.UI.WebControls.Label lb26;

		protected global::System.Web.UI.WebControls.Label lb28;

		protected global::System.Web.UI.WebControls.Label lb29;

		protected global::System.Web.UI.WebControls.Label lb30;

		protected global::System.Web.UI.WebControls.Label lb31;

		protected global::System.Web.UI.WebControls.Label lb32;

		protected global::System.Web.UI.WebControls.Label lb33;

		protected global::System.Web.UI.WebControls.Label lb34;

		protected global::System.Web.UI.WebControls.Label lb35;
	}
}
