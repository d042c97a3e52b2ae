using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="FornecedorCompras" />.
    /// </summary>
    public interface IFornecedorComprasFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        IList<FornecedorCompras> Listar();
    }
}
