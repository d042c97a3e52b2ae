/*
 * Read-only contract for Etnia: fetch by Id or by code, list all, or list a page through
 * IObjectDataList.
 */
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Consulta de <see cref="Etnia"/>.
    /// </summary>
    public interface IEtniaBusiness : IBusiness, IResultBag<Result>
    {
        Etnia Obter(int id);

        /// <summary>
        /// The code is an int, separate from the Id that Obter takes.
        /// </summary>
        Etnia ObterPorCodigo(int codigo);

        IList<Etnia> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);
    }
}
