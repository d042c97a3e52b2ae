namespace PRIDEMEX.RH.asp
{
    public partial class ValidaInforme
    {
        protected global::System.Web.UI.WebControls.TextBox txtCPF;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator UserNameRequired;

        protected global::System.Web.UI.WebControls.TextBox txtDataEmissao;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;

        protected global::System.Web.UI.WebControls.TextBox txtHoraEmissao;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;

        protected global::System.Web.UI.WebControls.TextBox txtChaveValidacao;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;

        protected global::System.Web.UI.WebControls.ImageButton btnSalvar;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvStatusValidacao;

        protected global::System.Web.UI.WebControls.Label lblStatusValidacao;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvMensagem;

        protected global::System.Web.UI.WebControls.Label lblNome;

        protected global::System.Web.UI.WebControls.Label lblCPF;

        protected global::System.Web.UI.WebControls.Label lblMesRef;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvDataConsulta;

        protected global::System.Web.UI.WebControls.Label lblDataConsulta;
    }
}
