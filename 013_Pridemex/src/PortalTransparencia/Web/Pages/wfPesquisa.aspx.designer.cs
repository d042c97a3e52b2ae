namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfPesquisa
    {
        protected global::System.Web.UI.UpdatePanel uppPesquisa;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;
    }
}
