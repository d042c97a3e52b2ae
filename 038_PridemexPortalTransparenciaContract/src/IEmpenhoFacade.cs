/*
 * Facade contract for commitments that matches IEmpenhoBusiness member for member: lookup by id,
 * listing and item listing.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Empenho" />.
    /// </summary>
    public interface IEmpenhoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        Empenho Obter(int id);
        IList<Empenho> Listar();
        /// <summary>
        /// Items are found by fiscal year plus commitment code.
        /// </summary>
        IList<EmpenhoItem> ListarEmpenhoItem(int exercicio, int codigoEmpenho);
    }
}
