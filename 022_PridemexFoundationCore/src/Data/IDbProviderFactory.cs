namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de serviço de fábrica de provedor de banco de dados.
    /// </summary>
    public interface IDbProviderFactory
    {
        /// <summary>
        /// Database type this factory serves; GetBuilder returns the matching builder.
        /// </summary>
        EnumDbProviderType ProviderType { get; }

        /// <summary>
        /// Retorna o builder correto de acordo com o tipo de banco de dados.
        /// </summary>
        /// <returns></returns>
        IDbProviderBuilder GetBuilder();
    }
}
