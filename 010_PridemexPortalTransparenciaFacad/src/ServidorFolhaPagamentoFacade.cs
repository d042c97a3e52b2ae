/*
 * Exposes the parameterless ServidorFolhaPagamento listing of IServidorFolhaPagamentoFacade by
 * delegating to the injected IServidorFolhaPagamentoBusiness and returning its list as is.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    public class ServidorFolhaPagamentoFacade : BaseFacade, IServidorFolhaPagamentoFacade
    {
        private readonly IServidorFolhaPagamentoBusiness _bus;

        public ServidorFolhaPagamentoFacade(IServidorFolhaPagamentoBusiness bus)
        {
            _bus = bus;
        }

        /// <summary>
        /// The facade keeps no cache or filter of its own, so every call reaches the business
        /// layer.
        /// </summary>
        [AutoResult]
        public IList<ServidorFolhaPagamento> Listar()
        {
            return _bus.Listar();
        }
    }
}
