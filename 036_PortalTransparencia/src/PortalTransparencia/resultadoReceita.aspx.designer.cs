namespace PortalTransparencia
{

    public partial class resultadoReceita
    {
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView gvPrincipal;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.Button btnEnviar;
    }
}
