/*
 * Loads one user by the "id" query value, lets a wizard edit it and saves it. On the first request
 * the user is fetched through the user facade, and the wizard context is set from the custom-user
 * config flag. Salvar picks the matching save path under the same flag and shows the result.
 * PosSalvar then either returns to the admin list or cancels the wizard.
 */
using System;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Identity;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using DevExpress.Web.ASPxEditors;


namespace Pridemex.Domain.WebApp.Shared.Identity.Admin
{
    [Permit]
    public partial class wfAdminWizard : MainPage
    {
        // the same keys as the step's user (004 BaseUsuarioStep): one user passes between them
        [Persist("Usuario")] private Usuario _usuario;
        [Persist("UsuarioCustom")] private IUsuarioCustom _usuarioCustom;

        [CheckNull]
        protected Usuario Usuario
        {
            get
            {
                // The custom wrapper's user wins once it has an Id above zero. For example, Id 7
                // replaces _usuario, while Id 0 leaves the stored user unchanged.
                if(_usuarioCustom.IsNotNull())
                {
                    if(_usuarioCustom.Usuario.Id > 0)
                        _usuario = _usuarioCustom.Usuario;
                }
                return _usuario;
            }

            set { _usuario = value; }
        }

        private void Salvar()
        {
            // This runs before both save paths, so the current step is unloaded before anything is
            // saved.
            this.wzdAdmin.UnloadStep();

            Result result; 

            if (UsuarioConfig.Instance.IsUsuarioCustom)
            {
                // In custom mode the step with id "qwsCustom" saves on its own and supplies the
                // Result.
                var step = this.wzdAdmin.GetStepControlById("qwsCustom").CastAs<ICustomUserStep>();
                result = step.Salvar();
            }
            else
            {
                IUsuarioFacade facade = DomainFactory.Current.GetUsuario();
                facade.Salvar(this.Usuario);
                result = facade.Resultado;
            }

            // PosSalvar runs as the callback of this message and decides where the page goes next.
            this.ExibeMensagem(result, this.PosSalvar, true);    
        }

        private void PosSalvar(object sender, MessageEventArgs e)
        {
            // Only Sucess redirects to the list. Any other message type cancels the wizard and
            // keeps the page.
            if(e.MessageType == EnumMessageType.Sucess)
            {
                this.Response.Redirect("~/Shared/Identity/Admin/wfAdmin.aspx");
            }
            else
            {
                Cancelar();
            }
        }

        private void Cancelar()
        {
            this.wzdAdmin.Cancel();
        }

        private void Carregar()
        {
            int id = this.Request.QueryString.GetOrDefault<int>("id");
            IUsuarioFacade facade = DomainFactory.Current.GetUsuario();
            this.Usuario = facade.Obter(id);
            // The load result is shown with no callback, so the page stays either way.
            this.ExibeMensagem(facade.Resultado, false);
        }

        private void Configurar()
        {            
            // This uses the same flag as Salvar, so the context set here matches the save path
            // used later.
            if(UsuarioConfig.Instance.IsUsuarioCustom)
            {
                this.wzdAdmin.CurrentContext = "CUSTOM";
            }
            else
            {
                this.wzdAdmin.CurrentContext = "DEFAULT";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading and configuring happen only on the first request. Postbacks keep the user
            // held in the persisted fields.
            if(IsPostBack == false)
            {
                Carregar();
                Configurar();
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        protected void btnVoltar_Click(object sender, EventArgs e)
        {
            // Going back leaves the page without saving.
            this.Response.Redirect("~/Shared/Identity/Admin/wfAdmin.aspx");
        }
    }
}
