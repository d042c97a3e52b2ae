using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Data.Entity
{
	/// <summary>
    /// Interface para criar a string de conexão do Entity.
    /// </summary>
    public class EntityProviderBuilder : DbProviderBuilder
    {
        public EntityProviderBuilder(string providerTypeName)
            : base(providerTypeName)
        {

        }

        public EntityProviderBuilder(EnumDbProviderType providerType)
            : base(providerType)
        {
			
        }

        /// <summary>
        /// Cria a conexão de dados do Entity.
        /// </summary>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a conexão de dados.</returns>
        public override DbConnection GetConnection(string serverName, string databaseName,
                                          string userName, string password)
        {
            // Cria a string de conexão padronizada do Entity.
            string connectionString = GetConnectionString(serverName, databaseName, userName, password);

            // Cria a conexão.
            var conn = new EntityConnection(connectionString);

            // Retorna a conexão.
            return conn;
        }

        /// <summary>
        /// Cria a string de conexão do Entity.
        /// </summary>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a string de conexão.</returns>
        public override string GetConnectionString(string serverName, string databaseName, 
                                                   string userName, string password)
        {
            string connectionString = base.GetConnectionString(serverName, databaseName, userName, password);
            
            // Cria a string de conexão padronizada do Entity.
            var connectionStringBuilder = new EntityConnectionStringBuilder();
            connectionStringBuilder.Provider = ProviderType.GetKeyValue<string>("ProviderName");
            connectionStringBuilder.ProviderConnectionString = connectionString;
            connectionStringBuilder.Metadata = "res://*/";

            return connectionStringBuilder.ConnectionString;
        }
    }
}
