using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
    /// <summary>
    /// Repository for Agencia records. The list queries here return entities built from a fixed set
    /// of columns.
    /// </summary>
    public class AgenciaRepository : EntityRepository<Agencia>, IAgenciaRepository
    {
        #region Implementation of IAgenciaRepository

        /// <summary>
        /// Obtém uma agência a partir do código único.
        /// </summary>
        /// <param name="codigo">Código único a ser buscado.</param>
        /// <returns>Instância correspondente da agência.</returns>
        public Agencia ObterPorNumero(string codigo)
        {
            // The lookup is not limited to a bank. If two banks have a branch with the same
            // number, whichever row comes first is returned.
            var query = Query((x) => x.Numero == codigo);
            // Returns null when no branch has this number.
            return query.FirstOrDefault();
        }

        /// <summary>
        /// Lista uma coleção de agências a partir do código do banco.
        /// </summary>
        /// <param name="idBanco">Identificador único do banco a ser buscado.</param>
        /// <returns>Listagem de registros encontrados pesquisa.</returns>
        public IList<Agencia> ListarPorBanco(int idBanco)
        {
            return Query((x) => x.IdBanco == idBanco, false).QueryToList();
        }

        /// <summary>
        /// Lista uma coleção de agências a partir do código do banco informando a paginação.
        /// </summary>
        /// <param name="obj">Objeto com os parâmetros de paginação.</param>
        /// <param name="idBanco">Identificador único do banco a ser buscado.</param>
        /// <returns>Listagem de registros encontrados pesquisa com informações de paginação.</returns>
        public IObjectDataList<Agencia> ListarPorBancoPaginado(IObjectDataList obj, int idBanco)
        {
            return Query((x) => x.IdBanco == idBanco, false).ToObjectDataList(obj);
        }

        /// <summary>
        /// Executa uma consulta e efetua tradução para a lista de dados desejada.
        /// </summary>
        /// <param name="query">Consulta a ser executada.</param>
        /// <returns>Listagem de registros encontrados pesquisa.</returns>
        public override IList<Agencia> QueryToList(IQueryable<Agencia> query)
        {
            // Projecting to an anonymous type limits the fetched columns to those listed. Agencia
            // objects are built only after ToList, in memory, so any property not listed here
            // stays at its default value.
            var qry = from x in query
                      select new
                      {
                          x.Id,
                          x.Numero,
                          x.Nome,
                          x.IdBanco,
                          x.IsExcluido,
                      };

            return qry.ToList()
                       .Select(x => new Agencia
                       {
                           Id = x.Id,
                           Numero = x.Numero,
                           Nome = x.Nome,
                           IdBanco = x.IdBanco,
                           IsExcluido = x.IsExcluido,
                       }).ToList();
        }

        /// <summary>
        /// Verifica se existe uma agência com o mesmo número.
        /// </summary>
        /// <param name="numero">Número da agência.</param>
        /// <param name="idBanco">Identificador do banco.</param>
        /// <returns>Valor indicando se encontrou agência com o mesmo número.</returns>
        public bool HasNumero(string numero, int idBanco)
        {
            // Duplicates are checked per bank. The same number under a different bank does not
            // count as a match.
            return Query((x) => x.Numero == numero && x.IdBanco == idBanco).Any();
        }

        #endregion
    }
}
