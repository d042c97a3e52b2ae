/*
 * Looks up a Sistema by code through the injected business object and returns its result
 * unchanged.
 */
using Pridemex.Foundation.Core;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Contract;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Facade
{
    public class SistemaFacade : BaseFacade, ISistemaFacade
    {
        private readonly ISistemaBusiness _bus;

        public SistemaFacade(ISistemaBusiness bus)
        {
            _bus = bus;
        }

        /// <summary>
        /// This is the only facade method here without an AutoResult attribute.
        /// </summary>
        public Sistema Obter(string cod)
        {
            return _bus.Obter(cod);
        }
    }
}
