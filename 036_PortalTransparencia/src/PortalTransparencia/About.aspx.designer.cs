namespace PortalTransparencia
{
    public partial class About
    {
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView gvPrincipal;
    }
}
