namespace Pridemex.Domain.WebApp.Shared.Config
{
    public partial class ucEmailConfiguration
    {
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnEmailConfig;
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtServidor;
        protected global::Pridemex.NewFramework.Web.Controls.SpinText txtPorta;
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtUsuario;
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtSenha;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;
    }
}
