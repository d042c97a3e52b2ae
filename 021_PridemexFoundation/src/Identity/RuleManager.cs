/*
 * Wraps a rule repository to create rules, link them to users by name and list them, writing
 * repository-generated ids back onto the rule objects. Vincular reuses a stored rule with the same
 * name or creates it first, so the rule passed in carries a stored id before the link is written.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Identity
{
    public class RuleManager<TUser, TRule> : IRuleManager<TUser, TRule>
        where TUser : IUser<TRule>
        where TRule : IRule
    {
        private readonly IUserConfig _config;
        private readonly IRuleRepository<TRule> _rep;

        public RuleManager(IRuleRepository<TRule> rep, IUserConfig config)
        {
            _rep = rep;
            _config = config;
        }

        public void Criar(TRule regra)
        {
            var id = _rep.Salvar(regra);
            regra.Id = id;
        }

        public void Vincular(int idUsuario, TRule regra)
        {
            // A rule with an empty name is skipped: nothing is created or linked.
            if (regra.Nome.IsNotEmpty())
            {
                var regraExistente = _rep.Obter(regra.Nome);
                if (regraExistente.IsNull())
                {
                    Criar(regra);
                }
                else
                {
                    regra.Id = regraExistente.Id;
                }

                _rep.Vincular(idUsuario, regra);
            }
        }

        public IList<TRule> Listar()
        {
            // Listar is reached through a cast to IRepository<TRule>, so a repository that does
            // not also implement that interface makes this throw InvalidCastException.
            return ((IRepository<TRule>)_rep).Listar();
        }

        public IList<TRule> ListarPorUsuario(int idUsuario)
        {
            return _rep.ListarPorUsuario(idUsuario);
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }
    }
}
