/*
 * Repository for Contato records whose list translation loads only a fixed set of columns and
 * rebuilds plain Contato objects from them in memory.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
    public class ContatoRepository : EntityRepository<Contato>, IContatoRepository
    {
        #region Implementation of IContatoRepository

        /// <summary>
        /// Executa uma consulta e efetua tradução para a lista de dados desejada.
        /// </summary>
        /// <param name="query">Consulta a ser executada.</param>
        /// <returns>Listagem de registros encontrados pesquisa.</returns>
        public override IList<Contato> QueryToList(IQueryable<Contato> query)
        {
            // Projecting to an anonymous type limits the query to these seven columns; a property
            // added to Contato stays unset in listed results unless it is added both here and
            // below.
            var qry = from x in query
                      select new
                      {
                          x.Id,
                          x.IdPessoa,
                          x.Tipo,
                          x.Categoria,
                          x.Complemento,
                          x.Valor,
                          x.IsExcluido,
                      };

            // ToList runs the query first, so the Contato objects are built in memory from the
            // projected values; no matches give an empty list.
            return qry.ToList()
                       .Select(x => new Contato
                       {
                           Id = x.Id,
                           IdPessoa = x.IdPessoa,
                           Tipo = x.Tipo,
                           Categoria = x.Categoria,
                           Complemento = x.Complemento,
                           Valor = x.Valor,
                           IsExcluido = x.IsExcluido,
                       }).ToList();
        }

        #endregion
    }
}
