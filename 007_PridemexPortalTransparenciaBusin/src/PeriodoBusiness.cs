/*
 * Reads accounting period records by forwarding to the injected repository; no method adds checks
 * or transformation.
 */
using System.Collections;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    /// <summary>
    /// Negócio de conta de periodo contabilidade
    /// </summary>
    public class PeriodoBusiness : BaseBusiness, IPeriodoBusiness
    {
        private readonly IPeriodoRepository _repPeriodo;

        /// <summary>
        /// Instancia o objeto.
        /// </summary>
        /// <param name="repPeriodo"></param>
        public PeriodoBusiness(IPeriodoRepository repPeriodo)
        {
            _repPeriodo = repPeriodo;
        }
        /// <inheritdoc/>
        public Periodo Obter()
        {
            // The parameterless overload leaves the choice of which period to return entirely to
            // the repository's own Obter().
            return _repPeriodo.Obter();
        }
        /// <inheritdoc/>
        public Periodo Obter(int id)
        {
            // Id lookup, separate from the parameterless overload above.
            return _repPeriodo.Obter(id);
        }

        /// <inheritdoc/>
        public IList<Periodo> Listar()
        {
            return _repPeriodo.Listar();
        }
    }
}
