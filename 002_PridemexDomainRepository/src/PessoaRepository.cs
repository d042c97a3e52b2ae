/*
 * Changes how Pessoa queries become lists: only Id, Identificador, Nome, DataNascimento and
 * IsExcluido are read. Pessoa objects are built in memory from those fields, and their other
 * properties stay at default values.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using System.Collections.Generic;
using System.Linq;
namespace Pridemex.Domain.Repository
{
    public class PessoaRepository : EntityRepository<Pessoa>, IPessoaRepository
    {
        /// <summary>
        /// Projecting to an anonymous type first narrows the select. The object construction after
        /// ToList runs on the loaded rows.
        /// </summary>
        public override IList<Pessoa> QueryToList(IQueryable<Pessoa> query)
        {
            return query.Select(x => new 
            { 
                x.Id, 
                x.Identificador,
                x.Nome,
                x.DataNascimento,
                x.IsExcluido

            }).ToList().Select(x => new Pessoa()
            {
                Id = x.Id,
                Identificador = x.Identificador,
                Nome = x.Nome,
                DataNascimento = x.DataNascimento,
                IsExcluido = x.IsExcluido
            }).ToList();
        }
    }
}
