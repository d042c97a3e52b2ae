/*
 * Exposes empenho queries at the facade layer; each method hands its arguments unchanged to the
 * injected business object and returns whatever it gives back, adding no filtering or caching.
 */
using System.Collections.Generic;
using Pridemex.Foundation;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;


namespace Pridemex.PortalTransparencia.Facade
{
    public class EmpenhoFacade : Pridemex.Foundation.Core.BaseFacade, IEmpenhoFacade
    {
        private readonly IEmpenhoBusiness _busEmpenho;

        /// <summary>
        /// Stored without a null check, so a null dependency only fails once a method is called.
        /// </summary>
        public EmpenhoFacade(IEmpenhoBusiness busEmpenho)
        {
            _busEmpenho = busEmpenho;
        }

        #region Métodos
        [AutoResult]
        public Empenho Obter(int id)
        {
            return _busEmpenho.Obter(id);
        }

        [AutoResult]
        public IList<Empenho> Listar()
        {
            return _busEmpenho.Listar();
        }

        [AutoResult]
        public IList<EmpenhoItem> ListarEmpenhoItem(int exercicio, int codigoEmpenho)
        {
            return _busEmpenho.ListarEmpenhoItem(exercicio, codigoEmpenho);
        }
        #endregion
    }
}
