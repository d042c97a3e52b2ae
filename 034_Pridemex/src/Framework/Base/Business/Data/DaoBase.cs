using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text;
using Pridemex.Framework.Base.Data.QueryBuilder;
using Pridemex.Framework.Base.Util;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Pridemex.Framework.Base.Business.Data
{
    /// <summary>
    /// Base para as classes que fazem persistência de dados. Os métodos desta classe oferecem suporte a diveros tipos de dataprovider e conentavies.
    /// </summary>
    public abstract class DaoBase
    {
        #region Fields
        private string _dataBase;
        private string dataProvider;
        private Populador _populador; 
        #endregion

        /// <summary>
        /// Inicializa uma instância da classe <see cref="DaoBase" />
        /// </summary>
        protected DaoBase()
        {
            // TypeConn is read once when the object is built. The DataBase setter can replace it
            // afterwards, and a missing key leaves it null.
            _dataBase = ConfigurationManager.AppSettings["TypeConn"];
        }

        /// <summary>
        /// Banco de dados usado para a criação da conexão. Valores possíveis são sql(Sql Server), oracle(Oracle) e fdb(Firebird).
        /// </summary>
        public string DataBase
        {
            get { return _dataBase; }
            set { _dataBase = value; }
        }

        /// <summary>
        /// Objeto de conexão com o banco de dados.
        /// </summary>
        protected Database DB
        {
            // Every read builds a new GenericDatabase from the current DataBase value, so a change
            // to DataBase affects the next access. Nothing is cached between calls.
            get
            {
                // Passa os parametros do provedor de dados e da string de conexão
				var provider = DbProviderFactories.GetFactory(GetProviderName());
                var db = new GenericDatabase(GetConnectionString(), provider);
                return db;
            }
        }

        /// <summary>
        /// Criar uma instância de QueryBuilder para a entidade T
        /// </summary>
        /// <typeparam name="T">Typo de entidade que o QueryBuilder será preenchido</typeparam>
        /// <returns></returns>
        public Pridemex.Framework.Base.Data.QueryBuilder.QueryBuilder GetQueryBuilder<T>()
        {
            // This is a convenience overload that passes typeof(T) on, so the result is the same
            // as calling GetQueryBuilder(typeof(T)).
            return GetQueryBuilder(typeof (T));
        }

        /// <summary>
        /// Criar uma instância de QueryBuilder para a entidade T
        /// </summary>
        /// <param name="T">Typo de entidade que o QueryBuilder será preenchido</param>
        /// <returns></returns>
        public Pridemex.Framework.Base.Data.QueryBuilder.QueryBuilder GetQueryBuilder(Type T)
        {
            // The factory type name is worked out on the first call and reused for the rest of
            // this instance's life. Later changes to DataBase do not refresh it.
            if (string.IsNullOrEmpty(dataProvider))
            {
                dataProvider = DB.DbProviderFactory.GetType().ToString();
            }

            // The comparison is against the full type name of the provider factory, so only these
            // three exact factory types are recognised.
            if (dataProvider == "System.Data.SqlClient.SqlClientFactory")
            {
                return new SqlQueryBuilder(new RefletorDinamico(T));
            }
            if (dataProvider == "System.Data.OracleClient.OracleClientFactory")
            {
                return new OracleQueryBuilder(new RefletorDinamico(T));
            }
            if (dataProvider == "FirebirdSql.Data.FirebirdClient.FirebirdClientFactory")
            {
                return new FirebirdQueryBuilder(new RefletorDinamico(T));
            } 
            // Any other provider factory yields null, so callers must be ready for a null
            // QueryBuilder.
            return null;
        }

        #region Sql Envio
        /// <summary>
        /// Pega o nome do provedor de dados da configuração do aplicativo.
        /// </summary>
        /// <returns></returns>
        protected string GetProviderName()
        {
            // Any value other than sql, oracle or fdb, including null, falls back to the SQL
            // Server provider.
            switch (_dataBase)
            {
                case "sql":
                    return "System.Data.SqlClient";
                case "oracle":
                    return "System.Data.OracleClient";
                case "fdb":
                    return "FirebirdSql.Data.FirebirdClient";
                default:
                    return "System.Data.SqlClient";
            }
        }
        #endregion

        /// <summary>
        /// Pega a string de conexão da configuração do aplicativo
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString()
        {
            string resultado = string.Empty;

            // There is no default case. An unrecognised or null DataBase returns an empty string,
            // even though GetProviderName still answers SqlClient for it.
            switch (_dataBase)
            {
                case "sql":
                    resultado = "Data Source=" + ConfigurationManager.AppSettings["SrvName"] + ";Initial Catalog=" +
                              ConfigurationManager.AppSettings["DBName"] + ";User Id=" + ConfigurationManager.AppSettings["DBUser"] + ";Password=" + ConfigurationManager.AppSettings["DBPass"];
                    break;
                case "oracle":
                    // Oracle takes only SrvName as its Data Source. DBName is not used for this
                    // type.
                    resultado = "Data Source=" + ConfigurationManager.AppSettings["SrvName"] + ";User Id=" + ConfigurationManager.AppSettings["DBUser"] + ";Password=" + ConfigurationManager.AppSettings["DBPass"] + ";Enlist=false";
                    break;
                case "fdb":
                    // The Firebird string uses the DataSource key without a space and fixed
                    // settings for port, dialect, charset and pooling. Server, database and login
                    // come from configuration.
                    resultado = "DataSource=" + ConfigurationManager.AppSettings["SrvName"] + ";Database=" + ConfigurationManager.AppSettings["DBName"] + 
                        ";User=" + ConfigurationManager.AppSettings["DBUser"] + ";Password=" + ConfigurationManager.AppSettings["DBPass"] + ";Port=3051;Dialect=3;Charset=NONE;Role=;Connection lifetime=15;Pooling=true;MinPoolSize=0;MaxPoolSize=50;Packet Size=8192;ServerType=0";
                    break;
            }
            return resultado;
        }

        #region Configurações de conexão
        /// <summary>
        /// Cria uma nova conexão com o banco de dados. Usado quando do controle das transações em código manual.
        /// </summary>
        /// <returns></returns>
        public DbConnection CreateNewConnection()
        {
            // The caller owns the returned connection and must open, close and dispose it,
            // typically around its own transaction.
            var conn = DB.CreateConnection();
            return conn;
        }

        /// <summary>
        /// Retorna um adaptador de dados para o banco de dados conectado
        /// </summary>
        /// <returns></returns>
        public DbDataAdapter GetDataAdapter()
        {
            return DB.GetDataAdapter();
        } 
        #endregion

        #region Execuções SQl
        /// <summary>
        /// Executa uma consulta no banco de dados
        /// </summary>
        /// <param name="_cmd">Comando que será executado</param>
        /// <returns></returns>
        public int ExecuteNonQuery(DbCommand _cmd)
        {
            // The return value is what the provider reports as rows affected for the command.
            int retorno = DB.ExecuteNonQuery(_cmd);
            return retorno;
        }

        /// <summary>
        /// Executa uma consulta no banco de dados
        /// </summary>
        /// <param name="_cmd">Comando que será executado</param>
        /// <returns></returns>
        public IDataReader ExecuteReader(DbCommand _cmd)
        {
            // The caller must close the returned reader. PopularEntidades does this in its finally
            // block.
            return DB.ExecuteReader(_cmd);
        }

        /// <summary>
        /// Executa uma consulta no banco de dados e retorna o DataSet
        /// </summary>
        /// <param name="_cmd">Comando que será executado</param>
        /// <returns></returns>
        public DataSet ExecuteDataSet(DbCommand _cmd)
        {
            return DB.ExecuteDataSet(_cmd);
        }

        /// <summary>
        /// Executa uma consulta no banco de dados e retorna o valor
        /// </summary>
        /// <param name="_cmd">Comando que será executado</param>
        /// <returns></returns>
        public object ExecuteScalar(DbCommand _cmd)
        {
            return DB.ExecuteScalar(_cmd);
        } 
        #endregion

        #region Parametros
        /// <summary>
        /// Adiciona um parâmetro de entrada no comando
        /// </summary>
        /// <param name="dbCmd">Comando que receberá o parâmetro</param>
        /// <param name="name">Nome do parâmetro</param>
        /// <param name="dbType">Tipo do parâmetro DbType</param>
        /// <param name="value">Valor a ser adicionado ao parâmetro</param>
        public void AddInParameter(DbCommand dbCmd, string name, DbType dbType, object value)
        {
            // The parameter is created through the current DB, so its concrete type matches the
            // provider chosen by DataBase.
            DB.AddInParameter(dbCmd, name, dbType, value);
        }

        /// <summary>
        /// Adiciona um parâmetro de entrada no comando
        /// </summary>
        /// <param name="dbCmd">Comando que receberá o parâmetro</param>
        /// <param name="name">Nome do parâmetro</param>
        /// <param name="dbType">Tipo do parâmetro DbType</param>
        public void AddInParameter(DbCommand dbCmd, string name, DbType dbType)
        {
            DB.AddInParameter(dbCmd, name, dbType);
        }

        /// <summary>
        /// Adiciona um parâmetro de saída no comando
        /// </summary>
        /// <param name="dbCmd">Comando que receberá o parâmetro</param>
        /// <param name="name">Nome do parâmetro</param>
        /// <param name="dbType">Tipo do parâmetro DbType</param>
        /// <param name="size"></param>
        public void AddOutParameter(DbCommand dbCmd, string name, DbType dbType, int size)
        {
            DB.AddOutParameter(dbCmd, name, dbType, size);
        } 
        #endregion

        #region Nova forma de SQL
        /// <summary>
        /// Retorna um comando para ser executado sobre o banco de dados
        /// </summary>
        /// <param name="query">Query SQL a ser executada.</param>
        /// <returns></returns>
        public DbCommand GetSqlStringCommand(string query)
        {
            return DB.GetSqlStringCommand(query);
        }

        /// <summary>
        /// Retorna um comando para ser executado sobre o banco de dados
        /// </summary>
        /// <param name="query">Query SQL a ser executada.</param>
        /// <returns></returns>
        public DbCommand GetSqlStringCommand(StringBuilder query)
        {
            // The builder is turned into a string at this point, so later changes to it do not
            // reach the command.
            return DB.GetSqlStringCommand(query.ToString());
        }
        #endregion

        private Populador _Populador
        {
            // The Populador is created on first use and then shared by every Popular call on this
            // instance.
            get { return _populador?? (_populador = new Populador()); }
        }

        #region Popular Objetos
        /// <summary>
        /// Popula um objeto a partir de um IDataReader
        /// </summary>
        /// <param name="obj">Objeto a preencher</param>
        /// <param name="dr">IDataReader origem</param>
        [Obsolete("Usar metodo proveniente do QueryBuilder")]
        public void Popular(object obj, IDataReader dr)
        {
            _Populador.Popular(obj, dr);
        }

        /// <summary>
        /// Popula um objeto a partir de um IDataReader
        /// </summary>
        /// <param name="obj">Objeto a preencher</param>
        /// <param name="dr">IDataReader origem</param>
        /// <param name="hasClassName">Indica se propriedades do obj te um prefixo com o nome da Classe (__ClassName__)</param>
        [Obsolete("Usar metodo proveniente do QueryBuilder")]
        public void Popular(object obj, IDataReader dr, bool hasClassName)
        {
            _Populador.Popular(obj, dr, hasClassName);
        }

        /// <summary>
        /// Popula um objeto origem para um outro objeto destino desde que
        /// ambos os objetos tenha propriedades com o mesmo nome
        /// </summary>
        /// <param name="_ClassTableO">Objeto origem</param>
        /// <param name="_ClassTableD">Objeto destino</param>
        [Obsolete("Usar metodo proveniente do QueryBuilder")]
        public void Popular(object _ClassTableO, object _ClassTableD)
        {
            _Populador.Popular(_ClassTableO, _ClassTableD); 
        } 
        #endregion

        #region Popular entidades no DAO _Aliado
        /// <summary>
        /// Executa uma query com parametros para popular uma entidade
        /// A entidade deve ser populada no parametro act
        /// </summary>
        /// <param name="sbQuery">Query</param>
        /// <param name="parameters">parametros que serão passados a query</param>
        /// <param name="act">Handdler para popular a entidade</param>
        protected void PopularEntidades(StringBuilder sbQuery, IEnumerable<Paremeter> parameters, Action<IDataReader> act)
        {
            // This passes the builder's text on unchanged. The parameter and act rules of the
            // string overload apply.
            PopularEntidades(sbQuery.ToString(), parameters, act);
        }


        /// <summary>
        /// Executa uma query com parametros para popular uma entidade
        /// A entidade deve ser populada no parametro act
        /// </summary>
        /// <param name="strQuery">Query</param>
        /// <param name="parameters">parametros que serão passados a query</param>
        /// <param name="act">Handdler para popular a entidade</param>
        protected void PopularEntidades(string strQuery, IEnumerable<Paremeter> parameters, Action<IDataReader> act)
        {
            // The reader is declared outside the try so that the finally block can close it even
            // when the command or act throws.
            IDataReader reader = null;
            try
            {
                DbCommand oCmd = GetSqlStringCommand(strQuery);
                // A null parameter list runs the query with no parameters. An empty list does the
                // same.
                if (parameters != null)
                {
                    foreach (Paremeter param in parameters)
                    {
                        // Every item is added as an input parameter with its own name, DbType and
                        // value, in the order the sequence yields them.
                        AddInParameter(oCmd, param.Name, param.DbType, param.Value);
                    }
                }

                reader = ExecuteReader(oCmd);

                // act runs once per row, in reader order. With zero rows act is never called and
                // the method simply returns.
                while (reader != null && reader.Read())
                {
                    act(reader);
                }
            }
            finally
            {
                // The reader is closed only if it was actually obtained and is still open. This
                // avoids a second Close when act has already closed it.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
            }
        }


        /// <summary>
        ///  Executa uma query pra popular uma entidade
        /// </summary>
        /// <param name="sbQuery">Formula SQL</param>
        /// <param name="act">Handler para popular a entidade</param>
        protected void PopularEntidades(StringBuilder sbQuery, Action<IDataReader> act)
        {
            // This passes the builder's text on unchanged to the parameterless string overload.
            PopularEntidades(sbQuery.ToString(), act);
        }


        /// <summary>
        /// Executa uma query pra popular uma entidade
        /// </summary>
        /// <param name="strQuery">Formula SQL</param>
        /// <param name="act">Handler para popular a entidade</param>
        protected void PopularEntidades(string strQuery, Action<IDataReader> act)
        {
            // This version has the same flow as the parameterised overload but adds no parameters,
            // so the query text must be complete on its own.
            IDataReader reader = null;
            try
            {
                DbCommand oCmd = GetSqlStringCommand(strQuery);
                reader = ExecuteReader(oCmd);
                while (reader != null && reader.Read())
                {
                    act(reader);
                }
            }
            finally
            {
                // The reader is closed here whether the loop ended normally or act threw.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
            }
        } 

        #endregion

    }
}
