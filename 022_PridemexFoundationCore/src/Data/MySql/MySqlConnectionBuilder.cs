using System.Data.Common;
using MySql.Data.MySqlClient;

namespace Pridemex.Foundation.Core.Data.MySql
{
    /// <summary>
    /// Interface para criar a string de conexão do MySql.
    /// </summary> 
    public class MySqlConnectionBuilder : IDbProviderBuilder
    {
        /// <summary>
        /// Cria a conexão de dados do MySql.
        /// </summary>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a conexão de dados.</returns>
        public DbConnection GetConnection(string serverName, string databaseName,
                                          string userName, string password)
        {
            // Cria a string de conexão padronizada do MySql.
            string connectionString = GetConnectionString(serverName, databaseName, userName, password);

            // Cria a conexão.
            var conn = new MySqlConnection(connectionString);

            // Retorna a conexão.
            return conn;
        }

        /// <summary>
        /// Cria a string de conexão do MySql.
        /// </summary>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a string de conexão.</returns>
        public string GetConnectionString(string serverName, string databaseName,
                                          string userName, string password)
        {
            // Cria a string de conexão padronizada do MySql.
            var connectionString = new MySqlConnectionStringBuilder();
            connectionString.Server = serverName;
            connectionString.Database = databaseName;

            connectionString.UserID = userName;
            connectionString.Password = password;
            connectionString.Port = 3306;
            connectionString.AllowUserVariables = true;

            return connectionString.ConnectionString;
        }

        /// <summary>
        /// Cria um parametro do Mysql.
        /// </summary>
        /// <param name="name">Nome do parametro.</param>
        /// <param name="value">Valor do parametro.</param>
        public DbParameter GetParameter(string name, object value)
        {
            return new MySqlParameter(name, value);
        }
    }
}
