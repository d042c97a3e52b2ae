namespace Pridemex.Domain.WebApp.Shared
{
    public partial class wfInstituicao
    {
        protected global::System.Web.UI.UpdatePanel uppInstituicao;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnInstituicao;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox ddlTipoInstituicao;

        protected global::Pridemex.NewFramework.Web.Controls.SpinText txtCnae;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtCnpj;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtRazaoSocial;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtNomeFantasia;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtCpfResponsavel;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtNomeResponsavel;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtTelefone;

        protected ucPostalCode pcCep;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox ddlEstado;

        protected global::Pridemex.NewFramework.Web.Controls.ComboSelection cbsMunicipio;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtLogradouro;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtNumero;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtBairro;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtComplemento;

        protected global::Pridemex.NewFramework.Web.Controls.Image imgLogo;

        protected global::Pridemex.NewFramework.Web.Controls.QuickUpload uplLogo;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpProgress;
    }
}
