namespace PortalTransparencia.Admin
{
    public partial class Logoff
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
