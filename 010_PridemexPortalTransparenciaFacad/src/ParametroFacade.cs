/*
 * Forwards reads, saves and deletes of Parametro records to one injected business object, one call
 * per method with arguments unchanged. Each public method carries [AutoResult], and since no state
 * beyond the dependency is kept, calls can come in any order.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Facade
{
    public class ParametroFacade : BaseFacade, IParametroFacade
    {
        private readonly IParametroBusiness _bus;

        public ParametroFacade(IParametroBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public Parametro Obter(int id)
        {
            return _bus.Obter(id);
        }

        /// <summary>
        /// Looks up by type rather than id; what comes back for a type with no record is up to the
        /// business layer.
        /// </summary>
        [AutoResult]
        public Parametro ObterPorTipo(EnumTipoParametro tipo)
        {
            return _bus.ObterPorTipo(tipo);
        }

        [AutoResult]
        public void Excluir(int id)
        {
            _bus.Excluir(id);
        }

        /// <summary>
        /// This overload saves a whole list in one business call, the next a single record; C#
        /// picks by the argument's static type.
        /// </summary>
        [AutoResult]
        public void Salvar(IList<Parametro> e)
        {
            _bus.Salvar(e);
        }

        [AutoResult]
        public void Salvar(Parametro e)
        {
            _bus.Salvar(e);
        }

        [AutoResult]
        public IList<Parametro> Listar()
        {
            return _bus.Listar();
        }
    }
}
