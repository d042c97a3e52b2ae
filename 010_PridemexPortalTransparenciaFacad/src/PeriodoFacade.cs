/*
 * Exposes período queries at the facade layer, forwarding every call to the injected business
 * object and returning its result as is.
 */
using System.Collections.Generic;
using Pridemex.Foundation;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Facade
{
    public class PeriodoFacade : Pridemex.Foundation.Core.BaseFacade, IPeriodoFacade
    {
        private readonly IPeriodoBusiness _busPeriodo;

        /// <summary>
        /// Stored without a null check; a null dependency surfaces only when a method runs.
        /// </summary>
        public PeriodoFacade(IPeriodoBusiness busPeriodo)
        {
            _busPeriodo = busPeriodo;
        }

        #region Métodos

        [AutoResult]
        public Periodo Obter(int id)
        {
            return _busPeriodo.Obter(id);
        }

        [AutoResult]
        public IList<Periodo> Listar()
        {
            return _busPeriodo.Listar();
        }

        /// <summary>
        /// Parameterless overload beside Obter(int); which período it returns is left to the
        /// business layer's own parameterless Obter.
        /// </summary>
        [AutoResult]
        public Periodo Obter()
        {
            return _busPeriodo.Obter();
        }

        #endregion
    }
}
