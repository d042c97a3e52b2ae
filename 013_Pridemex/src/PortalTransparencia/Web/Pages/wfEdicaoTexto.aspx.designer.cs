namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfEdicaoTexto
    {
        protected global::System.Web.UI.UpdatePanel uppContrato;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnCadastro;

        protected global::Pridemex.NewFramework.Web.Controls.Memo memApresentacao;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnPadraoApresentacao;

        protected global::Pridemex.NewFramework.Web.Controls.Memo memLegislacao;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnPadraoLegislacao;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;
    }
}
