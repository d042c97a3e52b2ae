/*
 * Searches contracts within a date range, filtered by contract type and supplier code. It passes
 * all four arguments in order to the injected business object and returns its list unchanged.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Facade
{
    public class ContratoFacade : BaseFacade, IContratoFacade
    {
        private readonly IContratoBusiness _busContrato;

        public ContratoFacade(IContratoBusiness busContrato)
        {
            _busContrato = busContrato;
        }

        [AutoResult]
        public IList<Contrato> Pesquisar(DateTime inicial, DateTime final, int tipoContrato, int codigoFornecedor)
        {
            return _busContrato.Pesquisar(inicial, final, tipoContrato, codigoFornecedor);
        }
    }
}
