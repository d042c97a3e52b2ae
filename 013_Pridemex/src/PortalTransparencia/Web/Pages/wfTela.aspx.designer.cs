namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfTela
    {
        protected global::System.Web.UI.UpdatePanel uppTela;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGridTela;

        protected global::Pridemex.NewFramework.Web.Controls.TreeList trlTela;

        protected global::Pridemex.NewFramework.Web.Controls.CustomObjectDataSource customObjectDataSource;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;
    }
}
