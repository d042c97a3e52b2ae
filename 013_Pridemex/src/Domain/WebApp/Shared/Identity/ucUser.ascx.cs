#region Diretivas using

using System;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Identity;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Identity;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;
using Pridemex.NewFramework.Web.Controls;
using DevExpress.Web.ASPxRoundPanel;

#endregion

namespace Pridemex.Domain.WebApp.Shared.Identity
{
    /// <summary>
    /// Controle de usuário utilizado na manutenção de usuário e na tela de cadastro do 
    /// wfWizard que contém os outros controles de usuario da pasta Shared.
    /// </summary>
    public class ucUser : BaseUsuarioStep, IWizardStepControl
    {
        #region Controles

        protected ASPxRoundPanel rpnCadastro;
        protected TextBox txtNome;
        protected TextBox txtSobrenome;
        protected TextBox txtEmail;
        protected Image imgFoto;
        protected QuickUpload uplFoto;
        protected ASPxRoundPanel rpnLogin;
        protected TextBox txtLogin;
        protected TextBox txtSenha;
        protected TextBox txtConfirmarSenha;
        protected ASPxRoundPanel rpnRecuperarSenha;
        protected TextBox txtPergunta;
        protected TextBox txtResposta;

        #endregion

        #region Propriedades

        /// <summary>
        /// Foto do usuário.
        /// </summary>
        [CheckNull, Persist]
        public byte[] Foto { get; set; }
        #endregion

        #region Métodos

        /// <summary>
        /// Configura as informações do usuario.
        /// </summary>
        private void Carregar()
        {
            // Usuario is overwritten with the signed-in user as stored on every call, so any unsaved
            // edits held in Usuario are discarded here (the copy kept since sign-in misses later saves).
            Usuario = DomainFactory.Current.GetUsuario().Obter(UsuarioLogado.Usuario.Id);
            txtNome.Value = Usuario.Nome.ParseToString();
            txtSobrenome.Value = Usuario.Sobrenome.ParseToString();
            txtEmail.Value = Usuario.Email.ParseToString();
            txtLogin.Value = Usuario.Login.ParseToString();
            txtPergunta.Value = Usuario.Pergunta.ParseToString();
            // The stored answer is never shown back; the field starts empty and, when questions
            // are required, an unchanged empty field is copied into Usuario.Resposta on unload.
            txtResposta.Value = null;
            Foto = Usuario.Foto;
            imgFoto.ImageBytes = Foto;
        }

        /// <summary>
        /// Preenche o usuario, as informações que o usuário passou no controle.
        /// </summary>
        private void Preencher()
        {
            Usuario.Nome = ConvertHelper.ToString(txtNome.Value);
            Usuario.Sobrenome = ConvertHelper.ToString(txtSobrenome.Value);
            Usuario.Email = ConvertHelper.ToString(txtEmail.Value);
            Usuario.Login = ConvertHelper.ToString(txtLogin.Value);
            // Password and confirmation are copied as typed, even when the login panel is hidden,
            // so both may be empty strings here.
            Usuario.Senha = ConvertHelper.ToString(txtSenha.Value);
            Usuario.ConfirmaSenha = ConvertHelper.ToString(txtConfirmarSenha.Value);
            Usuario.Foto = Foto;

            // Question and answer are only copied when the setting requires them; otherwise the
            // values already in Usuario stay as they were.
            if (UsuarioConfig.Instance.IsRequerPerguntaResposta)
            {
                Usuario.Pergunta = ConvertHelper.ToString(txtPergunta.Value);
                Usuario.Resposta = ConvertHelper.ToString(txtResposta.Value);
            }
        }

        /// <summary>
        /// Limpa o controle que contém os dados do usuario.
        /// </summary>
        private void Limpar()
        {
            txtNome.Value = null;
            txtSobrenome.Value = null;
            txtEmail.Value = null;
            txtLogin.Value = null;
            txtSenha.Value = null;
            txtConfirmarSenha.Value = null;
            txtPergunta.Value = null;
            txtResposta.Value = null;
            // An empty array clears the displayed image, while Foto is set to null, so a later
            // Preencher writes a null photo.
            imgFoto.ImageBytes = new byte[0];
            Foto = null;

            txtNome.Focus();
        }

        /// <summary>
        /// Configuração dos campos obrigatorios do controle.
        /// </summary>
        private void Configurar()
        {
            // Carregar runs before the visibility rules, so fields are filled even when their
            // panel ends up hidden.
            Carregar();

            if (UsuarioConfig.Instance.IsLoginPorEmail)
            {
                txtEmail.IsRequired = true;
            }

            if (!UsuarioConfig.Instance.IsPermiteResetarSenha)
            {
                // Panels are only ever hidden here, never made visible again; a panel hidden once
                // stays hidden unless other code shows it.
                rpnLogin.Visible = false;
            }
            if (!UsuarioConfig.Instance.IsRequerPerguntaResposta)
            {
                rpnRecuperarSenha.Visible = false;
            }
        }
        #endregion

        #region IWizardControl Members

        public override void CancelStep()
        {
            // Limpar clears Foto and the fields, then Configurar reloads them from the signed-in
            // user, so cancelling restores the saved values.
            Limpar();
            Configurar();

            base.CancelStep();
        }

        public override void LoadStep()
        {
            Configurar();
            base.LoadStep();
        }

        public override void UnloadStep()
        {
            // Preencher must run before the base unload so Usuario already holds the edited values
            // when the step is left.
            Preencher();
            base.UnloadStep();
        }

        #endregion

        #region Manipuladores de Eventos

        /// <summary>
        /// Chama o pop-up que faz o upload da foto do usuario.
        /// </summary>
        protected void imgFoto_Click(object sender, EventArgs e)
        {
            uplFoto.Show();
        }

        /// <summary>
        /// Lê a foto que escolher no pop-up.
        /// </summary>
        protected void uplFoto_UploadComplete(object sender, UploadCompleteEventArgs e)
        {
            // This handler only keeps the bytes; the image is refreshed in UploadCompleted, which
            // relies on Foto having been set here first.
            Foto = e.File.Content.GetBytes();
        }

        /// <summary>
        /// Manipula e exibe a foto que escolher no pop-up.
        /// </summary>
        protected void uplFoto_UploadCompleted(object sender, UploadCompletedEventArgs e)
        {
            imgFoto.ImageBytes = Foto;
        }

        #endregion
    }
}
