namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfRestosAPagar
    {
        protected global::System.Web.UI.UpdatePanel uppCadastroArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtPesquisa;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnPesquisar;

        protected global::Pridemex.NewFramework.Web.Controls.TreeList tltArquivos;

        protected ucDownload ucFormatoDownload;

        protected global::Pridemex.NewFramework.Web.Controls.CustomObjectDataSource customDataSource;
    }
}
