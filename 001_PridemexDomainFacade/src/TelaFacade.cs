/*
 * Forwards saving a Tela list and two Tela listing queries straight to the injected ITelaBusiness,
 * adding no logic of its own.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Facade
{
    public class TelaFacade : BaseFacade, ITelaFacade
    {
        private readonly ITelaBusiness _bus;

        public TelaFacade(ITelaBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public void Salvar(IList<Tela> lista)
        {
            // The whole list goes to the business layer in one call, with no null or empty check
            // here.
            _bus.Salvar(lista);
        }

        [AutoResult]
        public IList<Tela> ListarRoteamento()
        {
            return _bus.ListarRoteamento();
        }

        [AutoResult]
        public IList<Tela> ListarPorSistema()
        {
            return _bus.ListarPorSistema();
        }
    }
}
