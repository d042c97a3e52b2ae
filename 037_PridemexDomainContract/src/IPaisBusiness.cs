/*
 * Read-only contract for Pais: list all or by page, fetch by Id, or fetch by code.
 */
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Consulta de <see cref="Pais"/>.
    /// </summary>
    public interface IPaisBusiness : IBusiness, IResultBag<Result>
    {
        IList<Pais> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        Pais Obter(int id);

        /// <summary>
        /// The Pais code is a string, while Etnia and Municipio use int codes.
        /// </summary>
        Pais ObterPorCodigo(string codigo);
    }
}
