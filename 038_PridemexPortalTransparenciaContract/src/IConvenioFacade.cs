/*
 * Facade contract for agreements that exposes only the three-filter search.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Convenio" />.
    /// </summary>
    public interface IConvenioFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// Takes exer, agreement type and supplier code in the same order as
        /// IConvenioBusiness.Pesquisar.
        /// </summary>
        IList<Convenio> Pesquisar(int exer, int tipoConvenio, int codigoFornecedor);
    }
}
