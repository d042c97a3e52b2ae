/*
 * Passes cost-centre queries straight through to an injected business object. It supports lookup
 * by id, a full listing, and lookup by commitment year and code, and returns each result without
 * filtering or conversion.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Facade
{
    public class CentroCustoFacade : BaseFacade, ICentroCustoFacade
    {
        private readonly ICentroCustoBusiness _busCentroCusto;

        public CentroCustoFacade(ICentroCustoBusiness busCentroCusto)
        {
            _busCentroCusto = busCentroCusto;
        }

        [AutoResult]
        public CentroCusto Obter(int id)
        {
            return _busCentroCusto.Obter(id);
        }

        [AutoResult]
        public IList<CentroCusto> Listar()
        {
            return _busCentroCusto.Listar();
        }

        [AutoResult]
        public CentroCusto ObterPorEmpenho(int exercicio, int codigoEmpenho)
        {
            // Both values are forwarded in the same order they arrive, year first and then the
            // commitment code.
            return _busCentroCusto.ObterPorEmpenho(exercicio, codigoEmpenho);
        }
    }
}
