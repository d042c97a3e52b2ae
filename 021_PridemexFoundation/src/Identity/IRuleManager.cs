/*
 * Manager contract for rules tied to a user type: it creates a rule, links one to a user id, and
 * lists rules in full, per user or by page.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.Foundation.Identity
{
    public interface IRuleManager<TUser, TRule>
        where TUser : IUser<TRule>
        where TRule : IRule
    {
        void Criar(TRule regra);
        void Vincular(int idUsuario, TRule regra);
        IList<TRule> Listar();
        IList<TRule> ListarPorUsuario(int idUsuario);
        IObjectDataList ListarPaginado(IObjectDataList obj);
    }
}
