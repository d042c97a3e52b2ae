/*
 * Reads and saves the configuration entity by handing each call to the injected business object.
 * Obter takes no key and returns one configuration object, so the facade works with whatever
 * single record the business layer provides.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    public class ConfiguracaoFacade : BaseFacade, IConfiguracaoFacade
    {
        private readonly IConfiguracaoBusiness _bus;

        public ConfiguracaoFacade(IConfiguracaoBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public void Salvar(Configuracao e)
        {
            _bus.Salvar(e);
        }

        [AutoResult]
        public Configuracao Obter()
        {
            return _bus.Obter();
        }
    }
}
