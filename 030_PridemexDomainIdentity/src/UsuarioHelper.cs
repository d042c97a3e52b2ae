/*
 * Extension checks and a lookup for Usuario, each resolving an IUsuarioManager from IoC on every
 * call. IsAdmin and IsMaster pass the user's login to the manager and give false when no manager
 * resolves. GetUsuario finds the current user in one of two ways, chosen by the dontUseSession app
 * setting: from the auth token's user name, or from the value stored under the User key.
 */
namespace Pridemex.Domain.Identity
{
    using System.Configuration;

    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.NewFramework;


    public static class UsuarioHelper
    {
        public static bool IsAdmin(this Usuario e)
        {
            bool retorno = false;

            var rep = IoC.TryResolve<IUsuarioManager>();
            if (rep.IsNotNull())
            {
                retorno = rep.IsAdminLogin(e.Login);
            }

            return retorno;
        }

        public static bool IsMaster(this Usuario e)
        {
            bool retorno = false;

            var rep = IoC.TryResolve<IUsuarioManager>();
            if (rep.IsNotNull())
            {
                // The manager decides master status from the login alone, so two Usuario objects
                // with the same login get the same answer.
                retorno = rep.IsMasterLogin(e.Login);
            }

            return retorno;
        }

        public static Usuario GetUsuario()
        {
            Usuario usuario = null;
            
            if (ConfigurationManager.AppSettings["dontUseSession"].AsBoolean())
            {
                var authToken = AuthenticationHelper.GetAuthToken();
                var manager = IoC.TryResolve<IUsuarioManager>();

                // A manager, a token and a non-empty user name are all needed; if any is missing,
                // the result stays null.
                if (manager.IsNotNull() && authToken.IsNotNull() && authToken.UserName.IsNotEmpty())
                {
                    usuario = manager.Obter(authToken.UserName);
                }
            }
            else
            {
                usuario = GlobalHelper.GetOrDefault<Usuario>("User");
            }

            return usuario;
        }
    }
}
