/*
 * Stores and reads neighbourhood records that belong to a municipality. Saving fills a blank name
 * before it hands off to the base repository. Reads build their results through the QueryToList
 * override, which loads only four columns.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Repository
{
    public class BairroRepository : EntityRepository<Bairro>, IBairroRepository
    {
        public BairroRepository() { }

        /// <summary>
        /// Before saving, a blank Nome is replaced with the related Municipio's name, so
        /// e.Municipio must be set whenever Nome is empty.
        /// </summary>
        public override int Salvar(Bairro e)
        {
            if (e.Nome.IsEmpty())
            {
                e.Nome = e.Municipio.Nome;
            }

            return base.Salvar(e);
        }

        public override IQueryable<Bairro> WhereByIndex(Bairro e)
        {
            // Identifies an existing record by municipality plus name, with the name compared
            // case-insensitively; for example, "Centro" matches "CENTRO" in the same municipality.
            return base.Query(x => x.IdMunicipio == e.IdMunicipio && string.Compare(x.Nome, e.Nome, true) == 0);
        }

        public Bairro ObterPorCodigo(int codigo)
        {
            return Query(x => x.Codigo == codigo).FirstOrDefault();
        }

        public bool HasBairro(string nome, int idMunicipio)
        {
            return Query(x => string.Compare(x.Nome, nome, true) == 0 && x.IdMunicipio == idMunicipio).Any();
        }

        public IList<Bairro> ListarPorMunicipio(int idMunicipio)
        {
            return Query(x => x.IdMunicipio == idMunicipio).QueryToList();
        }

        public IObjectDataList<Bairro> ListarPorMunicipioPaginado(IObjectDataList obj, int idMunicipio)
        {
            return Query(x => x.IdMunicipio == idMunicipio).ToObjectDataList(obj);
        }

        /// <summary>
        /// Selects only Id, Codigo, IdMunicipio and Nome in the query, then builds Bairro objects
        /// in memory; other properties such as Municipio are not loaded from the query.
        /// </summary>
        public override IList<Bairro> QueryToList(IQueryable<Bairro> query)
        {
            var by = from x in query
                     select new { x.Id, x.Codigo, x.IdMunicipio, x.Nome };

            var join = by.ToList()
                   .Select(x => new Bairro
                   {
                       Id = x.Id,
                       Codigo = x.Codigo,
                       IdMunicipio = x.IdMunicipio,
                       Nome = x.Nome
                   });

            var list = join.ToList();

            return list;
        }
    }
}
