namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfReceita
    {
        protected global::System.Web.UI.UpdatePanel uppProcedimento;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnCadastro;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxExercicio;

        protected global::Pridemex.NewFramework.Web.Controls.DateEdit detInicial;

        protected global::Pridemex.NewFramework.Web.Controls.DateEdit detFinal;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTipoReceita;

        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbMovimentacao;

        protected global::System.Web.UI.WebControls.Label teste;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnPesquisar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnLimpar;

        protected global::System.Web.UI.UpdatePanel uppLista;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;

        protected global::System.Web.UI.WebControls.Label lblFiltro;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnExportar;

        protected global::Pridemex.NewFramework.Web.Controls.GridView gvwReceita;

        protected ucDownload ucFormatoDownload;
    }
}
