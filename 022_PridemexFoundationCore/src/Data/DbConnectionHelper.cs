using System.Configuration;
using System.Data.Common;
using System.Runtime.InteropServices;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Data
{
	/// <summary>
	/// Contem metodos facilitadores referente a banco de dados.
	/// </summary>
	public static class DbConnectionHelper
    {

        /// <summary>
        /// Retorna o enum correspondente do provedor de dados.
        /// </summary>
        /// <param name="providerTypeName">Nome do provedor que se deseja encontrar. (Suporta Descrição, ProviderType e ProvideName).</param>
        /// <returns>Retorna o enum correspondente ao provedor de dados.</returns>
        public static EnumDbProviderType GetProviderType(string providerTypeName)
        {
            var name = providerTypeName.EnsureNotNull().ToUpper();

            EnumDbProviderType engineType =
                EnumHelper.GetEnumAttempts<EnumDbProviderType>(
                    // Tenta obter pela descrição.
                    x => x.GetDescription().EquivalentTo(name),
                    
                    // Tenta obter por nome completo padrão do sistema.
                    x => x.GetKeyValue("ProviderType", string.Empty).EquivalentTo(name),
                    
                    // Tenta obter por nome completo do library.
                    x => x.GetKeyValue("ProviderName", string.Empty).EquivalentTo(name)
                );

            return engineType;
        }

        /// <summary>
        /// Retorna uma string de conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="name">Nome da chave da conexão onde obter as informações no arquivo de configuração. (NullÉ default).</param>
        /// <returns>Retorna a string de conexão.</returns>
        public static string GetConnectionString([Optional] string name)
        {
            // Obtem as configurações.
            string providerTypeName = GetDbConfig(name, "TypeConn");
            string serverName = GetDbConfig(name, "SrvName");
            string databaseName = GetDbConfig(name, "DBName");
            // Usuario e senha da conexão, ou os padrões, como em GetConnection.
            string userName = GetDbConfig(name, "DBUser").IfEmpty(GetDbConfig(null, "DBUser"));
            string password = GetDbConfig(name, "DBPass").IfEmpty(GetDbConfig(null, "DBPass"));

            // Retorna a string de conexão.
            return GetConnectionString(providerTypeName, serverName, databaseName, userName, password);
        }

        /// <summary>
        /// Retorna uma string de conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="providerTypeName">Nome do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <returns>Retorna a string de conexão.</returns>
        public static string GetConnectionString(string providerTypeName, string serverName, string databaseName)
        {
            // Obtem o tipo do provedor.
            var providerType = GetProviderType(providerTypeName);

            // Retorna a string de conexão.
            return GetConnectionString(providerType, serverName, databaseName);
        }

        /// <summary>
        /// Retorna uma string de conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="providerType">Tipo do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <returns>Retorna a string de conexão.</returns>
        public static string GetConnectionString(EnumDbProviderType providerType, string serverName, string databaseName)
        {
            return GetConnectionString(providerType, serverName, databaseName, GetDbConfig(null, "DBUser"), GetDbConfig(null, "DBPass"));
        }

        /// <summary>
        /// Retorna uma string de conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="providerTypeName">Nome do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a string de conexão.</returns>
        public static string GetConnectionString(string providerTypeName, string serverName, string databaseName, string userName, string password)
        {
            // Obtem o tipo do provedor.
            var providerType = GetProviderType(providerTypeName);

            // Retorna a string de conexão.
            return GetConnectionString(providerType, serverName, databaseName, userName, password);
        }

        /// <summary>
        /// Retorna uma string de conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="providerType">Tipo do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a string de conexão.</returns>
        public static string GetConnectionString(EnumDbProviderType providerType, string serverName, string databaseName, string userName, string password)
        {
            // Cria o builder.
            var builder = new DbProviderBuilder(providerType);

            // Retorna a string de conexão.
            return builder.GetConnectionString(serverName, databaseName, userName, password);
        }

        /// <summary>
        /// Retorna a conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="name">Nome da chave da conexão onde obter as informações no arquivo de configuração. (Null é default)</param>
        /// <returns>Retorna a conexão.</returns>
        public static DbConnection GetConnection([Optional] string name)
        {
            // Obtem as configurações.
            string providerTypeName = GetDbConfig(name, "TypeConn");
            string serverName = GetDbConfig(name, "SrvName");
            string databaseName = GetDbConfig(name, "DBName");
            string userName = GetDbConfig(name, "DBUser");
            string password = GetDbConfig(name, "DBPass");

            // Retorna a conexão.
            return GetConnection(providerTypeName, serverName, databaseName, userName, password);
        }

        /// <summary>
        /// Retorna a conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="providerType">Tipo do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <returns>Retorna a conexão.</returns>
        public static DbConnection GetConnection(EnumDbProviderType providerType, string serverName, string databaseName)
        {
            return GetConnection(providerType, serverName, databaseName, GetDbConfig(null, "DBUser"), GetDbConfig(null, "DBPass"));
        }

	    /// <summary>
        /// Retorna a conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="providerTypeName">Nome do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a conexão.</returns>
        public static DbConnection GetConnection(string providerTypeName, string serverName, string databaseName,
                                                 string userName, string password)
        {
            // Obtem o tipo do provedor.
			EnumDbProviderType providerType = GetProviderType(providerTypeName);

            userName = userName.IsEmpty() ? GetDbConfig(null, "DBUser") : userName;
            password = password.IsEmpty() ? GetDbConfig(null, "DBPass") : password;

            // Retorna a conexão.
            return GetConnection(providerType, serverName, databaseName, userName, password);
        }

	    /// <summary>
        /// Retorna a conexão baseada no provedor de dados.
        /// </summary>
        /// <param name="providerType">Tipo do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        /// <returns>Retorna a conexão.</returns>
        public static DbConnection GetConnection(EnumDbProviderType providerType, string serverName, string databaseName,
                                                 string userName, string password)
        {
            // Cria o builder.
            var builder = new DbProviderBuilder(providerType);

            // Retorna a conexão.
            return builder.GetConnection(serverName, databaseName, userName, password);
        }


        /// <summary>
        /// Retorna um parametro baseado no provedor de dados.
        /// </summary>
        /// <param name="name">Nome do parametro.</param>
        /// <param name="value">Valor do parametro.</param>
        /// <returns>Retorna um parametro.</returns>
        public static DbParameter GetParameter(string name, object value)
        {
            // Obtem o tipo do provider da conexão padrão.
            string providerTypeName = GetDbConfig(null, "TypeConn");

            // Retorna o parametro.
            return GetParameter(providerTypeName, name, value);
        }

        /// <summary>
        /// Retorna um parametro baseado no provedor de dados.
        /// </summary>
        /// <param name="providerTypeName">Nome do provedor de dados.</param>
        /// <param name="name">Nome do parametro.</param>
        /// <param name="value">Valor do parametro.</param>
        /// <returns>Retorna um parametro.</returns>
        public static DbParameter GetParameter(string providerTypeName, string name, object value)
        {
            // Obtem o tipo do provedor.
            EnumDbProviderType providerType = GetProviderType(providerTypeName);

            // Retorna o parametro.
            return GetParameter(providerType, name, value);
        }

        /// <summary>
        /// Retorna um parametro baseado no provedor de dados.
        /// </summary>
        /// <param name="providerType">Tipo do provedor de dados.</param>
        /// <param name="name">Nome do parametro.</param>
        /// <param name="value">Valor do parametro.</param>
        /// <returns>Retorna um parametro.</returns>
        public static DbParameter GetParameter(EnumDbProviderType providerType, string name, object value)
        {
            // Cria o builder.
            var builder = new DbProviderBuilder(providerType);

            // Retorna o parametro.
            return builder.GetParameter(name, value);
        }


        /// <summary>
        /// Obtém as configurações do banco de dados.
        /// </summary>
        /// <param name="name">Nome da instância.</param>
        /// <param name="key">Nome da chave.</param>
        private static string GetDbConfig(string name, string key)
        {
            // Se possui instancia.
            string instanceKey = name.IsNotEmpty()
                                     ? string.Format("{0}.{1}", name, key)
                                     : key;

            return ConfigurationManager.AppSettings.GetOrDefault(instanceKey, string.Empty);
        }

        /// <summary>
        /// Checa a conexão.
        /// </summary>
        /// <param name="name">Nome da chave da conexão onde obter as informações no arquivo de configuração. (Null é default).</param>
        public static void CheckThrow([Optional] string name)
        {
            // Retorna a conexão.
            DbConnection conn = GetConnection(name);

            // Checa a conexão.
            CheckThrow(conn);
        }

        /// <summary>
        /// Checa a conexão.
        /// </summary>
        /// <param name="providerTypeName">Nome do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        public static void CheckThrow(string providerTypeName, string serverName,
                                      string databaseName, string userName, string password)
        {
            // Retorna a conexão
            DbConnection conn = GetConnection(providerTypeName, serverName, databaseName, userName, password);

            // Checa a conexão.
            CheckThrow(conn);
        }

        /// <summary>
        /// Checa a conexão.
        /// </summary>
        /// <param name="providerType">Tipo do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        public static void CheckThrow(EnumDbProviderType providerType, string serverName,
                                      string databaseName, string userName, string password)
        {
            // Retorna a conexão
            DbConnection conn = GetConnection(providerType, serverName, databaseName, userName, password);

            // Checa a conexão.
            CheckThrow(conn);
        }

	    /// <summary>
        /// Checa a conexão.
        /// </summary>
        /// <param name="conn">Conexão a ser checada.</param>
        public static void CheckThrow(DbConnection conn)
        {
            try
            {
                // Tenta abrir conexão.
                conn.Open();
                conn.Close();
            }
            catch
            {
                throw new DataException("Não foi possível abrir conexão com o banco.");
            }
        }


        /// <summary>
        /// Checa a conexão.
        /// </summary>
        /// <param name="name">Nome da chave da conexão onde obter as informações no arquivo de configuração. (Null é default).</param>
        public static bool Check([Optional] string name)
        {
            // Retorna a conexão.
            DbConnection conn = GetConnection(name);

            // Checa a conexão.
            return Check(conn);
        }

        /// <summary>
        /// Checa a conexão.
        /// </summary>
        /// <param name="providerTypeName">Nome do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        public static bool Check(string providerTypeName, string serverName,
                                 string databaseName, string userName, string password)
        {
            // Retorna a conexão.
            DbConnection conn = GetConnection(providerTypeName, serverName, databaseName, userName, password);

            // Checa a conexão.
            return Check(conn);
        }

	    /// <summary>
        /// Checa a conexão.
        /// </summary>
        /// <param name="providerType">Tipo do provedor de dados.</param>
        /// <param name="serverName">Nome da fonte do servidor de dados.</param>
        /// <param name="databaseName">Nome da instancia do banco de dados.</param>
        /// <param name="userName">Usuario de acesso ao banco de dados.</param>
        /// <param name="password">Senha de acesso ao banco de dados.</param>
        public static bool Check(EnumDbProviderType providerType, string serverName,
                                 string databaseName, string userName, string password)
        {
            // Retorna a conexão.
            DbConnection conn = GetConnection(providerType, serverName, databaseName, userName, password);

            // Chega a conexão.
            return Check(conn);
        }

	    /// <summary>
        /// Checa a conexão.
        /// </summary>
        /// <param name="conn">Conexão a ser checada.</param>
        public static bool Check(DbConnection conn)
        {
            try
            {
                // Tenta abrir conexão.
                conn.Open();
                conn.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
