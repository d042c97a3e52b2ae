/*
 * Exposes the parameterless FornecedorCompras listing of IFornecedorComprasFacade by returning
 * whatever the injected IFornecedorComprasBusiness yields from its own Listar.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    public class FornecedorComprasFacade : BaseFacade, IFornecedorComprasFacade
    {
        /// <summary>
        /// Set only by the constructor and never reassigned; it is the sole state this class holds.
        /// </summary>
        private readonly IFornecedorComprasBusiness _bus;

        public FornecedorComprasFacade(IFornecedorComprasBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public IList<FornecedorCompras> Listar()
        {
            return _bus.Listar();
        }
    }
}
