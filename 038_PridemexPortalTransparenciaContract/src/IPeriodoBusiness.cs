using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Periodo" />.
    /// </summary>
    public interface IPeriodoBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Sem argumento: o período do portal.
        /// </summary>
        Periodo Obter();
        Periodo Obter(int id);
        IList<Periodo> Listar();
    }
}
