namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfApresentacao
    {
        protected global::System.Web.UI.UpdatePanel uppContrato;
    }
}
