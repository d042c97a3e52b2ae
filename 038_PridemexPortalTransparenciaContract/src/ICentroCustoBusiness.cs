/*
 * Read-only contract for CentroCusto: fetch by Id, list all, or find the one tied to an empenho.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="CentroCusto" />.
    /// </summary>
    public interface ICentroCustoBusiness : IBusiness, IResultBag<Result>
    {
        CentroCusto Obter(int id);
        IList<CentroCusto> Listar();
        /// <summary>
        /// The lookup needs both the exercicio and the empenho code.
        /// </summary>
        CentroCusto ObterPorEmpenho(int exercicio, int codigoEmpenho);
    }
}
