/*
 * User storage contract that adds lookup by login or by email and a paged listing on top of the
 * generic repository.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Foundation.Identity
{
    public interface IUserRepository<TUser> : IRepository<TUser>
        where TUser : IUser
    {
        TUser ObterPorLogin(string login);
        TUser ObterPorEmail(string email);
        IObjectDataList ListarPaginadoContract(IObjectDataList obj);
    }
}
