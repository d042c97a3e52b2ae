/*
 * Rule storage contract that extends the generic repository with lookup by name, linking a rule to
 * a user id, and listing by user.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Foundation.Identity
{
    public interface IRuleRepository<TRule> : IRepository<TRule>
        where TRule : IRule
    {
        TRule Obter(string nome);
        void Vincular(int idUsuario, TRule regra);
        IList<TRule> ListarPorUsuario(int idUsuario);

    }
}
