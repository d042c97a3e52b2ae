/*
 * Returns the UsuarioLogado for the user that UsuarioHelper.GetUsuario finds. With dontUseSession
 * on, every read builds a new instance through the resolved IUsuarioLogadoMaker. Otherwise the
 * instance stored under the UsuarioLogado key is reused, and it is replaced only when missing or
 * when its login no longer matches the current user's. Without a user or a maker, Empty is used.
 */
namespace Pridemex.Domain.Identity
{
    using System.Configuration;

    using Pridemex.Foundation.Core;
    using Pridemex.NewFramework;

    public static class UsuarioLogadoHelper
    {
        public static UsuarioLogado UsuarioLogado
        {
            get
            {
                UsuarioLogado usuarioLogado = UsuarioLogado.Empty;
                var user = UsuarioHelper.GetUsuario();
                
                if (ConfigurationManager.AppSettings["dontUseSession"].AsBoolean())
                {
                    var maker = IoC.TryResolve<IUsuarioLogadoMaker>();

                    if (user.IsNotNull() && maker.IsNotNull())
                    {
                        usuarioLogado = maker.Criar(user);
                    }
                    else
                    {
                        usuarioLogado = UsuarioLogado.Empty;
                    }
                }
                else
                {
                    usuarioLogado = GlobalHelper.GetOrDefault<UsuarioLogado>("UsuarioLogado");

                    // A null current user keeps any stored instance; a different login forces a
                    // rebuild.
                    if (usuarioLogado.IsNull() || (user.IsNotNull() && !user.Login.EquivalentTo(usuarioLogado.Usuario.Login)))
                    {
                        var maker = IoC.TryResolve<IUsuarioLogadoMaker>();

                        if (user.IsNotNull() && maker.IsNotNull())
                        {
                            usuarioLogado = maker.Criar(user);
                        }
                        else
                        {
                            usuarioLogado = UsuarioLogado.Empty;
                        }

                        // Storing the result back lets later reads reuse it until the login
                        // changes.
                        GlobalHelper.TrySetValue("UsuarioLogado", usuarioLogado);
                    }
                }
                return usuarioLogado;
            }
        }
    }
}
