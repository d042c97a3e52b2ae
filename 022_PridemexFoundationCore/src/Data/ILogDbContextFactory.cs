namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Hands out the context of the log database.
    /// </summary>
    public interface ILogDbContextFactory : IDbContextFactory
    {
    }
}
