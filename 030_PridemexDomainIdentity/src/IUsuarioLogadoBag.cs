/*
 * Exposes the UsuarioLogado held by any implementing type.
 */
namespace Pridemex.Domain.Identity
{
    public interface IUsuarioLogadoBag
    {
        UsuarioLogado UsuarioLogado { get; }
    }
}
