/*
 * Adds to the generic Municipio repository a lookup by int code and state-filtered listings, in
 * full or paged form.
 */
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Municipio"/>.
    /// </summary>
    public interface IMunicipioRepository : IRepository<Municipio>
    {
        Municipio ObterPorCodigo(int codigo);

        IList<Municipio> ListarPorEstado(EnumTipoEstado estado);

        /// <summary>
        /// Unlike the business counterpart, this returns the typed
        /// IObjectDataList&lt;Municipio&gt;.
        /// </summary>
        IObjectDataList<Municipio> ListarPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado);
    }
}
