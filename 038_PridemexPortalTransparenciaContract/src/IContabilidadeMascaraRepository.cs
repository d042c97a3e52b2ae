/*
 * Extends the generic repository for accounting masks with a query filtered by mask type and
 * fiscal year.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="ContabilidadeMascara" />.
    /// </summary>
    public interface IContabilidadeMascaraRepository : IRepository<ContabilidadeMascara>
    {
        /// <summary>
        /// Both filters are required, and the result is a list, so it can hold several masks.
        /// </summary>
        IList<ContabilidadeMascara> ObterPorTipo(EnumTipoMascara tipo, int exercicio);
    }
}
