/*
 * Looks up municipalities by numeric code and lists them by state, in full or paginated. Its
 * QueryToList override fetches only Id, Codigo, Estado and Nome. Municipio objects built this way
 * have their other properties left at default values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
    public class MunicipioRepository : EntityRepository<Municipio>, IMunicipioRepository
    {
        public MunicipioRepository(IDbContextFactory dbFactory)
            : base(dbFactory)
        {
        }

        /// <summary>
        /// Returns null when no municipality has this code.
        /// </summary>
        public Municipio ObterPorCodigo(Int32 codigo)
        {
            return this.Query(x => x.Codigo == codigo).FirstOrDefault();
        }

        public IList<Municipio> ListarPorEstado(EnumTipoEstado estado)
        {
            return this.Query(x => x.Estado == estado).QueryToList();
        }

        public IObjectDataList<Municipio> ListarPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado)
        {
            return this.Query(x => x.Estado == estado).ToObjectDataList(obj);
        }

        /// <summary>
        /// The anonymous projection keeps the database select to four columns. The second Select
        /// runs after ToList, on rows already loaded, and builds detached Municipio objects.
        /// </summary>
        public override IList<Municipio> QueryToList(IQueryable<Municipio> query)
        {
            return query.Select(x => new { x.Id, x.Codigo, x.Estado, x.Nome }).ToList().Select(x => new Municipio() 
            { 
                Id = x.Id, 
                Codigo= x.Codigo, 
                Estado = x.Estado, 
                Nome = x.Nome 
            }).ToList();
        }
    }
}
