/*
 * Provides ADO.NET data access driven by configuration: one code ("sql", "ora", "ole", "odb" or
 * "pgs") is both the connection-string entry name and the switch for placeholder style, parameter
 * naming and connection-string assembly. The provider factory and error logger are created lazily.
 * A caller creates a command, attaches an open connection from createConnection, adds parameters
 * through buildHoldParameter while writing SQL, then runs it; most run methods close and dispose
 * the connection in finally. Failures set Message and are rethrown through ErrorTrap.
 * ValidarIndices chains these steps into a duplicate-record check.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using PRIDEMEX.General.Error;





namespace Pridemex.Framework.Core.Main
{
    public abstract class clsMain
    {
        #region Propriedades

        /// <summary>
        /// Name of the connectionStrings entry; pFactory also reads it to find the provider.
        /// </summary>
        private string _aConnName;
        /// <summary>
        /// Read from AppSettings when the object is constructed, before either constructor body
        /// runs; a missing key gives 0 and a non-numeric value throws FormatException.
        /// </summary>
        private int _mCodigoCliente = Convert.ToInt32(ConfigurationManager.AppSettings["CD_CLIENTE"]);
        /// <summary>
        /// Provider code that every switch keys on; both constructors set it to the same value as
        /// _aConnName.
        /// </summary>
        private string _mCnnType = "";
        private string _mConnectionString = "";
        /// <summary>
        /// clsGeneral declares its own Message, so through a clsGeneral reference this field's
        /// value is hidden.
        /// </summary>
        private string _mMsg = "";
        internal DbProviderFactory _Factory;
        private ErrorTrap errorTrap;

        /// <summary>
        /// Created on first use with the PathErrorLog setting, so no logger exists until an error
        /// is handled.
        /// </summary>
        private ErrorTrap ErrorTrap
        {
            get
            {
                if (this.errorTrap == null)
                {
                    errorTrap = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"]);
                }

                return this.errorTrap;
            }
        }

        public string Message
        {
            set { _mMsg = value; }
            get { return _mMsg; }
        }

        public int pCodigoCliente
        {
            set { _mCodigoCliente = value; }
            get { return _mCodigoCliente; }
        }

        public string pConnectionType
        {
            set { _mCnnType = value; }
            get { return _mCnnType; }
        }

        /// <summary>
        /// Resolved once from the ProviderName of the connection-string entry; commands,
        /// parameters, adapters and connections all come from this factory.
        /// </summary>
        public DbProviderFactory pFactory
        {
            get
            {
                if (_Factory == null)
                {
                    _Factory = DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings[_aConnName].ProviderName.ToString());
                }
                return _Factory;
            }
        }

        #endregion Propriedades
        #region Construtores

        /// <summary>
        /// Construtor Padrão que só funciona quando se possui apenas uma Conexão.
        /// </summary>
        protected clsMain()
        {
            // The TypeConn setting doubles as the entry name, so the connection string must be
            // registered under that provider code.
            _mCnnType = ConfigurationManager.AppSettings["TypeConn"];
            _aConnName = _mCnnType;
            startMain();
        }

        /// <summary>
        /// Construtor para manipular o Tipo de Conexão via Parâmetros, para otimização de banco
        /// </summary>
        protected clsMain(string _aConnName)
        {
            // The given name must also be a provider code that createConnection handles, or that
            // call throws.
            this._aConnName = _aConnName;
            _mCnnType = _aConnName;
            startMain();
        }

        private void startMain()
        {
            // A missing entry makes this line throw NullReferenceException during construction.
            _mConnectionString = ConfigurationManager.ConnectionStrings[_aConnName].ConnectionString;
        }


        #endregion Construtores
        #region métodos públicos

        public DbConnection createConnection()
        {
            DbConnection Cnn = pFactory.CreateConnection();

            // Each case rebuilds _mConnectionString: "odb" keeps the configured string; "sql"
            // re-reads it and appends server, catalog, user and password from AppSettings, and
            // re-reading keeps repeated calls from piling up suffixes; "ole", "ora" and "pgs"
            // ignore the configured string and build one entirely from AppSettings.
            switch (_mCnnType)
            {
                case "odb"://odbc
                    break;
                case "sql": //sql server
                    _mConnectionString = ConfigurationManager.ConnectionStrings[_aConnName].ConnectionString + ";Data Source = " + ConfigurationManager.AppSettings["SrvName"];
                    _mConnectionString += ";Initial Catalog = " + ConfigurationManager.AppSettings["DBName"];
                    _mConnectionString += ";User Id = " + ConfigurationManager.AppSettings["DBUser"];
                    _mConnectionString += ";Password = " + ConfigurationManager.AppSettings["DBPass"];
                    break;
                case "ole"://oledb
                    _mConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0";
                    _mConnectionString += ";User ID=Admin";
                    _mConnectionString += ";Data Source=" + ConfigurationManager.AppSettings["DBName"];
                    _mConnectionString += ";Mode=Share Deny None";
                    _mConnectionString += ";Extended Properties=\"\"";
                    _mConnectionString += ";Jet OLEDB:System database=\"\"";
                    _mConnectionString += ";Jet OLEDB:Registry Path=\"\"";
                    _mConnectionString += ";Jet OLEDB:Engine Type=5";
                    _mConnectionString += ";Jet OLEDB:Global Partial Bulk Ops=2";
                    _mConnectionString += ";Jet OLEDB:Global Bulk Transactions=1";
                    _mConnectionString += ";Jet OLEDB:Create System Database=False";
                    _mConnectionString += ";Jet OLEDB:Encrypt Database=False";
                    _mConnectionString += ";Jet OLEDB:Don't Copy Locale on Compact=False";
                    _mConnectionString += ";Jet OLEDB:Compact Without Replica Repair=False";
                    _mConnectionString += ";Jet OLEDB:SFP=False";
                    break;
                case "ora"://oracle
                    _mConnectionString = "Data Source=" + ConfigurationManager.AppSettings["SrvName"] + ";User ID=" + ConfigurationManager.AppSettings["DBUser"] + ";Password=" + ConfigurationManager.AppSettings["DBPass"] + ";Persist Security Info=true";
                    break;
                case "pgs": //postgretsql - odbc
                    _mConnectionString = "Driver={PostgreSQL ANSI};Server=" + ConfigurationManager.AppSettings["SrvName"] + ";Database=" + ConfigurationManager.AppSettings["DBName"] + ";uid=" + ConfigurationManager.AppSettings["DBUser"] + ";pwd=" + ConfigurationManager.AppSettings["DBPass"] + ";";
                    break;
                default:
                    // An unrecognised code is logged and thrown before any attempt to open.
                    _mMsg = "Provedor informado (" + _mCnnType + ") não encontrado";
                    throw ErrorTrap.ErrTrap(new Exception(_mMsg), "clsMain.createConnection");
            }

            Cnn.ConnectionString = _mConnectionString;

            try
            {
                // A newly created connection is closed, so it is opened here; the caller then owns
                // the open connection and must close it or hand it to a method that does.
                if (Cnn.State != ConnectionState.Open)
                { Cnn.Open(); }

                return Cnn;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                _mMsg = "Não foi possível consultar a base de dados" + ex.Message;
                throw ErrorTrap.ErrTrap(ex, "clsMain.createConnection");
            }
            catch (DbException ex)
            {
                _mMsg = "Não foi possível estabelecer conexão com o banco de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.createConnection");
            }
            catch (Exception ex)
            {
                _mMsg = "Não foi possível estabelecer conexão com o banco de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.createConnection");
            }

        }

        public DataAdapter createDataAdapter()
        {
            // Both adapter methods return the same kind of factory adapter and differ only in
            // declared return type.
            DbDataAdapter _adapter = pFactory.CreateDataAdapter();

            return _adapter;
        }

        public DbDataAdapter createDbDataAdapter()
        {
            DbDataAdapter _adapter = pFactory.CreateDataAdapter();

            return _adapter;
        }

        public DbParameter createParameter(string _aName, DbType _aDataType, int _aSize, Object _aValue, ref DbCommand _aCmd)
        {
            DbParameter _aDbPar = pFactory.CreateParameter();

            // "sql", "odb", "ole" and "pgs" parameters are named with an '@' prefix, "ora" uses
            // the bare name, and any other code throws.
            switch (_mCnnType)
            {
                case "sql":
                case "odb":
                case "ole":
                case "pgs":
                    _aDbPar.ParameterName = "@" + _aName;
                    break;
                case "ora":
                    _aDbPar.ParameterName = _aName;
                    break;
                default:
                    throw new Exception("Provider DataParameter not found");
            }

            _aDbPar.DbType = _aDataType;
            // Null becomes DBNull.Value; Size is set only when positive, so 0 keeps the provider
            // default.
            _aDbPar.Value = _aValue ?? DBNull.Value;
            if (_aSize > 0) _aDbPar.Size = _aSize;

            return _aDbPar;
        }

        /// <summary>
        /// Maps the CLR type through convertType2DbType, so typeof(int) becomes DbType.Int32.
        /// </summary>
        public IDataParameter createParameter(string _aName, System.Type _aDataType, int _aSize, Object _aValue, ref DbCommand _aCmd)
        {
            return createParameter(_aName, convertType2DbType(_aDataType), _aSize, _aValue, ref _aCmd);
        }

        public DbCommand createCommand()
        {
            DbCommand _aDbCmd = pFactory.CreateCommand();
            return _aDbCmd;
        }

        /// <summary>
        /// Null values become DBNull.Value before delegation.
        /// </summary>
        public string buildHoldParameter(string _aName, System.Type _aDataType, int _aSize, Object _aValue, ref DbCommand _aCmd)
        {
            return buildHoldParameter(_aName, convertType2DbType(_aDataType), _aSize, (_aValue == null) ? (Object)DBNull.Value : _aValue, ref _aCmd);
        }

        /// <summary>
        /// Adds the value to _aCmd.Parameters and returns the text to write into the SQL; an
        /// unknown code returns an empty string and adds nothing.
        /// </summary>
        public string buildHoldParameter(string _aName, DbType _aDataType, int _aSize, Object _aValue, ref DbCommand _aCmd)
        {
            string Holder = "";

            switch (_mCnnType)
            {
                // Positional providers use "?" and always add a new parameter whose name carries
                // the current count, e.g. "nome" with two parameters already present becomes
                // "@nome2"; the call order must match the order of the placeholders in the SQL.
                case "odb":
                case "ole":
                case "pgs":
                    Holder = "?";
                    _aCmd.Parameters.Add(createParameter(_aName + _aCmd.Parameters.Count.ToString(), _aDataType, _aSize, _aValue, ref _aCmd));
                    break;
                case "ora":
                    Holder = ":" + _aName;
                    if (!_aCmd.Parameters.Contains(Holder))
                        _aCmd.Parameters.Add(createParameter(_aName, _aDataType, _aSize, _aValue, ref _aCmd));
                    break;
                // The parameter is added only once per name; a later call with the same name
                // returns the same placeholder and keeps the first value.
                case "sql":
                    Holder = "@" + _aName;
                    if (!_aCmd.Parameters.Contains(Holder))
                        _aCmd.Parameters.Add(createParameter(_aName, _aDataType, _aSize, _aValue, ref _aCmd));
                    break;
            }

            return Holder;
        }

        /// <summary>
        /// Returns only the placeholder text and touches no command, for SQL whose parameters are
        /// added separately.
        /// </summary>
        public string buildHoldParameter(string _aName)
        {
            string Holder = "";

            switch (_mCnnType)
            {
                case "odb":
                case "ole":
                case "pgs":
                    Holder = "?";
                    break;
                case "ora":
                    Holder = ":" + _aName;
                    break;
                case "sql":
                    Holder = "@" + _aName;
                    break;
            }

            return Holder;
        }

        public object getFieldValue(System.Data.Common.DbCommand _aCmd)
        {
            // Delegates with true, so the connection is closed after the scalar is read.
            return getFieldValue(_aCmd, true);
        }

        public object getFieldValue(System.Data.Common.DbCommand _aCmd, bool CloseConnection = true)
        {
            try
            {
                return _aCmd.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.getFieldValue");
            }
            catch (System.Data.Common.DbException ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.getFieldValue");
            }
            catch (Exception ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.getFieldValue");
            }
            finally
            {
                // When CloseConnection is true the connection is closed and disposed even after a
                // failure, so it cannot be reused; pass false to run several commands on one
                // connection.
                if (CloseConnection)
                {
                    _aCmd.Connection.Close();
                    _aCmd.Connection.Dispose();
                }
            }
        }

        public DataSet getDataSet(DbCommand _aCmd)
        {
            // Fill opens the connection itself if it is closed; in either case finally closes and
            // disposes it, so the command's connection is unusable afterwards.
            DbDataAdapter _DA = pFactory.CreateDataAdapter();
            _DA.SelectCommand = _aCmd;

            DataSet _DS = new DataSet();
            try
            {
                _DA.Fill(_DS);
                return _DS;
            }
            catch (SqlException ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.getDataSet");
            }
            catch (System.Data.Common.DbException ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.getDataSet");
            }
            catch (Exception ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.getDataSet");
            }
            finally
            {
                _aCmd.Connection.Close();
                _aCmd.Connection.Dispose();
            }
        }

        public DbDataReader getDataReader(DbCommand _aCmd, CommandBehavior pCB)
        {
            try
            {
                DbDataReader _dreader = _aCmd.ExecuteReader(pCB);
                // An empty result is closed and reported as null, so callers must check for null
                // before Read; when pCB includes CloseConnection that close also closes the
                // connection.
                if (_dreader.HasRows)
                {
                    return _dreader;
                }
                else
                {
                    _dreader.Close();
                    return null;
                }
            }
            catch (SqlException ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                // For SqlException the error is logged and the original exception is rethrown,
                // while the other branches throw whatever ErrorTrap returns.
                ErrorTrap.ErrTrap(ex, "clsMain.getDataReader");
                throw ex;
            }
            catch (System.Data.Common.DbException ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.getDataReader");
            }
            catch (Exception ex)
            {
                _mMsg = "Não foi possível consultar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.getDataReader");
            }
        }

        public void executeQuery(DbCommand _aCmd)
        {
            // Delegates with true, so the connection is closed after the statement runs.
            executeQuery(_aCmd, true);
        }

        public void executeQuery(DbCommand _aCmd, bool CloseConnection = true)
        {
            try
            {
                _aCmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                _mMsg = "Não foi possível atualizar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.executeQuery");
            }
            catch (System.Data.Common.DbException ex)
            {
                _mMsg = "Não foi possível atualizar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.executeQuery");
            }
            catch (Exception ex)
            {
                _mMsg = "Não foi possível atualizar a base de dados";
                throw ErrorTrap.ErrTrap(ex, "clsMain.executeQuery");
            }
            finally
            {
                if (CloseConnection)
                {
                    _aCmd.Connection.Close();
                    _aCmd.Connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Matches on the lowercased short type name: typeof(int) ("Int32") maps to Int32, while
        /// Nullable&lt;int&gt; ("Nullable`1") falls to DbType.Object; "nullable" is the name of the
        /// static System.Nullable class that clsGeneral uses for null values.
        /// </summary>
        public DbType convertType2DbType(System.Type _aType)
        {
            DbType _aDataType;

            switch (_aType.Name.ToLower())
            {
                case "string":
                    _aDataType = DbType.AnsiString; break;
                case "byte[]":
                    _aDataType = DbType.Binary; break;
                case "object":
                    _aDataType = DbType.Binary; break;
                case "guid":
                    _aDataType = DbType.Guid; break;
                case "boolean":
                    _aDataType = DbType.Boolean; break;
                case "decimal":
                    _aDataType = DbType.Decimal; break;
                case "single":
                    _aDataType = DbType.Single; break;
                case "double":
                    _aDataType = DbType.Double; break;
                case "byte":
                    _aDataType = DbType.Byte; break;
                case "int16":
                    _aDataType = DbType.Int16; break;
                case "int32":
                    _aDataType = DbType.Int32; break;
                case "int64":
                    _aDataType = DbType.Int64; break;
                case "datetime":
                    _aDataType = DbType.DateTime; break;
                case "nullable":
                    _aDataType = DbType.AnsiString; break;
                default:
                    _aDataType = DbType.Object; break;
            }

            return _aDataType;
        }

        /// <summary>
        /// Organizar Parâmetro Ids do IN
        /// </summary>
        protected string OrganizarParametroIN(int[] tableIds)
        {
            // Joins ids with commas, so {3, 5, 8} gives "3,5,8"; an empty array gives "0", so the
            // result is never empty.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (int item in tableIds)
            {
                sb.Append(item);
                sb.Append(",");
            }

            string ids = "";
            if (sb.Length > 0) ids = sb.ToString().Substring(0, sb.ToString().Length - 1);
            else ids = "0";

            return ids;
        }

        /// <summary>
        /// Valida os Índices de uma tabela recebida no parâmetro.
        /// </summary>
        public void ValidarIndices(clsController table, params string[] _propertiesName)
        {
            bool HasIndice = false;

            // The WHERE text is built before the query text because it adds the parameters it
            // references to this same cmd.
            using (System.Data.Common.DbCommand cmd = this.createCommand())
            {
                cmd.Connection = this.createConnection();
                string whereIndex = this.GetWhereIndex(cmd, table, _propertiesName);
                string query = this.GetQueryIndex(table, whereIndex);

                cmd.CommandText = query;

                // CommandBehavior.CloseConnection makes disposing the reader close the connection;
                // when there are no rows getDataReader has already closed it and returns null.
                using (IDataReader read = this.getDataReader(cmd, System.Data.CommandBehavior.CloseConnection))
                {
                    if (read != null && read.Read())
                    {
                        HasIndice = true;
                    }
                }
            }
            // The check runs after the using blocks, so the connection is released before the
            // exception is thrown.
            if (HasIndice)
            {
                string fieldsName = this.GetFieldNamesIndex(table, _propertiesName);
                string exception = string.Format("Registro já cadastrado. Favor verificar: {0}.", fieldsName);
                // Any row found means another record already holds the values; the message lists
                // the display names built by GetFieldNamesIndex.
                throw new System.Exception(exception);
            }
        }

        /// <summary>
        /// Buildar a query de validação dos índices
        /// </summary>
        private string GetWhereIndex(System.Data.Common.DbCommand command, clsController _table, params string[] _propertiesName)
        {
            System.Text.StringBuilder whereIndex = new System.Text.StringBuilder();
            System.Type _tableType = _table.BaseClassType;
            System.Reflection.PropertyInfo[] propertiesDefault = _tableType.GetProperties();
            if (propertiesDefault.Length > 0)
            {
                // Only properties declared directly on BaseClassType are considered, not inherited
                // ones; values are read from the controller instance, with nulls turned into
                // DBNull.Value by GetPropertyValue.
                System.Reflection.PropertyInfo[] properties = propertiesDefault.Where(x => x.DeclaringType.IsEquivalentTo(_tableType)).ToArray();
                foreach (System.Reflection.PropertyInfo item in properties)
                {
                    object value = Pridemex.Framework.Core.General.clsGeneral.GetPropertyValue(item, _table);
                    string where = GetWhereIndex(command, item, value, _propertiesName);
                    // Properties that are neither keys nor requested yield an empty string, which
                    // adds only a blank line to the clause.
                    whereIndex.AppendLine(where);
                }
            }
            return whereIndex.ToString();
        }

        /// <summary>
        /// Buildar a query de validação dos índices
        /// </summary>
        private string GetWhereIndex(System.Data.Common.DbCommand command, System.Reflection.PropertyInfo property, object value, params string[] _propertiesName)
        {
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
            // Key properties always add " AND key <> value", so the record being validated never
            // matches itself; other properties are added only when their name is in
            // _propertiesName, compared case-insensitively.
            bool isKey = Pridemex.Framework.Core.General.clsGeneral.HasAttribute(property, typeof(Framework.Core.Attribute.KeyAttribute));
            if (!isKey)
            {
                bool HasField = _propertiesName.Any(x => string.Compare(x, property.Name, true) == 0);
                if (HasField)
                {
                    string where = GetWhereFieldIndex(property, value, command);
                    sbWhere.AppendLine(where);
                }
            }
            else
            {
                string where = GetWhereIdIndex(property, value, command);
                sbWhere.AppendLine(where);
            }
            return sbWhere.ToString();
        }

        /// <summary>
        /// Buscar os nomes dos campos do índice separado por vírgula
        /// </summary>
        private string GetFieldNamesIndex(clsController _controller, params string[] _propertiesName)
        {
            string fieldsNames = string.Empty;
            System.Type _tableType = _controller.BaseClassType;
            System.Reflection.PropertyInfo[] propertiesDefault = _tableType.GetProperties();
            if (propertiesDefault.Length > 0)
            {
                System.Reflection.PropertyInfo[] properties = propertiesDefault.Where(x => x.DeclaringType.IsEquivalentTo(_tableType)).ToArray();
                int count = 1;
                foreach (System.Reflection.PropertyInfo property in properties)
                {
                    bool HasField = _propertiesName.Any(x => string.Compare(x, property.Name, true) == 0);
                    if (HasField)
                    {
                        string displayName = Pridemex.Framework.Core.General.clsGeneral.GetNameProperty(property);
                        if (!string.IsNullOrEmpty(displayName))
                        {
                            if (string.IsNullOrEmpty(fieldsNames))
                            {
                                fieldsNames = displayName;
                            }
                            else
                            {
                                // count advances for each requested property in declaration order,
                                // whether or not it has a display name, and " ou " is used once
                                // count equals the number of requested names. Names a, b, c with
                                // display names A, B, C give "A, B ou C"; a requested name
                                // matching no property keeps count short of that total, so only
                                // commas appear.
                                if (count == _propertiesName.Length)
                                    fieldsNames = fieldsNames + " ou " + displayName;
                                else
                                    fieldsNames = fieldsNames + ", " + displayName;
                            }
                        }
                        count++;
                    }
                }
            }
            return fieldsNames;
        }

        /// <summary>
        /// Buildar a string da Query WHERE
        /// </summary>
        private string GetWhereFieldIndex(System.Reflection.PropertyInfo property, object value, System.Data.Common.DbCommand command)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Values coming from GetWhereIndex have already passed through GetPropertyValue, which
            // turns null into DBNull.Value, so for them a null property gives valueType DBNull,
            // takes the default branch and binds as DbType.Object.
            Type valueType = value != null ? value.GetType() : (Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            string stringWhere = " AND {0} = {1}";

            switch (valueType.Name.ToLower())
            {
                case "string":
                    // The parameter size is the string length, e.g. 5 for "ABC12".
                    sb.AppendLine(string.Format(stringWhere, property.Name, this.buildHoldParameter(property.Name, valueType, Convert.ToString(value).Length, value, ref command)));
                    break;
                case "object":
                    sb.AppendLine(string.Format(stringWhere, property.Name, this.buildHoldParameter(property.Name, typeof(byte[]), 0, value, ref command)));
                    break;
                default:
                    sb.AppendLine(string.Format(stringWhere, property.Name, this.buildHoldParameter(property.Name, valueType, 0, value, ref command)));
                    break;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Buildar a string da Query WHERE das chaves primárias
        /// </summary>
        private string GetWhereIdIndex(System.Reflection.PropertyInfo property, object value, System.Data.Common.DbCommand command)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            Type valueType = value != null ? value.GetType() : (Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            // With several key properties each adds its own '<>' condition, and all of them are
            // joined by AND.
            string stringWhere = " AND {0} <> {1}";
            sb.AppendLine(string.Format(stringWhere, property.Name, this.buildHoldParameter(property.Name, valueType, 0, value, ref command)));
            
            return sb.ToString();
        }

        /// <summary>
        /// Montar a query de validação
        /// </summary>
        private string GetQueryIndex(clsController table, string whereIndex)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(" SELECT * ");
            sb.AppendLine("  FROM " + Pridemex.Framework.Core.General.clsGeneral.GetTableName(table));
            // The fixed condition cd_Sr='0' opens the WHERE, so every appended fragment can begin
            // with AND; blank lines between fragments are only whitespace in the SQL.
            sb.AppendLine(" WHERE cd_Sr='0' ");
            sb.AppendLine(whereIndex);
            return sb.ToString();
        }

        #endregion Métodos Públicos
    }
}
