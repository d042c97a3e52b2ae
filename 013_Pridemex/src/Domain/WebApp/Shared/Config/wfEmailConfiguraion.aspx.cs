/*
 * Admin-only page that edits the SMTP email settings. Carregar loads the stored EmailConfig
 * through the config facade and copies it into the four text fields, and Salvar copies the fields
 * back onto that same object and saves it. After a cancel or a successful save the form is
 * reloaded, so it then shows what the store holds.
 */
using System;

using Pridemex.NewFramework;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Web;

namespace Pridemex.Domain.WebApp.Shared.Config
{
    [Permit(EnumPermitType.Admin)]
    public partial class wfEmailConfiguraion
        : MainPage
    {
        [Persist]
        protected EmailConfig Config { get; set; } 
				
        private void Salvar()
        {            
			//Valores Campos->Entidade                  
            this.Config.ServidorSmtp = ConvertHelper.ToString(txtServidor.Value);
            // The port text goes through ToInt, while the other three fields pass through
            // ToString.
            this.Config.PortaSmtp = ConvertHelper.ToInt(txtPorta.Value);
            this.Config.Usuario = ConvertHelper.ToString(txtUsuario.Value);
            this.Config.Senha = ConvertHelper.ToString(txtSenha.Value);
            IConfigFacade facade = DomainFactory.Current.GetConfig();
            // Salvar fills in the Config object loaded earlier rather than a new one, so it relies
            // on Config being set on this postback.
            facade.SalvarEmail(this.Config);			

            ExibeMensagem(facade.Resultado, true);

            //se não foi salvo com sucesso, não limpar formulário
			if (facade.Resultado.IsSucesso)
                Limpar();
        }

        private void Limpar()
        {
            // Reloading from the store is what discards any unsaved edits.
            Carregar();
        }

        private void Carregar()
        {
            IConfigFacade facade = DomainFactory.Current.GetConfig();
            this.Config = facade.ObterEmail();
            ExibeMensagem(facade.Resultado);

			//Entidade->Valores nos Campos  
            txtServidor.Value = this.Config.ServidorSmtp;
            txtPorta.Value = this.Config.PortaSmtp;
            txtUsuario.Value = this.Config.Usuario;
            txtSenha.Value = this.Config.Senha;
        }

        #region [ Events ]

        protected void Page_Load(object sender, EventArgs e)
        {			
          
            // Loading happens only on the first request. On postbacks the fields keep what the
            // user typed, which Salvar then reads.
            if (!IsPostBack)
                Carregar();
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Limpar();
        }

        #endregion [ Events ]
    }
}
