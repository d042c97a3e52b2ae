/*
 * Saves and reads Instituicao records by passing each call straight to the injected
 * IInstituicaoBusiness, which is the only state the facade holds.
 */
#region Using

using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

#endregion

namespace Pridemex.Domain.Facade
{
    public class InstituicaoFacade : BaseFacade, IInstituicaoFacade
    {
        private readonly IInstituicaoBusiness _bus;
        public InstituicaoFacade(IInstituicaoBusiness bus)
        {
            this._bus = bus;
        }

        [AutoResult]
        public void Salvar(Instituicao e)
        {
            _bus.Salvar(e);
        }

        #region Implementation of IInstituicaoFacade

        [AutoResult]
        public void Salvar(Instituicao e, byte[] logo) {
            // The logo bytes go to the business layer together with the entity, in one call.
            _bus.Salvar(e, logo);
        }

        [AutoResult]
        public Instituicao Obter()
        {
            // Obter takes no key; it returns whatever ObterUltima yields.
            return _bus.ObterUltima();
        }

        #endregion
    }
}
