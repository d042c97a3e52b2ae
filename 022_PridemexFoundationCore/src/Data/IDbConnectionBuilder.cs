using System.Data.Common;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de serviço de construção de conexão.
    /// </summary>
    public interface IDbConnectionBuilder
    {
        /// <summary>
        /// Builds the connection string from these parts; GetConnection returns a connection built
        /// from the same parts.
        /// </summary>
        string GetConnectionString(string serverName, string databaseName, string userName, string password);

        DbConnection GetConnection(string serverName, string databaseName, string userName, string password);
    }
}
