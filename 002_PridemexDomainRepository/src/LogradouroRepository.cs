/*
 * Queries Logradouro rows by name, IdCep and IdTipo, matching the name case-insensitively. It
 * offers list, paged and existence variants filtered by type.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.Domain.Repository
{
    public class LogradouroRepository : EntityRepository<Logradouro>, ILogradouroRepository
    {
        /// <summary>
        /// Defines the identity of a row as the same name ignoring case, the same IdCep and the
        /// same IdTipo. For example, "Rua A" and "RUA A" under one CEP id and type count as the
        /// same row.
        /// </summary>
        public override IQueryable<Logradouro> WhereByIndex(Logradouro e)
        {
            return Query(x => string.Compare(x.Nome, e.Nome, true) == 0
                && x.IdCep == e.IdCep && x.IdTipo == e.IdTipo);
        }

        public IList<Logradouro> ListarPorTipo(int idTipo)
        {
            return Query(x => x.IdTipo == idTipo).QueryToList();
        }

        public IObjectDataList<Logradouro> ListarPorTipoPaginado(IObjectDataList obj, int idTipo)
        {
            return Query(x => x.IdTipo == idTipo).ToObjectDataList(obj);
        }

        public bool HasLogradouro(string nome, int idCep, int? idTipo)
        {
            return Query(x => string.Compare(x.Nome, nome, true) == 0 
                && x.IdCep == idCep && x.IdTipo == idTipo).Any();
        }

        /// <summary>
        /// Only four columns are fetched, then new Logradouro objects are built from them. Every
        /// other property on the returned items keeps its default value.
        /// </summary>
        public override IList<Logradouro> QueryToList(IQueryable<Logradouro> query)
        {
            return query.Select(x => new { x.Id, x.IdCep, x.IdTipo, x.Nome }).ToList()
                        .Select(x => new Logradouro { Id = x.Id, IdCep = x.IdCep, IdTipo = x.IdTipo, Nome = x.Nome }).ToList();
        }
    }
}
