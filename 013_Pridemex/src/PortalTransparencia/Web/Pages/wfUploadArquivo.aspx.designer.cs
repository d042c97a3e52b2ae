namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfUploadArquivo
    {
        protected global::System.Web.UI.UpdatePanel uppArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnCadastro;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTela;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTipoArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxArquivo;

        protected global::DevExpress.Web.ASPxUploadControl.ASPxUploadControl upcArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnUpload;

        protected global::System.Web.UI.UpdatePanel uppGridArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGrid;

        protected global::Pridemex.NewFramework.Web.Controls.GridView grvArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
