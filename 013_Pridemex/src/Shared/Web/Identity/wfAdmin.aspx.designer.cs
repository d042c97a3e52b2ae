namespace Pridemex.Shared.Web.Identity
{
    public partial class wfAdmin
    {
        protected global::System.Web.UI.UpdatePanel uppAdmin;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnConsulta;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnNovo;

        protected global::Pridemex.NewFramework.Web.Controls.GridView grvUsuario;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
