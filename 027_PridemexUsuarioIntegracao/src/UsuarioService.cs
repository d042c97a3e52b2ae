/*
 * Client for the IFUsuario contract; everything it does comes from ServiceClientBase.
 */
using System;
using Pridemex.Framework.Base.Service;

namespace Pridemex.Usuario.Integracao
{
    [Serializable]
    public class UsuarioService : ServiceClientBase<IFUsuario>
    {
        public UsuarioService()
        {
        }
    }
}
