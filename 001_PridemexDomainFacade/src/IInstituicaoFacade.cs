using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Facade para a entidade <see cref="Instituicao" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface IInstituicaoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        /// <summary>
        /// Takes no key, so there is a single institution record.
        /// </summary>
        Instituicao Obter();
        void Salvar(Instituicao e);
        /// <summary>
        /// The overload with a byte array saves the logo together with the institution data.
        /// </summary>
        void Salvar(Instituicao e, byte[] logo);

    }
}
