using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Periodo" />.
    /// </summary>
    public interface IPeriodoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        Periodo Obter(int id);
        IList<Periodo> Listar();

        /// <summary>
        /// Sem argumento: o período do portal, escolhido pela camada de negócio.
        /// </summary>
        Periodo Obter();
    }
}
