namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfLegislacao
    {
        protected global::System.Web.UI.UpdatePanel uppContrato;
    }
}
