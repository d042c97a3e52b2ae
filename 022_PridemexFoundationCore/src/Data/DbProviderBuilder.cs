/*
 * Chooses a builder for SQL Server, MySQL or SQLite when the object is constructed, then forwards
 * every connection-string, connection and parameter request to that builder. Callers can therefore
 * work against one type whatever the database. The provider type is fixed for the object's
 * lifetime and decides which builder receives each call.
 */
namespace Pridemex.Foundation.Core.Data
{
    using System.Data;
    using System.Data.Common;
    using MySql;
    using SQLite;
    using SqlServer;

    public class DbProviderBuilder : IDbProviderBuilder, IDbConnectionBuilder, IDbParameterBuilder, IDbProviderFactory
    {
        private readonly EnumDbProviderType _providerType;
        private readonly IDbProviderBuilder _builder;

        /// <summary>
        /// The name is first turned into an EnumDbProviderType by DbConnectionHelper, so the same
        /// None check and builder choice apply as in the enum constructor.
        /// </summary>
        public DbProviderBuilder(string providerTypeName)
            : this(DbConnectionHelper.GetProviderType(providerTypeName))
        {
        }

        public DbProviderBuilder(EnumDbProviderType type)
        {
            if (type == EnumDbProviderType.None)
            {
                throw new DataException("ConnectionType not defined.");
            }

            // _providerType must be set before GetBuilder runs, because GetBuilder switches on
            // ProviderType.
            _providerType = type;
            _builder = GetBuilder();
        }

        public EnumDbProviderType ProviderType
        {
            get { return _providerType; }
        }

        /// <summary>
        /// Returns a new builder on each call. The forwarding methods below use the instance stored
        /// at construction, not a builder from a later call.
        /// </summary>
        public IDbProviderBuilder GetBuilder()
        {
            IDbProviderBuilder builder;

            switch (ProviderType)
            {
                case EnumDbProviderType.SQLServer:
                    builder = new SqlServerConnectionBuilder();
                    break;
                case EnumDbProviderType.MySQL:
                    builder = new MySqlConnectionBuilder();
                    break;
                case EnumDbProviderType.SQLite:
                    builder = new SQLiteConnectionBuilder();
                    break;
                // Any other enum value falls back to the SQL Server builder rather than failing.
                default:
                    builder = new SqlServerConnectionBuilder();
                    break;
            }

            return builder;
        }

        public virtual string GetConnectionString(string serverName, string databaseName, string userName,
                                                  string password)
        {
            return _builder.GetConnectionString(serverName, databaseName, userName, password);
        }

        public virtual DbConnection GetConnection(string serverName, string databaseName, string userName,
                                                  string password)
        {
            return _builder.GetConnection(serverName, databaseName, userName, password);
        }

        public virtual DbParameter GetParameter(string name, object value)
        {
            return _builder.GetParameter(name, value);
        }
    }
}
