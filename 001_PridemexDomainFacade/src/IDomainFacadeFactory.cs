using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Classe de trabalho técnico executado pela classe DomainFactory
    /// </summary>
    public interface IDomainFacadeFactory {
        /// <summary>
        /// Retorna uma classe que implemente IAgenciaFacade
        /// </summary>
        /// <returns>A classe.</returns>
        IAgenciaFacade GetAgencia();
        /// <summary>
        /// DomainFactory resolves each of these from the IoC container.
        /// </summary>
        IBancoFacade GetBanco();
        IUsuarioFacade GetUsuario();
        /// <summary>
        /// This getter returns a type from the Identity namespace rather than from this one.
        /// </summary>
        Domain.Identity.IUsuarioCustomFacade GetUsuarioCustom();
        IEnderecoFacade GetEndereco();
        IPessoaFacade GetPessoa();
        IInstituicaoFacade GetInstituicao();
        ICabecalhoRelatorioFacade GetCabecalhoRelatorio();
        IDataEspecialFacade GetDataEspecial();
        /// <summary>
        /// Returns the facade for email, user and general settings.
        /// </summary>
        IConfigFacade GetConfig();
    }
}
