using System.Data.Common;
using System.Data.SQLite;

namespace Pridemex.Foundation.Core.Data.SQLite
{
    /// <summary>
	/// Interface para criar a string de conexão do SQLite.
	/// </summary>
	public class SQLiteConnectionBuilder : IDbProviderBuilder
    {
        /// <summary>
        /// Cria a conexão de dados do SQLite.
        /// </summary>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a conexão de dados.</returns>
        public DbConnection GetConnection(string serverName, string databaseName,
                                          string userName, string password)
        {
            // Cria a string de conexão padronizada do SQLite.
            string connectionString = GetConnectionString(serverName, databaseName, userName, password);

            // Cria a conexão.
            var conn = new SQLiteConnection(connectionString);

            // Retorna a conexão.
            return conn;
        }

        /// <summary>
        /// Cria a string de conexão do SQLite.
        /// </summary>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a string de conexão.</returns>
        public string GetConnectionString(string serverName, string databaseName,
                                          string userName, string password)
        {
            // Cria a string de conexão padronizada do SQLite.
            var connectionString = new SQLiteConnectionStringBuilder();
            connectionString.DataSource = string.Format(@"{0}\{1}", serverName, databaseName);
            connectionString.Version = 3;

            return connectionString.ConnectionString;
        }

        /// <summary>
        /// Cria um parametro do SQLite.
        /// </summary>
        /// <param name="name">Nome do parametro.</param>
        /// <param name="value">Valor do parametro.</param>
        public DbParameter GetParameter(string name, object value)
        {
            return new SQLiteParameter(name, value);
        }
    }
}
