/*
 * Business contract for commitments: lookup by id, full listing, and the items of one commitment.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Empenho" />.
    /// </summary>
    public interface IEmpenhoBusiness : IBusiness, IResultBag<Result>
    {
        Empenho Obter(int id);
        IList<Empenho> Listar();
        /// <summary>
        /// Takes no codigoEmpenhoB; the matching repository method has it as an optional trailing
        /// parameter.
        /// </summary>
        IList<EmpenhoItem> ListarEmpenhoItem(int exercicio, int codigoEmpenho);
    }
}
