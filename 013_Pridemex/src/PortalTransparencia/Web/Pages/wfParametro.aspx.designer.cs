namespace Pridemex.PortalTransparencia.Web.Pages
{
	public partial class wfParametro
	{
		protected global::System.Web.UI.UpdatePanel uppParametro;

		protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;

		protected global::Pridemex.NewFramework.Web.Controls.TextBox txtTextoPadrao;

		protected global::Pridemex.NewFramework.Web.Controls.TextBox txtURLCliente;

		protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;

		protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTipoExibicao;

		protected global::Pridemex.NewFramework.Web.Controls.ComboBox cbxTipoSistema;

		protected global::Pridemex.NewFramework.Web.Controls.CheckBox chkAdiantamentoSalario;

		protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel3;

		protected global::Pridemex.NewFramework.Web.Controls.CheckBox chkAnexoReceita;

		protected global::Pridemex.NewFramework.Web.Controls.CheckBox chkAnexoDespesa;

		protected global::Pridemex.NewFramework.Web.Controls.CheckBox chkDoctoPrestacaoConta;

		protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

		protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;

		protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress LoadingProgress;
	}
}
