/*
 * Shows a wizard for editing a user and saves that user. On the first request, Configurar sets the
 * wizard context to CUSTOM or DEFAULT from the UsuarioConfig flag, and Carregar starts the wizard.
 * Saving unloads the current step, then saves through either the custom step or the user facade,
 * and passes the result to ExibeMensagem. PosSalvar then redirects to the admin page on success,
 * or cancels the wizard otherwise.
 */
using System;
using System.Web.UI;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Identity;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Shared.Web.Identity
{
    [Permit]
    public partial class wfUser : MainPage
    {
        // the same keys as the step's user (004 BaseUsuarioStep): one user passes between them
        [Persist("Usuario")]
        private Usuario _usuario;

        [Persist("UsuarioCustom")]
        private IUsuarioCustom _usuarioCustom;

        protected Usuario Usuario
        {
            get
            {
                // A custom user that holds a saved user (Id above zero) overrides _usuario, so
                // both persisted fields end up with the same user; with Id 0, the stored _usuario
                // is returned unchanged.
                if (_usuarioCustom.IsNotNull() && _usuarioCustom.Usuario.Id > 0)
                {
                    _usuario = _usuarioCustom.Usuario;   
                }
                
                return _usuario;
            }
            set { _usuario = value; }
        }

        #region Métodos Protegidos

        protected override bool IsAuthorizated(UsuarioLogado usuario)
        {
            // Any logged user with a positive Id may open the page; Id 0 is refused.
            return usuario.Usuario.Id > 0;
        }

        #endregion

        #region Métodos Privados

        private void Carregar()
        {
            wzdUser.Start();
        }
        
        private void Limpar()
        {
            wzdUser.Cancel();
        }
        
        private void Salvar()
        {
            // the step copies what was typed into the user before it is saved
            wzdUser.UnloadStep();

            Result resultado;
            
            // The same flag that Configurar used to pick the wizard context chooses the save path
            // here.
            if (UsuarioConfig.Instance.IsUsuarioCustom)
            {
                var step = wzdUser.GetStepControlById("qwsCustom").CastAs<ICustomUserStep>();
                resultado = step.Salvar();
            }
            else
            {
                var facade = DomainFactory.Current.GetUsuario();
                facade.Salvar(Usuario);
                resultado = facade.Resultado;
            }

            // The message callback receives the message type that PosSalvar checks.
            ExibeMensagem(resultado, PosSalvar, true);
        }

        private void PosSalvar(object sender, MessageEventArgs e)
        {
            if (e.MessageType == EnumMessageType.Sucess)
            {
                Response.Redirect("~/Shared/Identity/Admin/wfAdmin.aspx");    
            }
            else
            {
                Limpar();    
            }
        }

        private void Configurar()
        {
            if (UsuarioConfig.Instance.IsUsuarioCustom)
            {
                wzdUser.CurrentContext = "CUSTOM";
            }
            else
            {
                wzdUser.CurrentContext = "DEFAULT";
            }
        }

        #endregion

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request sets up and starts the wizard, so a postback does not restart
            // it.
            if (!IsPostBack)
            {
                Configurar();
                Carregar();
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Limpar();
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        #endregion
    }
}
