namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfArquivoCadastro
    {
        protected global::System.Web.UI.UpdatePanel uppCadastroArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTela;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;

        protected global::Pridemex.NewFramework.Web.Controls.TreeList tltArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;

        protected global::Pridemex.NewFramework.Web.Controls.CustomObjectDataSource customDataSource;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress LoadingProgress;
    }
}
