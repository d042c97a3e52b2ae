using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Facade para a entidade <see cref="Banco" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface IBancoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        /// <summary>
        /// Banks are read-only through this facade: it has no save or delete.
        /// </summary>
        System.Collections.Generic.IList<Banco> Listar();
        /// <summary>
        /// The bank code is passed as a string rather than a number.
        /// </summary>
        Banco ObterPorCodigo(string codigo);
        Banco Obter(Int32 id);
        Foundation.Core.IObjectDataList ListarPaginado(Foundation.Core.IObjectDataList obj);
    }
}
