/*
 * Reads CentroCusto records through the injected ICentroCustoRepository by id, as a full list, or
 * by an exercicio and codigoEmpenho, without transforming the results.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Business
{
    public class CentroCustoBusiness : BaseBusiness, ICentroCustoBusiness
    {
        private readonly ICentroCustoRepository _repCentroCusto;

        public CentroCustoBusiness(ICentroCustoRepository repCentroCusto)
            : base()
        {
            this._repCentroCusto = repCentroCusto;
        }

        public CentroCusto Obter(int id)
        {
            return this._repCentroCusto.Obter(id);
        }

        public IList<CentroCusto> Listar()
        {
            return this._repCentroCusto.Listar();
        }

        public CentroCusto ObterPorEmpenho(int exercicio, int codigoEmpenho)
        {
            // The repository's third argument is always passed as null here, so callers of this
            // class cannot set it.
            return this._repCentroCusto.ObterPorEmpenho(exercicio, codigoEmpenho, null);
        }
    }
}
