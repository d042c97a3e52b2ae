using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="CentroCusto" />.
    /// </summary>
    public interface ICentroCustoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        CentroCusto Obter(int id);
        IList<CentroCusto> Listar();

        /// <summary>
        /// O código do empenho vale dentro do exercício informado.
        /// </summary>
        CentroCusto ObterPorEmpenho(int exercicio, int codigoEmpenho);
    }
}
