/*
 * Searches contract amendments by contract number and year. It forwards both values unchanged to
 * the injected business object and returns its list as is.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;

namespace Pridemex.PortalTransparencia.Facade
{
    public class ContratoAditamentoFacade : BaseFacade, IContratoAditamentoFacade
    {
        private readonly IContratoAditamentoBusiness _busContratoAditamento;

        public ContratoAditamentoFacade(IContratoAditamentoBusiness busContratoAditamento)
        {
            _busContratoAditamento = busContratoAditamento;
        }

        [AutoResult]
        public IList<ContratoAditamento> Pesquisar(int numeroContrato, int anoContrato)
        {
            // The order is number, then year; both are int, so a call that swaps them still
            // compiles.
            return _busContratoAditamento.Pesquisar(numeroContrato, anoContrato);
        }
    }
}
