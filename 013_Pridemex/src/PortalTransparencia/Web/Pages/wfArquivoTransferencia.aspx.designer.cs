namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfArquivoTransferencia
    {
        protected global::System.Web.UI.UpdatePanel uppCadastroArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTela;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;

        protected global::Pridemex.NewFramework.Web.Controls.TreeList tltOrigem;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel3;

        protected global::Pridemex.NewFramework.Web.Controls.TreeList tltDestino;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;

        protected global::Pridemex.NewFramework.Web.Controls.CustomObjectDataSource customDataSourceOrigem;

        protected global::Pridemex.NewFramework.Web.Controls.CustomObjectDataSource customDataSourceDestino;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress LoadingProgress;
    }
}
