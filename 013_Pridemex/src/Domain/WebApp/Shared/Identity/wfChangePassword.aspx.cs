#region Diretivas using

using System;
using Pridemex.Domain.Facade;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Identity;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Domain.Web;
using DevExpress.Web.ASPxRoundPanel;

#endregion

namespace Pridemex.Domain.WebApp.Shared.Identity
{
    /// <summary>
    /// Tela de alteração da senha do usuário.
    /// </summary>
    public class wfChangePassword : MainPage
    {
        #region Controles

        protected System.Web.UI.UpdatePanel uppUsuario;
        protected ASPxRoundPanel rpnLogin;
        protected TextBox txtSenhaAtual;
        protected TextBox txtNovaSenha;
        protected TextBox txtConfirmarSenha;
        protected Button btnConfirmar;
        protected LoadingProgress ldpLoading;

        #endregion

        #region Propriedades

        /// <summary>
        /// The signed-in user, kept by the sign-in under "UserId" (021 UserManager.Autenticar);
        /// zero means no user was given; Configurar redirects to the dashboard in that case.
        /// </summary>
        [GlobalPersistAttribute("UserId")]
        protected int IdUsuario { get; set; }

        #endregion

        #region Métodos

        protected override bool IsAuthorizated(UsuarioLogado usuario)
        {
            // Access depends only on the portal setting, not on the signed-in user passed in.
            return UsuarioConfig.Instance.IsPermiteResetarSenha;
        }

        /// <summary>
        /// Redireciona para o painel quando nenhum usuário foi informado.
        /// </summary>
        public void Configurar()
        {
            if (IdUsuario == 0)
            {
                // Response.Redirect ends the current response, so nothing after this runs for a
                // request without a user.
                Response.Redirect("~/Shared/wfDashBoard.aspx");
            }
        }

        /// <summary>
        /// Altera a senha do usuário e exibe o resultado.
        /// </summary>
        public void AlterarSenha()
        {
            string senhaAtual = ConvertHelper.ToString(txtSenhaAtual.Value);
            string novaSenha = ConvertHelper.ToString(txtNovaSenha.Value);
            string confirmarSenha = ConvertHelper.ToString(txtConfirmarSenha.Value);

            IUsuarioFacade usuario = DomainFactory.Current.GetUsuario();
            // Validation of the current password and of the matching confirmation is left to the
            // facade; its outcome is read from the result bag below.
            usuario.AlterarSenha(IdUsuario, senhaAtual, novaSenha, confirmarSenha);

            // The facade is assumed to implement IResultBag<Result>; the cast throws if it does
            // not.
            ExibeMensagem(((IResultBag<Result>)usuario).Resultado, true);
        }
        #endregion

        #region Manipuladores de Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
        }
     
        protected void btnConfirmar_Click(object sender, EventArgs e)
        {
            AlterarSenha();
        }
        #endregion
    }
}
