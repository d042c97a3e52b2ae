using Pridemex.Foundation.Identity;
using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Identity
{
    /// <summary>
    /// Interface para o objeto que sera colocado na autenticacao. 
    /// </summary>
    public interface IUsuario
    {
        /// <summary>
        /// A entidade de Usuario que quem origina esse UserPrincipal.
        /// </summary>
        Usuario Usuario { get; set; }
    }
}
