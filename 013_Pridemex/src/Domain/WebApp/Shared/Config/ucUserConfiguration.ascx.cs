/*
 * An ASP.NET user control that edits the user-account configuration. Carregar fetches the stored
 * settings from the config facade and copies them into the form controls. Configurar then enables
 * or clears the dependent fields from the current checkbox states. Salvar copies the form back
 * into the same Config instance, sends it to the facade, and reloads on success. Because saving
 * mutates Config instead of building a new object, the instance loaded on the first request has to
 * still be available on the postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Facade;
using Pridemex.NewFramework;
using Pridemex.Foundation.Web;

namespace Pridemex.Domain.WebApp.Shared.Config
{
	public class ucUserConfiguration : BaseStepControl, Pridemex.NewFramework.Web.Controls.IWizardStepControl
	{
		#region Controles

		protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnUserConfig;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbLoginEmail;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbRequerEmail;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbCadastroAdmin;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbPerguntaResposta;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbUsuarioCustomizado;
		protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnBloqueio;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbBloqueiaUsuario;
		protected Pridemex.NewFramework.Web.Controls.SpinEdit txtQtdFalha;
		protected Pridemex.NewFramework.Web.Controls.SpinEdit txtTempoBloqueio;
		protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnSenha;
		protected Pridemex.NewFramework.Web.Controls.SpinEdit txtTamanhoSenha;
		protected Pridemex.NewFramework.Web.Controls.TextBox txtFormatoSenha;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbRecuperarSenha;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbResetarSenha;
		protected Pridemex.NewFramework.Web.Controls.SpinEdit txtFrequenciaResetar;
		protected Pridemex.NewFramework.Web.Controls.CheckBox ckbHistoricoSenha;
		protected Pridemex.NewFramework.Web.Controls.SpinEdit txtHitoricoSenha;
		protected Pridemex.NewFramework.Web.Controls.Button btnSalvar;
		protected Pridemex.NewFramework.Web.Controls.Button btnCancelar;

		#endregion
		#region Propriedades

		[Persist]
		protected UsuarioConfig Config { get; set; }

		#endregion
		#region Métodos privados

        /// <summary>
        /// Copies every control value into Config and saves it through a freshly obtained facade.
        /// The facade's Resultado drives both the message shown and whether the form is reloaded.
        /// </summary>
        void Salvar()
		{
            Config.IsSomenteCadastroPorAdmin =  ckbCadastroAdmin.Value.ToBoolean();
            Config.IsLoginPorEmail = ckbLoginEmail.Value.ToBoolean();
            Config.IsRequerEmail = ckbRequerEmail.Value.ToBoolean();

            Config.IsHabilitaHistoricoSenha = ckbHistoricoSenha.Value.ToBoolean();
            Config.QtdHistoricoSenha = txtHitoricoSenha.Value.ToInt();
            Config.TamanhoSenha = txtTamanhoSenha.Value.ToInt();
            Config.FormatoSenha = ConvertHelper.ToString(txtFormatoSenha.Value);
            Config.IsPermiteRecuperarSenha = ckbRecuperarSenha.Value.ToBoolean();
            Config.IsRequerPerguntaResposta = ckbPerguntaResposta.Value.ToBoolean();

            Config.IsBloqueiaUsuario = ckbBloqueiaUsuario.Value.ToBoolean();
            Config.QtdTentativaFalhaSenha = txtQtdFalha.Value.ToInt();
            Config.TempoBloqueio = txtTempoBloqueio.Value.ToInt();

            Config.IsPermiteResetarSenha = ckbResetarSenha.Value.ToBoolean();
            Config.FrequenciaResetarSenha = txtFrequenciaResetar.Value.ToInt();

            Config.IsUsuarioCustom = ckbUsuarioCustomizado.Value.ToBoolean();

            var facade = DomainFactory.Current.GetConfig();
            facade.SalvarUsuario(Config);
            ExibeMensagem(facade.Resultado, true);

            // On success the form is reloaded from storage. This shows whatever the facade
            // actually stored and resets the enabled states to match.
            if (facade.Resultado.IsSucesso)
            {
                Limpar();
            }
		}

        /// <summary>
        /// Both Cancel and a successful save end here. Edits are discarded by re-reading the stored
        /// settings rather than by restoring values held in the page.
        /// </summary>
        void Limpar()
		{
		    Carregar();
            Configurar();
		}

        /// <summary>
        /// Replaces Config with the stored settings and writes each property into its matching
        /// control. Controls are filled only after the fetch, so they reflect the newly obtained
        /// object.
        /// </summary>
        void Carregar()
        {
            var facade = DomainFactory.Current.GetConfig();
            Config = facade.ObterUsuario();
            ExibeMensagem(facade.Resultado, false);

            ckbCadastroAdmin.Value = Config.IsSomenteCadastroPorAdmin;
            ckbLoginEmail.Value = Config.IsLoginPorEmail;
            ckbRequerEmail.Value = Config.IsRequerEmail;

            ckbHistoricoSenha.Value = Config.IsHabilitaHistoricoSenha;
            txtHitoricoSenha.Value = Config.QtdHistoricoSenha;

            txtTamanhoSenha.Value = Config.TamanhoSenha;
            txtFormatoSenha.Value = Config.FormatoSenha;
            ckbRecuperarSenha.Value = Config.IsPermiteRecuperarSenha;
            ckbPerguntaResposta.Value = Config.IsRequerPerguntaResposta;

            ckbBloqueiaUsuario.Value = Config.IsBloqueiaUsuario;
            txtQtdFalha.Value = Config.QtdTentativaFalhaSenha;
            txtTempoBloqueio.Value = Config.TempoBloqueio;

            ckbResetarSenha.Value = Config.IsPermiteResetarSenha;
            txtFrequenciaResetar.Value = Config.FrequenciaResetarSenha;

            ckbUsuarioCustomizado.Value = Config.IsUsuarioCustom;
        }


        /// <summary>
        /// Must run after the checkboxes hold their final values, because it reads them to decide
        /// which dependent fields stay enabled. Calling it before Carregar would apply states taken
        /// from stale or default checkbox values.
        /// </summary>
        void Configurar()
        {
            var historico = ckbHistoricoSenha.Value.AsBoolean();
            var loginEmail = ckbLoginEmail.Value.AsBoolean();

            var bloquear = ckbBloqueiaUsuario.Value.AsBoolean();

            txtHitoricoSenha.ClientEnabled = historico;
            if (!historico)
            {
                txtHitoricoSenha.Value = null;
            }

            // When login by email is on, an email is forced to be required and that checkbox is
            // locked. For example, ckbLoginEmail checked sets ckbRequerEmail to true and disables
            // it. Unchecking it re-enables the box but leaves it true.
            ckbRequerEmail.ClientEnabled = !loginEmail;
            if (loginEmail)
            {
                ckbRequerEmail.Value = true;
            }

            txtTempoBloqueio.ClientEnabled = bloquear;
            txtQtdFalha.ClientEnabled = bloquear;
            // Disabling lockout also clears both limits, so a later save reads the cleared spin
            // edits instead of the previous numbers.
            if (!bloquear)
            {
                txtTempoBloqueio.Value = null;
                txtQtdFalha.Value = null;
            }
        }

		#endregion
		#region Eventos de página

		protected void Page_Load(object sender, EventArgs e)
		{
			// Loading only on the first request matters because Page_Load runs before the click
			// handlers. Reloading on a postback would overwrite the user's posted edits before
			// Salvar reads them.
			if (!IsPostBack)
			{
                Carregar();
                Configurar();
			}
		}

        /// <summary>
        /// Each of the three toggles re-runs the full Configurar, so all dependent fields are
        /// re-evaluated together, not just the one whose checkbox changed.
        /// </summary>
        protected void ckbHistoricoSenha_CheckedChanged(object sender, EventArgs e)
        {
            Configurar();
        }

        protected void ckbLoginEmail_CheckedChanged(object sender, EventArgs e)
        {
            Configurar();     
        }

        protected void ckbBloqueiaUsuario_CheckedChanged(object sender, EventArgs e)
        {
            Configurar();    
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Limpar();
        }
		#endregion
	}
}
