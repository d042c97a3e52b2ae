namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Builds the connections and parameters of one database provider.
    /// </summary>
    public interface IDbProviderBuilder : IDbConnectionBuilder, IDbParameterBuilder
    {
    }
}
