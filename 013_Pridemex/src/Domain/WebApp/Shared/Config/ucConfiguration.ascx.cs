/*
 * Edits the site's three e-mail addresses (admin, site and support) as a wizard step control. On
 * the first request, Carregar fetches the Configuration through the config facade and fills the
 * text boxes. Salvar copies the boxes back into that same object, saves it through the facade and
 * shows the result. After a successful save, and on cancel, the control reloads from storage so
 * the form shows the stored values.
 */
using System;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.NewFramework;
using Pridemex.Foundation.Web;

namespace Pridemex.Domain.WebApp.Shared.Config
{
    public partial class ucConfiguration : BaseStepControl, IWizardStepControl
    {
        /// <summary>
        /// Only Carregar assigns this. Salvar writes into it on a later postback without fetching
        /// it again, so the loaded instance must still be here between requests.
        /// </summary>
        [Persist]
        protected Configuration Config { get; set; }

        private void Salvar()
        {
            this.Config.EmailAdmin = ConvertHelper.ToString(this.txtEmailAdmin.Value);
            this.Config.EmailSite = ConvertHelper.ToString(this.txtEmailSite.Value);
            this.Config.EmailSuporte = ConvertHelper.ToString(this.txtEmailSuporte.Value);

            Pridemex.Domain.Facade.IConfigFacade facade = Pridemex.Domain.Facade.DomainFactory.Current.GetConfig();
            facade.SalvarConfiguration(this.Config);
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
            this.Config = facade.ObterConfiguration();
            this.ExibeMensagem(facade.Resultado, false);

            this.txtEmailAdmin.Value = this.Config.EmailAdmin;
            this.txtEmailSite.Value = this.Config.EmailSite;
            this.txtEmailSuporte.Value = this.Config.EmailSuporte;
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
