/*
 * Drives a wizard step for creating or editing the shared Usuario record from the base step.
 * LoadStep and CancelStep go through AbrirCadastro, which shows or hides optional controls from
 * UsuarioConfig and then lets Configurar either clear the form for a new user or fill it from an
 * existing one. UnloadStep copies the controls back into Usuario through Preencher. The photo goes
 * through the Foto property. Group links are edited directly in Usuario.Grupos by the selection
 * and grid handlers.
 */
namespace Pridemex.Domain.WebApp.Shared.Identity
{
    #region Usings

    using Pridemex.Domain.Entities;
    using Pridemex.Domain.Facade;
    using Pridemex.Domain.Identity;
    using Pridemex.Domain.Web;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;
    using Pridemex.Foundation.Web;
    using Pridemex.NewFramework;
    using Pridemex.NewFramework.Web.Controls;
    using DevExpress.Web.ASPxRoundPanel;
    using System;

    #endregion

    public class ucAdmin : BaseUsuarioStep, IWizardStepControl
    {
        #region Controls

        protected ASPxRoundPanel rpnCadastro;
        protected TextBox txtNome;
        protected TextBox txtSobrenome;
        protected TextBox txtEmail;
        protected CheckBox ckbAdmin;
        protected Memo memDescricao;
        protected Image imgFoto;
        protected QuickUpload uplFoto;
        protected CheckBox ckbAtivo;
        protected CheckBox ckbBloqueado;
        protected ASPxRoundPanel rpnLogin;
        protected TextBox txtLogin;
        protected TextBox txtSenha;
        protected TextBox txtConfirmarSenha;
        protected CheckBox ckbAlteraSenha;
        protected ASPxRoundPanel rpnPergunta;
        protected TextBox txtPergunta;
        protected TextBox txtResposta;
        protected ASPxRoundPanel rpnGrupo;
        protected SearchSelection sslGrupos;
        protected GridView grvGrupo;

        #endregion

        /// <summary>
        /// Holds the photo bytes that Carregar, an upload or LimparCadastro last set; Preencher
        /// copies this value into Usuario.Foto, so the displayed image and the saved photo share
        /// this one source.
        /// </summary>
        [CheckNull, Persist]
        public Byte[] Foto { get; set; }

        #region Events

        protected void Page_Load(Object sender, EventArgs e)
        {
        }

        #endregion

        #region Methods

        public override void LoadStep()
        {
            // The form is set up before the base step runs its own loading.
            this.AbrirCadastro();

            base.LoadStep();
        }

        public override void CancelStep()
        {
            // Cancelling reopens the form, so edits made since loading are replaced by Usuario's
            // stored values, or cleared for a new user.
            this.AbrirCadastro();

            base.CancelStep();
        }

        public override void UnloadStep()
        {
            // Controls are written back into Usuario before the base unload, so the edits stay in
            // the shared Usuario when leaving the step.
            this.Preencher();

            base.UnloadStep();
        }

        private void AbrirCadastro()
        {
            txtNome.Focus();
            rpnPergunta.Visible = UsuarioConfig.Instance.IsRequerPerguntaResposta;
            ckbAlteraSenha.Visible = UsuarioConfig.Instance.IsPermiteResetarSenha;

            Configurar();
        }

        private void Carregar()
        {
            // Only fields that Usuario holds in readable form are shown; the password boxes are
            // never filled here.
            txtNome.Value = this.Usuario.Nome.ParseToString();
            txtSobrenome.Value = this.Usuario.Sobrenome.ParseToString();
            txtEmail.Value = this.Usuario.Email.ParseToString();
            txtLogin.Value = this.Usuario.Login.ParseToString();
            memDescricao.Value = this.Usuario.Observacao.ParseToString();
            ckbAdmin.Value = this.Usuario.IsAdmin;
            ckbAtivo.Value = this.Usuario.IsAtivo;
            ckbBloqueado.Value = this.Usuario.IsBloqueado;
            ckbAlteraSenha.Value = this.Usuario.IsAlteraSenha;
            txtPergunta.Value = this.Usuario.Pergunta.ParseToString();
            // The security answer is cleared rather than loaded, so an existing user must type it
            // again to change it.
            txtResposta.Value = null;
            this.Foto = this.Usuario.Foto;
            imgFoto.ImageBytes = this.Foto;

            // Rebinding makes grvGrupo_DataSearch read the current Usuario.Grupos.
            grvGrupo.DataBind();
        }

