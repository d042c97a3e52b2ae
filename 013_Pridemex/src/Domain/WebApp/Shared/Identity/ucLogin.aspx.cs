/*
 * Serves as the custom login control: Autenticar passes the login and password to the user facade
 * and returns its outcome, and Cancelar does nothing.
 */
namespace Pridemex.Domain.WebApp.Shared.Identity
{
    #region Usings

    using Pridemex.Domain.Facade;
    using Pridemex.Domain.Web;
    using Pridemex.Foundation.Web;
    using System;

    #endregion

    public class ucLogin : BaseUserControl, ICustomLoginControl
    {
        #region Events

        protected void Page_Load(Object sender, EventArgs e)
        {
        }

        #endregion

        #region Methods

        #region ICustomLoginControl Members

        public void Cancelar()
        {
        }

        public Boolean Autenticar(String login, String senha)
        {
            var facade = DomainFactory.Current.GetUsuario();
            var usuario = facade.Autenticar(login, senha);

            // The facade's Resultado is shown before returning, so a failed login's message
            // reaches the user.
            base.ExibeMensagem(facade.Resultado, false);

            return usuario;
        }

        #endregion

        #endregion
    }
}
