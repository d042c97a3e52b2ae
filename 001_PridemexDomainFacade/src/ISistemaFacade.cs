using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Facade para a entidade <see cref="Sistema" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface ISistemaFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        /// <summary>
        /// Looks up a system by its code string.
        /// </summary>
        Sistema Obter(string cod);
    }
}
