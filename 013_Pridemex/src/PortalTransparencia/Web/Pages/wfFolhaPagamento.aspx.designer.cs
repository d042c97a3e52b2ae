namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfFolhaPagamento
    {
        protected global::System.Web.UI.UpdatePanel uppFolhaPagamento;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnCadastro;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxExercicio;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxMes;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxDepartamento;

        protected global::Pridemex.NewFramework.Web.Controls.LinkedSearch lksServidor;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnPesquisar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnLimpar;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;

        protected global::System.Web.UI.WebControls.Label lblFiltro;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnExportar;

        protected global::Pridemex.NewFramework.Web.Controls.GridView gvwFolhaPagamento;

        protected ucDownload ucFormatoDownload;
    }
}
