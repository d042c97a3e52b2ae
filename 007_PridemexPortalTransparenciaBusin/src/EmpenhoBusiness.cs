/*
 * Serves Empenho records by forwarding each call to the injected repository, with no filtering,
 * formatting or checks of its own.
 */
using System.Collections;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    /// <summary>
    /// Negócio de conta de empenho contabilidade
    /// </summary>
    public class EmpenhoBusiness : BaseBusiness, IEmpenhoBusiness
    {
        /// <summary>
        /// Set once in the constructor and used by every method; the class keeps no other state.
        /// </summary>
        private readonly IEmpenhoRepository _repEmpenho;

        /// <summary>
        /// Instancia o objeto.
        /// </summary>
        public EmpenhoBusiness(IEmpenhoRepository repEmpenho)
        {
            _repEmpenho = repEmpenho;
        }
        /// <inheritdoc/>
        public Empenho Obter(int id)
        {
            return _repEmpenho.Obter(id);
        }

        /// <inheritdoc/>
        public IList<Empenho> Listar()
        {
            return _repEmpenho.Listar();
        }

        /// <inheritdoc/>
        public IList<EmpenhoItem> ListarEmpenhoItem(int exercicio, int codigoEmpenho)
        {
            // The repository's third argument is always null here, so callers can narrow items
            // only by exercise and Empenho code.
            return _repEmpenho.ListarEmpenhoItem(exercicio, codigoEmpenho, null);
        }
    }
}
