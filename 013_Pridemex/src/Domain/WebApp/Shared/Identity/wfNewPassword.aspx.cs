/*
 * Lets a signed-in user replace their password, and opens only when configuration allows password
 * resets. AlterarSenha sends the globally persisted user id and the three typed passwords to the
 * user facade and shows its result. On success, Redirecionar runs as the message handler: it
 * issues a non-persistent forms-authentication cookie for the persisted Login and redirects to the
 * default URL. On failure the result is shown and the page stays.
 */
using System;
using System.Web.Security;

using Pridemex.Foundation.Identity;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Web;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.NewFramework;

namespace Pridemex.Domain.WebApp.Shared.Identity
{
    public partial class wfNewPassword : MainPage
    {
        #region Propriedades

        // the user the sign-in keeps (021 UserManager.Autenticar)
        [GlobalPersist("UserId")]
        protected int IdUsuario { get; set; }

        /// <summary>
        /// Read by Redirecionar as the authentication ticket name.
        /// </summary>
        [GlobalPersist("UserName")]
        protected string Login { get; set; }

        /// <summary>
        /// The user argument is ignored; access depends only on the reset-permission flag.
        /// </summary>
        protected override bool IsAuthorizated(UsuarioLogado usuario)
        {
            return UsuarioConfig.Instance.IsPermiteResetarSenha;
        }
        #endregion

        #region Alterar Senha

        public void AlterarSenha()
        {
            string senhaAtual = ConvertHelper.ToString(txtSenhaAtual.Value);
            string novaSenha = ConvertHelper.ToString(txtNovaSenha.Value);
            string confirmarSenha = ConvertHelper.ToString(txtConfirmarSenha.Value);

            var usuarioFacade = DomainFactory.Current.GetUsuario();
            // Validation, including whether the new password matches its confirmation, is left to
            // the facade; the page only reads Resultado afterwards.
            usuarioFacade.AlterarSenha(IdUsuario, senhaAtual, novaSenha, confirmarSenha);

            if (usuarioFacade.Resultado.IsSucesso)
            {
                // Only a successful change hands over Redirecionar, so the auth cookie is never
                // set after a failed attempt.
                ExibeMensagem(usuarioFacade.Resultado, Redirecionar, true);
            }
            else
            {
                ExibeMensagem(usuarioFacade.Resultado, true);
            }
        }

        public void Redirecionar()
        {
            // The Login persisted earlier becomes the forms-authentication ticket name, so it must
            // match the authenticated user.
            // (the Web.config's defaultUrl: Mono's RedirectFromLoginPage ignores it and looks for an
            // index.aspx instead)
            FormsAuthentication.SetAuthCookie(Login, false);
            Response.Redirect(FormsAuthentication.DefaultUrl);
        }

        #endregion

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Checked on the first request only; postbacks from the confirm button skip it.
                if (!WebDomainHelper.IsParametroValido())
                {
                    Response.Redirect("~/Shared/Error/wfErrorUnavailable.aspx");
                }
            }
        }

        protected void btnConfirmar_Click(object sender, EventArgs e)
        {
            AlterarSenha();
        }
        #endregion
    }
}
