namespace Pridemex.Domain.WebApp.Shared.Config
{
    public partial class ucConfiguration
    {
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnConfiguration;
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtEmailAdmin;
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtEmailSite;
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtEmailSuporte;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;
    }
}
