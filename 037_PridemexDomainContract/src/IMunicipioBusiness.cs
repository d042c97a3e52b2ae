/*
 * Read-only contract for Municipio: fetch by Id or code, and list either all or one state's
 * municipalities, each in full or paged form.
 */
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Consulta de <see cref="Municipio"/>.
    /// </summary>
    public interface IMunicipioBusiness : IBusiness, IResultBag<Result>
    {
        Municipio Obter(int id);

        Municipio ObterPorCodigo(int codigo);

        IList<Municipio> Listar();

        /// <summary>
        /// The state is given as an EnumTipoEstado value, not as an Id.
        /// </summary>
        IList<Municipio> ListarPorEstado(EnumTipoEstado estado);

        IObjectDataList ListarPaginado(IObjectDataList obj);

        /// <summary>
        /// Takes the paging request plus the state and returns the untyped IObjectDataList.
        /// </summary>
        IObjectDataList ListarPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado);
    }
}
