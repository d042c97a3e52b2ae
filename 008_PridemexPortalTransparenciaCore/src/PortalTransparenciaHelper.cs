/*
 * GetUsuarioLogado returns a new default-constructed Usuario on each call.
 */
using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;

namespace Pridemex.PortalTransparencia.Core
{
    public static class PortalTransparenciaHelper
    {    
        public static Usuario GetUsuarioLogado()
        {
            return new Usuario();
        }
    }
}
