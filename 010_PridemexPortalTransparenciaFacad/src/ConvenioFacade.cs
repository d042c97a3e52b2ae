/*
 * Exposes the Convenio search of IConvenioFacade by passing exer, tipoConvenio and
 * codigoFornecedor unchanged to the injected IConvenioBusiness and returning its list as is.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    public class ConvenioFacade : BaseFacade, IConvenioFacade
    {
        private readonly IConvenioBusiness _busConvenio;

        public ConvenioFacade(IConvenioBusiness busConvenio)
        {
            _busConvenio = busConvenio;
        }

        /// <summary>
        /// No checks happen here, so zero or out-of-range codes reach the business layer exactly as
        /// given.
        /// </summary>
        [AutoResult]
        public IList<Convenio> Pesquisar(int exer, int tipoConvenio, int codigoFornecedor)
        {
            return _busConvenio.Pesquisar(exer, tipoConvenio, codigoFornecedor);
        }
    }
}
