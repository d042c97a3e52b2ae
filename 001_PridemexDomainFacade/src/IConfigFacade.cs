using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;

namespace Pridemex.Domain.Facade {

    /// <summary>
    /// Facade para a entidade <see cref="Configuration" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface IConfigFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        /// <summary>
        /// Email, user and general settings are separate objects, each with its own save and get
        /// pair.
        /// </summary>
        void SalvarEmail(EmailConfig Config);
        EmailConfig ObterEmail();
        void SalvarUsuario(UsuarioConfig e);
        UsuarioConfig ObterUsuario();
        void SalvarConfiguration(Configuration e);
        /// <summary>
        /// Takes no key, so there is a single general configuration.
        /// </summary>
        Configuration ObterConfiguration();
    }
}
