/*
 * Edits the SMTP settings (server, port, user and password) as a wizard step control, using the
 * same load, edit and save cycle as the general configuration step. Carregar fetches the
 * EmailConfig through the config facade on the first request and fills the fields. Salvar writes
 * the fields back into that object and saves it through the facade. Cancel and a successful save
 * both reload the stored values, which drops any unsaved edits.
 */
using System;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.NewFramework;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Web;

namespace Pridemex.Domain.WebApp.Shared.Config
{
    public partial class ucEmailConfiguration : BaseStepControl, IWizardStepControl
    {
        /// <summary>
        /// Only Carregar assigns this. Salvar changes it on a postback without fetching it again,
        /// so the loaded object must still be here between requests.
        /// </summary>
        [Persist]
        protected EmailConfig Config { get; set; }

        private void Salvar()
        {
            this.Config.ServidorSmtp = ConvertHelper.ToString(this.txtServidor.Value);
            // The port field is a SpinText, and its value is converted to an int before saving.
            this.Config.PortaSmtp = ConvertHelper.ToInt(this.txtPorta.Value);
            this.Config.Usuario = ConvertHelper.ToString(this.txtUsuario.Value);
            this.Config.Senha = ConvertHelper.ToString(this.txtSenha.Value);

            Pridemex.Domain.Facade.IConfigFacade facade = Pridemex.Domain.Facade.DomainFactory.Current.GetConfig();
            facade.SalvarEmail(this.Config);
            this.ExibeMensagem(facade.Resultado, true);

            if (facade.Resultado.IsSucesso)
            {
                Limpar();
            }
        }

        private void Limpar()
        {
            Carregar();
        }

        private void Carregar()
        {
            IConfigFacade facade = DomainFactory.Current.GetConfig();
            this.Config = facade.ObterEmail();
            this.ExibeMensagem(facade.Resultado, false);

            this.txtServidor.Value = this.Config.ServidorSmtp;
            this.txtPorta.Value = this.Config.PortaSmtp;
            this.txtUsuario.Value = this.Config.Usuario;
            this.txtSenha.Value = this.Config.Senha;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Carregar();
            }
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Limpar();
        }
    }
}
