namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfAuditoria
    {
        protected global::System.Web.UI.UpdatePanel uppAuditoria;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnCadastro;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxUsuario;

        protected global::Pridemex.NewFramework.Web.Controls.DateEdit detInicial;

        protected global::Pridemex.NewFramework.Web.Controls.DateEdit detFinal;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnPesquisar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnLimpar;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
