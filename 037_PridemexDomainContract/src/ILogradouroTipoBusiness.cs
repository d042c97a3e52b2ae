/*
 * Read-only contract for LogradouroTipo: list all or by page, fetch by Id, or fetch by DNE code.
 */
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Consulta de <see cref="LogradouroTipo"/>.
    /// </summary>
    public interface ILogradouroTipoBusiness : IBusiness, IResultBag<Result>
    {
        IList<LogradouroTipo> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        LogradouroTipo Obter(int id);

        /// <summary>
        /// The DNE code is passed as a string, unlike the int Id of Obter, and matches the
        /// repository method of the same name.
        /// </summary>
        LogradouroTipo ObterTipoLogradouroPorCodDNE(string codigo);
    }
}
