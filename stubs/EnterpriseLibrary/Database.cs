// Stand-in for Enterprise Library Data (Microsoft.Practices.EnterpriseLibrary.Data), which no
// registry serves. Written from its caller, 034's DaoBase: only the members it calls. Every call
// hands the work on to the ADO.NET provider factory given to GenericDatabase; a command runs on a
// connection of its own, opened for the call (a reader keeps it until it is closed).
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string _connectionString;
        private readonly DbProviderFactory _factory;

        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            _connectionString = connectionString;
            _factory = dbProviderFactory;
        }

        public DbProviderFactory DbProviderFactory
        {
            get { return _factory; }
        }

        /// <summary>
        /// A new, closed connection on the connection string.
        /// </summary>
        public DbConnection CreateConnection()
        {
            DbConnection connection = _factory.CreateConnection();
            connection.ConnectionString = _connectionString;
            return connection;
        }

        public DbDataAdapter GetDataAdapter()
        {
            return _factory.CreateDataAdapter();
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = _factory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType)
        {
            AddParameter(command, name, dbType, 0, ParameterDirection.Input, null);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, 0, ParameterDirection.Input, value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, size, ParameterDirection.Output, System.DBNull.Value);
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = Open(command))
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = Open(command))
                return command.ExecuteScalar();
        }

        /// <summary>
        /// Closing the reader closes its connection.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = Open(command);
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The result sets in tables named Table, Table1, ...
        /// </summary>
        public DataSet ExecuteDataSet(DbCommand command)
        {
            var dataSet = new DataSet();
            using (DbConnection connection = Open(command))
            using (DbDataAdapter adapter = GetDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        private DbConnection Open(DbCommand command)
        {
            DbConnection connection = CreateConnection();
            connection.Open();
            command.Connection = connection;
            return connection;
        }

        private static void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Direction = direction;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }

    /// <summary>
    /// A Database on any ADO.NET provider.
    /// </summary>
    public class GenericDatabase : Database
    {
        public GenericDatabase(string connectionString, DbProviderFactory dbProviderFactory)
            : base(connectionString, dbProviderFactory)
        {
        }
    }
}