        private void Configurar()
        {
            // A null Usuario or an Id of 0 counts as new; for example, Id 0 clears the form,
            // unlocks Login and requires password, confirmation and answer, while Id 5 loads the
            // record, locks Login and makes those fields optional.
            if (this.Usuario.IsNull() || this.Usuario.Id == 0)
            {
                this.LimparCadastro();

                txtLogin.ClientEnabled = true;
                // This must come after LimparCadastro, which sets ckbAtivo to false; a new user
                // always starts active, and the box is locked.
                ckbAtivo.Value = true;
                ckbAtivo.ClientEnabled = false;
                ckbBloqueado.ClientEnabled = false;
                txtSenha.IsRequired = true;
                txtConfirmarSenha.IsRequired = true;
                txtResposta.IsRequired = true;
            }
            else
            {
                this.Carregar();

                txtLogin.ClientEnabled = false;
                ckbAtivo.ClientEnabled = true;
                ckbBloqueado.ClientEnabled = true;
                txtSenha.IsRequired = false;
                txtConfirmarSenha.IsRequired = false;
                txtResposta.IsRequired = false;
            }
        }

        private void Preencher()
        {
            // Every field is overwritten from its control, including Senha and ConfirmaSenha,
            // which for an existing user hold whatever was typed, possibly nothing.
            this.Usuario.Nome = ConvertHelper.ToString(txtNome.Value);
            this.Usuario.Sobrenome = ConvertHelper.ToString(txtSobrenome.Value);
            this.Usuario.Email = ConvertHelper.ToString(txtEmail.Value);
            this.Usuario.Login = ConvertHelper.ToString(txtLogin.Value);
            this.Usuario.Senha = ConvertHelper.ToString(txtSenha.Value);
            this.Usuario.ConfirmaSenha = ConvertHelper.ToString(txtConfirmarSenha.Value);
            this.Usuario.Observacao = ConvertHelper.ToString(memDescricao.Value);
            this.Usuario.IsAdmin = ConvertHelper.ToBoolean(ckbAdmin.Value);
            this.Usuario.IsAtivo = ConvertHelper.ToBoolean(ckbAtivo.Value);
            this.Usuario.IsBloqueado = ConvertHelper.ToBoolean(ckbBloqueado.Value);
            this.Usuario.IsAlteraSenha = ConvertHelper.ToBoolean(ckbAlteraSenha.Value);
            this.Usuario.Pergunta = ConvertHelper.ToString(txtPergunta.Value);
            this.Usuario.Resposta = ConvertHelper.ToString(txtResposta.Value);
            this.Usuario.Foto = this.Foto;
        }

        private void LimparCadastro()
        {
            // Usuario is reset to null before the controls are cleared.
            this.Usuario = null;
            txtNome.Value = String.Empty;
            txtSobrenome.Value = String.Empty;
            txtEmail.Value = String.Empty;
            txtLogin.Value = String.Empty;
            memDescricao.Value = String.Empty;
            ckbAdmin.Value = false;
            ckbAtivo.Value = false;
            ckbAlteraSenha.Value = false;
            ckbBloqueado.Value = false;
            txtPergunta.Value = null;
            txtResposta.Value = null;
            // The image gets an empty array for display while Foto becomes null, and Preencher
            // later copies that null to Usuario.Foto.
            imgFoto.ImageBytes = new Byte[0];
            this.Foto = null;

            grvGrupo.DataBind();
        }

        #endregion

        protected void sslGrupos_DataSearch(Object sender, SearchEventArgs e)
        {
            IUsuarioFacade facade = DomainFactory.Current.GetUsuario();

            e.DataSource = facade.ListarGrupo();

            // The facade's Resultado is shown after listing, so any message from ListarGrupo
            // reaches the user.
            base.ExibeMensagem(facade.Resultado, false);
        }

        protected void sslGrupos_DataSelected(Object sender, MultiSelectedEventArgs e)
        {
            // Keys already linked are skipped; for example, selecting 3 and 7 while 3 is linked
            // adds only 7.
            foreach (Int32 id in e.Keys)
            {
                if (!this.Usuario.Grupos.AnyItem(x => x.IdGrupo == id))
                {
                    var usuarioGrupo = new UsuarioGrupo();
                    usuarioGrupo.IdGrupo = id;

                    this.Usuario.Grupos.AddItem(usuarioGrupo);
                }
            }

            grvGrupo.DataBind();
        }

        protected void imgFoto_Click(Object sender, EventArgs e)
        {
            uplFoto.Show();
        }

        protected void uplFoto_UploadComplete(Object sender, UploadCompleteEventArgs e)
        {
            // UploadComplete stores the bytes first; UploadCompleted then shows them, so the image
            // refreshes only after Foto is set.
            this.Foto = e.File.Content.GetBytes();
        }

        protected void uplFoto_UploadCompleted(Object sender, UploadCompletedEventArgs e)
        {
            imgFoto.ImageBytes = this.Foto;
        }

        protected void grvGrupo_DataSearch(Object sender, SearchEventArgs e)
        {
            e.DataSource = this.Usuario.Grupos;
        }

        protected void grvGrupo_DataDeleting(Object sender, DataDeleteEventArgs e)
        {
            // The grid key is read as an integer and that group link is removed from
            // Usuario.Grupos.
            var id = e.KeyValue.AsInt();
            this.Usuario.Grupos.RemoveItemById(id);
        }
    }
}
