namespace Pridemex.Domain.WebApp.Shared.Identity.Admin
{
    public partial class wfAdminWizard
    {
        protected global::System.Web.UI.UpdatePanel uppAdmin;
        protected global::Pridemex.NewFramework.Web.Controls.QuickWizard wzdAdmin;
        protected global::Pridemex.NewFramework.Web.Controls.QuickWizardStep qwsUsuario;
        protected global::Pridemex.NewFramework.Web.Controls.QuickWizardStep qwsCustom;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnVoltar;
        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
