namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfDespesaFolhaPagamento
    {
        protected global::System.Web.UI.UpdatePanel uppDespesaFolhaPagamento;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGrid;

        protected global::Pridemex.NewFramework.Web.Controls.GridView grvDespesaFolhaPagamento;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
