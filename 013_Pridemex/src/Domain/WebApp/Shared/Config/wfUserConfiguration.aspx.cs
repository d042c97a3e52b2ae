/*
 * Shows and edits the user account settings held in a UsuarioConfig, on a page marked with an
 * Admin permit. Carregar copies the stored values into the checkboxes and spin editors. Configurar
 * then enables, disables or forces dependent controls based on the current checkbox states. Salvar
 * copies the controls back into the same Config object and hands it to the config facade. Limpar
 * reruns Carregar and then Configurar, both after a successful save and on cancel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Identity;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Identity;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Domain.WebApp.Shared.Config
{
    [Permit(EnumPermitType.Admin)]
    public partial class wfUserConfiguration : MainPage
    {
        /// <summary>
        /// Salvar sets fields on this existing instance rather than creating one, so on a postback
        /// it depends on the object loaded by Carregar still being held here.
        /// </summary>
        [Persist]
        protected UsuarioConfig Config { get; set; }

        #region Web Private

        /// <summary>
        /// Copies every input control back into Config, including values Configurar blanked for
        /// disabled fields, then saves through a new facade and shows its Resultado.
        /// </summary>
        private void Salvar()
        {
            this.Config.IsSomenteCadastroPorAdmin = ckbCadastroAdmin.Value.ToBoolean();
            this.Config.IsLoginPorEmail = ckbLoginEmail.Value.ToBoolean();
            this.Config.IsRequerEmail = ckbRequerEmail.Value.ToBoolean();
            this.Config.IsHabilitaHistoricoSenha = ckbHistoricoSenha.Value.ToBoolean();
            this.Config.QtdHistoricoSenha = txtHitoricoSenha.Value.ToInt();
            this.Config.TamanhoSenha = txtTamanhoSenha.Value.ToInt();
            this.Config.FormatoSenha = ConvertHelper.ToString(txtFormatoSenha.Value);
            this.Config.IsPermiteRecuperarSenha = ckbRecuperarSenha.Value.ToBoolean();
            this.Config.IsRequerPerguntaResposta = ckbPerguntaResposta.Value.ToBoolean();
            this.Config.IsBloqueiaUsuario = ckbBloqueiaUsuario.Value.ToBoolean();
            this.Config.QtdTentativaFalhaSenha = txtQtdFalha.Value.ToInt();
            this.Config.TempoBloqueio = txtTempoBloqueio.Value.ToInt();
            this.Config.IsPermiteResetarSenha = ckbResetarSenha.Value.ToBoolean();
            this.Config.FrequenciaResetarSenha = txtFrequenciaResetar.Value.ToInt();
            this.Config.IsUsuarioCustom = ckbUsuarioCustomizado.Value.ToBoolean();

            IConfigFacade facade = DomainFactory.Current.GetConfig();

            facade.SalvarUsuario(this.Config);

            this.ExibeMensagem(facade.Resultado, true);

            // On success the form is reloaded from the facade, so it shows the stored state rather
            // than the submitted controls; on failure the user's edits stay on screen.
            if (facade.Resultado.IsSucesso)
            {
                this.Limpar();
            }
        }

        /// <summary>
        /// Serves both cancel and the post-save refresh; Carregar must run first because Configurar
        /// reads the checkbox values that Carregar sets.
        /// </summary>
        private void Limpar()
        {
            this.Carregar();
            this.Configurar();
        }

        /// <summary>
        /// Fetches the settings from a fresh facade, reports its Resultado, and writes each field
        /// to its matching control.
        /// </summary>
        private void Carregar()
        {
            IConfigFacade facade = DomainFactory.Current.GetConfig();
            this.Config = facade.ObterUsuario();
            this.ExibeMensagem(facade.Resultado, false);

            ckbCadastroAdmin.Value = this.Config.IsSomenteCadastroPorAdmin;
            ckbLoginEmail.Value = this.Config.IsLoginPorEmail;
            ckbRequerEmail.Value = this.Config.IsRequerEmail;
            ckbHistoricoSenha.Value = this.Config.IsHabilitaHistoricoSenha;
            txtHitoricoSenha.Value = this.Config.QtdHistoricoSenha;
            txtTamanhoSenha.Value = this.Config.TamanhoSenha;
            txtFormatoSenha.Value = this.Config.FormatoSenha;
            ckbRecuperarSenha.Value = this.Config.IsPermiteRecuperarSenha;
            ckbPerguntaResposta.Value = this.Config.IsRequerPerguntaResposta;
            ckbBloqueiaUsuario.Value = this.Config.IsBloqueiaUsuario;
            txtQtdFalha.Value = this.Config.QtdTentativaFalhaSenha;
            txtTempoBloqueio.Value = this.Config.TempoBloqueio;
            ckbResetarSenha.Value = this.Config.IsPermiteResetarSenha;
            txtFrequenciaResetar.Value = this.Config.FrequenciaResetarSenha;
            ckbUsuarioCustomizado.Value = this.Config.IsUsuarioCustom;
        }

        /// <summary>
        /// Applies the dependencies between controls from their current values; it only writes
        /// controls, so its changes reach Config only when Salvar runs.
        /// </summary>
        private void Configurar()
        {
            bool isHabilitaHistoricoSenha = ckbHistoricoSenha.Value.AsBoolean();
            bool isLoginPorEmailMarcado = ckbLoginEmail.Value.AsBoolean();
            bool isBloqueiaUsuario = ckbBloqueiaUsuario.Value.AsBoolean();

            txtHitoricoSenha.ClientEnabled = isHabilitaHistoricoSenha;
            // With history off, the count field is disabled and blanked; for example, unchecking
            // history clears a count of 5.
            if (!isHabilitaHistoricoSenha)
            {
                txtHitoricoSenha.Value = null;
            }

            // Login by email implies that email is required: the box is locked and forced on, even
            // if the stored config had it off.
            ckbRequerEmail.ClientEnabled = !isLoginPorEmailMarcado;
            if (isLoginPorEmailMarcado)
            {
                ckbRequerEmail.Value = true;
            }

            txtTempoBloqueio.ClientEnabled = isBloqueiaUsuario;
            txtQtdFalha.ClientEnabled = isBloqueiaUsuario;
            // With lockout off, both the failure count and the lock time are disabled and blanked.
            if (!isBloqueiaUsuario)
            {
                txtTempoBloqueio.Value = null;
                txtQtdFalha.Value = null;
            }
        }

        #endregion

        /// <summary>
        /// Loads only on the first request; on postbacks the controls keep the user's edits, which
        /// a reload would overwrite.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.Carregar();
                this.Configurar();
            }
        }

        /// <summary>
        /// Each dependency checkbox reruns the whole of Configurar, so toggling one also reapplies
        /// the other two rules.
        /// </summary>
        protected void ckbHistoricoSenha_CheckedChanged(object sender, EventArgs e)
        {
            this.Configurar();
        }

        protected void ckbLoginEmail_CheckedChanged(object sender, EventArgs e)
        {
            this.Configurar();
        }

        protected void ckbBloqueiaUsuario_CheckedChanged(object sender, EventArgs e)
        {
            this.Configurar();
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            this.Salvar();
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Limpar();
        }
    }
}
