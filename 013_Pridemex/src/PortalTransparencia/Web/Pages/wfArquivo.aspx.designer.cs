namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfArquivo
    {
        protected global::System.Web.UI.UpdatePanel uppArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTela;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTipoArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvarArquivo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGridArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.GridView grvArquivo;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
