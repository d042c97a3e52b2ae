namespace Pridemex.PortalTransparencia.Web.Pages.Arquivo
{
    public partial class wfTipoArquivo
    {
        protected global::System.Web.UI.UpdatePanel uppTipoArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnCadastro;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTela;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtTipoArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvarTipoArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGridTipoArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.GridView grvTipoArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
