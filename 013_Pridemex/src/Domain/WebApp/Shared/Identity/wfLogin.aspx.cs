/*
 * Serves the sign-in page. On the first request, WebDomainHelper's parameter check decides whether
 * the page shows at all, and UsuarioConfig decides which links appear. Title, footer and logo are
 * then filled from the assembly version and the persisted Sistema. The Entrar button runs
 * Autenticar, which checks the credentials either through the custom login control or through the
 * user facade. It then sets a forms-authentication cookie, or sends a user who must change their
 * password to wfNewPassword without a cookie.
 */
using System;
using System.Web.Security;
using System.Reflection;
using System.Diagnostics;

using Pridemex.Foundation.Web;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Identity;
using Pridemex.Domain.Web;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Domain.WebApp.Shared.Identity
{
    public partial class wfLogin : BasePage
    {

        #region Propriedades

        [CheckNull]
        [Persist]
        protected Sistema Sistema { get; set; }

        public string Versao
        {
            get
            {
                Assembly exeAssembly = Assembly.GetExecutingAssembly();
                // Reads the file version of the executing assembly on every access, so title and
                // footer each read it once.
                FileVersionInfo dllVersion15 = FileVersionInfo.GetVersionInfo(exeAssembly.Location);
                var retorno = dllVersion15.ProductVersion == null ? "9.9.9.9" : dllVersion15.ProductVersion.ToString();
                return retorno;
            }
        }
        #endregion

        #region Configura Componentes

        private void ConfigurarTitulo()
        {
            Page.Title = string.Format("PRIDEMEX - {0} v{1}", "PRIDEMEX SISTEMA", Versao);
        }

        private void ConfigurarRodape()
        {
            spanVersao.InnerText = NewFramework.StringHelper.Format("Versão: {0}", Versao);
        }

        private void ConfigurarImagem()
        {
            // With an empty icon the image control is hidden rather than left pointing at no URL.
            if (Sistema.Icone.IsNotEmpty())
            {
                imgSistema.ImageUrl = Sistema.Icone;
            }
            else
            {
                imgSistema.Visible = false;
            }
        }
        #endregion

        #region Autenticação

        public void Autenticar()
        {
            string login = ConvertHelper.ToString(txtLogin.Value);
            string senha = ConvertHelper.ToString(txtSenha.Text);
            bool retAutentica = false;

            // Configuration picks the path: the custom login control's own check, or the standard
            // user facade.
            if (UsuarioConfig.Instance.IsUsuarioCustom)
            {
                ICustomLoginControl loginControl = loginCustom.CastAs<ICustomLoginControl>();
                retAutentica = loginControl.Autenticar(login, senha);
            }
            else
            {
                var usuarioFacade = DomainFactory.Current.GetUsuario();

                retAutentica = usuarioFacade.Autenticar(login, senha);
                // The facade's result message is shown whether or not authentication succeeded;
                // the custom path shows nothing here.
                ExibeMensagem(usuarioFacade.Resultado, false);
            }

            // The logged-in user is read after either path; it is consulted only when
            // authentication returned true.
            Usuario usuario = UsuarioLogadoHelper.UsuarioLogado.Usuario;

            if (retAutentica)
            {
                if (usuario.IsAlteraSenha)
                {
                    // Redirecionar is handed to ExibeMensagem as its handler, so the move to
                    // wfNewPassword goes through the message and no auth cookie is issued on this
                    // path.
                    ExibeMensagem(EnumTipoResultado.Alerta, "Necessário redefinir a Senha.", Redirecionar);
                }
                else
                {
                    // Redireciona para a página de menu principal sem necessidade de 
                    // adicionar o valor padrão na URL
                    // (the Web.config's defaultUrl: Mono's RedirectFromLoginPage ignores it and
                    // looks for an index.aspx instead)
                    FormsAuthentication.SetAuthCookie(login, false);
                    // The cookie is non-persistent (false), so the sign-in lasts only for the
                    // browser session.
                    Response.Redirect(FormsAuthentication.DefaultUrl);
                }
            }
        }

        private void Redirecionar(object sender, MessageEventArgs e)
        {
            Response.Redirect("~/Shared/Identity/wfNewPassword.aspx");
        }

        private void Limpar()
        {
            txtLogin.Text = string.Empty;
            txtSenha.Text = string.Empty;

            // The custom control is cancelled even when configuration selects the standard facade.
            var loginControl = loginCustom.CastAs<ICustomLoginControl>();
            loginControl.Cancelar();
        }
        #endregion

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Checked only on the first request; postbacks skip this check and the page setup
                // below.
                if (!WebDomainHelper.IsParametroValido())
                {
                    Response.Redirect("~/Shared/Error/wfErrorUnavailable.aspx");
                    return;
                }

                // Recovery and self-registration links follow configuration flags; registration is
                // hidden when only admins may create users.
                lnkRecover.Visible = UsuarioConfig.Instance.IsPermiteRecuperarSenha;
                lnkRegister.Visible = !UsuarioConfig.Instance.IsSomenteCadastroPorAdmin;

                ConfigurarTitulo();
                ConfigurarRodape();
                ConfigurarImagem();

                txtLogin.Focus();
            }
        }

        protected void btnLimpar_Click(object sender, EventArgs e)
        {
            Limpar();
        }

        protected void btnEntrar_Click(object sender, EventArgs e)
        {
            Autenticar();
        }

        #endregion
    }
}
