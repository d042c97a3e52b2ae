/*
 * Exposes lookups as a facade: single-item and list queries are forwarded to the injected business
 * object, and its results are returned as given, with no checks here.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Facade
{
    public class VinculoFacade : BaseFacade, IVinculoFacade
    {
        private readonly IVinculoBusiness _busVinculo;

        public VinculoFacade(IVinculoBusiness busVinculo)
        {
            _busVinculo = busVinculo;
        }


        [AutoResult]
        public Vinculo Obter(int id)
        {
            return _busVinculo.Obter(id);
        }

        [AutoResult]
        public IList<Vinculo> Listar()
        {
            return _busVinculo.Listar();
        }

        /// <summary>
        /// Looks up by the pair of exercicio and codigoEmpenho rather than by id; both are
        /// forwarded in that order.
        /// </summary>
        [AutoResult]
        public Vinculo ObterPorEmpenho(int exercicio, int codigoEmpenho)
        {
            return _busVinculo.ObterPorEmpenho(exercicio, codigoEmpenho);
        }
    }
}
