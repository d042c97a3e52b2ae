using System.Collections.Generic;
using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Facade para a entidade <see cref="Tela" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface ITelaFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        /// <summary>
        /// Saves a whole list of screens in one call.
        /// </summary>
        void Salvar(IList<Tela> lista);
        IList<Tela> ListarRoteamento();
        /// <summary>
        /// Takes no system argument.
        /// </summary>
        IList<Tela> ListarPorSistema();
    }
}
