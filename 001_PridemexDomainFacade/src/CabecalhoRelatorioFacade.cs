/*
 * Saves and reads report header (CabecalhoRelatorio) data by delegating directly to the injected
 * ICabecalhoRelatorioBusiness.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;


namespace Pridemex.Domain.Facade
{
    public class CabecalhoRelatorioFacade : BaseFacade, ICabecalhoRelatorioFacade
    {
        private readonly ICabecalhoRelatorioBusiness _bus;

        public CabecalhoRelatorioFacade(ICabecalhoRelatorioBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public void Salvar(CabecalhoRelatorio e)
        {
            _bus.Salvar(e);
        }

        /// <summary>
        /// A header is looked up by an EnumSistema value rather than a numeric id; the business
        /// layer decides what comes back.
        /// </summary>
        [AutoResult]
        public CabecalhoRelatorio Obter(EnumSistema sistema)
        {
            return _bus.Obter(sistema);
        }
    }
}
