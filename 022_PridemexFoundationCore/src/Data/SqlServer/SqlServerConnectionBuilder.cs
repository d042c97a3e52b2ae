using System.Data.Common;
using System.Data.SqlClient;

namespace Pridemex.Foundation.Core.Data.SqlServer
{
    /// <summary>
    /// Interface para criar a string de conexão do SqlServer.
    /// </summary>
    public class SqlServerConnectionBuilder : IDbProviderBuilder
    {
        /// <summary>
        /// Cria a conexão de dados do SqlServer.
        /// </summary>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a conexão de dados.</returns>
        public DbConnection GetConnection(string serverName, string databaseName,
                                          string userName, string password)
        {
            // Cria a string de conexão padronizada do SQL Express.
            string connectionString = GetConnectionString(serverName, databaseName, userName, password);

            // Cria a conexão.
            var conn = new SqlConnection(connectionString);

            // Retorna a conexão.
            return conn;
        }

        /// <summary>
        /// Cria a string de conexão do SqlServer.
        /// </summary>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a string de conexão.</returns>
        public string GetConnectionString(string serverName, string databaseName,
                                          string userName, string password)
        {
            // Cria a string de conexão padronizada do SQL Express.
            var connectionString = new SqlConnectionStringBuilder();
            connectionString.DataSource = serverName;
            connectionString.InitialCatalog = databaseName;
            connectionString.IntegratedSecurity = false;
            connectionString.MultipleActiveResultSets = true;

            connectionString.UserID = userName;
            connectionString.Password = password;
            connectionString.MultipleActiveResultSets = true;

            return connectionString.ToString();
        }

        /// <summary>
        /// Cria um parametro do SqlServer.
        /// </summary>
        /// <param name="name">Nome do parametro.</param>
        /// <param name="value">Valor do parametro.</param>
        public DbParameter GetParameter(string name, object value)
        {
            return new SqlParameter(name, value);
        }
    }
}
