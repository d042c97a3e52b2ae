using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Web;
using Pridemex.Domain.Web.Controls;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Domain.WebApp.Master
{
    /// <summary>
    /// Página de Master do framework
    /// </summary>
    public partial class PridemexMaster : System.Web.UI.MasterPage
    {
        #region Propriedades

        /// <summary>
        /// Versão da solução
        /// </summary>
        public String Versao
        {
            get
            {
                ///Captura a versão da solução
                Assembly assembly = Assembly.GetExecutingAssembly();
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
                var version = fileVersionInfo.ProductVersion == null
                                  ? "9.9.9.9"
                                  : fileVersionInfo.ProductVersion.ToString();
                return version;
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Configura o título da página
        /// </summary>
        private void ConfigurarTitulo()
        {
            this.Page.Title = String.Format("Portal da Transparência - {0} v{1}", 
                DomainHelper.Instituicao.NomeFantasia, Versao);
        }

        /// <summary>
        /// Configura o rodapé da página inicial
        /// </summary>
        private void ConfigurarRodape()
        {
            versao.InnerText = NewFramework.StringHelper.Format("Versão: {0}", Versao);
        }

        /// <summary>
        /// Configura o cabeçalho da página inicial
        /// </summary>
        private void ConfigurarCabecalho()
        {
            sistema.InnerText = GlobalHelper.GetOrDefault<string>("ProductName");
            cliente.InnerText = DomainHelper.Instituicao.NomeFantasia;
            loginData.InnerText = NewFramework.DateHelper.Now.ToShortDateString();
            var parametro = ParametroHelper.Obter(EnumTipoParametro.MensagemPadrao);
            var mensagem = parametro.Valor;
            msgCliente.InnerText = mensagem;
        }

        /// <summary>
        /// Configura o logotipo da página inicial
        /// </summary>
        private void ConfigurarLogo()
        {
            var logoPath = GlobalHelper.GetOrDefault<string>("CustomerLogo");

            // Recupera o logo customizado
            if (logoPath.Contains("~"))
            {
                imgLogo.ImageMode = EnumImageMode.File;
                imgLogo.ImageUrl = logoPath;
            }
            else
            {
                imgLogo.ImageMode = EnumImageMode.Binary;
                imgLogo.ImageBytes = File.ReadAllBytes(logoPath);
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Header, title, footer and menu are filled only on the first request; postbacks
            // depend on the controls keeping their state.
            if (!IsPostBack)
            {
                ConfigurarLogo();
                ConfigurarTitulo();
                ConfigurarRodape();
                ConfigurarCabecalho();

                // Valida os parâmetros do sistema
                if (!WebDomainHelper.IsParametroValido())
                    Response.Redirect("~/Shared/Error/wfErrorUnavailable.aspx");
                else
                    menu.DataBind();
            }
        }

        /// <summary>
        /// Ocorre antes que o usuário sofra logoff
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void loginStatus_LoggingOut(object sender, LoginCancelEventArgs e)
        {
            // Called before logoff finishes so the values held by GlobalHelper are released
            // together with the user's session.
            GlobalHelper.Dispose();
        }

        /// <summary>
        /// Ocorre depois que o usuário sofre logoff
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void loginStatus_LoggedOut(object sender, EventArgs e)
        {
            Response.Redirect("~/Shared/wfDashBoard.aspx");
        }
        #endregion
    }
}
