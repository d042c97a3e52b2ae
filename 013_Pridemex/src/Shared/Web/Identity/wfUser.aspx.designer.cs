namespace Pridemex.Shared.Web.Identity
{
    public partial class wfUser
    {
        protected global::System.Web.UI.UpdatePanel uppUsuario;

        protected global::Pridemex.NewFramework.Web.Controls.QuickWizard wzdUser;

        protected global::Pridemex.NewFramework.Web.Controls.QuickWizardStep qwsUsuario;

        protected global::Pridemex.NewFramework.Web.Controls.QuickWizardStep qwsCustom;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
