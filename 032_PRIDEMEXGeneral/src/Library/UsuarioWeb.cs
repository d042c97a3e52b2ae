/*
 * Makes sure a SQL Server login named PRIDEMEXWeb can connect to a given database, and rebuilds it
 * when it cannot. verificaUsuarioWeb builds an admin connection string (PRIDEMEXAdmin or sa) and a
 * PRIDEMEXWeb string, then probes the web login; on failure it drops the login 'WebUser', creates
 * or enables PRIDEMEXWeb, and recreates its database user with table and execute grants. Every
 * helper reads the static connection strings, connections and command, so verificaUsuarioWeb must
 * run first. The passwords come from the appSettings keys DBAdminPass and DBPass, or from the
 * senhaSA argument.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;

namespace PRIDEMEX.General.Library
{
    public class UsuarioWeb
    {
        /// <summary>
        /// One command object is reused by every helper and moved between conn and connTestaUser,
        /// so each helper sets Connection, CommandText and, where needed, Parameters before
        /// executing.
        /// </summary>
        private static SqlCommand cmd = new SqlCommand();
        private static SqlConnection conn = new SqlConnection();
        private static StringBuilder mstrQuery = new StringBuilder();
        /// <summary>
        /// Admin connection string. The fallback in criarLoginWeb can overwrite it with an
        /// integrated-security string, which criarUsuarioWeb then uses. The next call to
        /// verificaUsuarioWeb rebuilds it.
        /// </summary>
        private static string mstrConnectionString;
        private static string mstrConnectionStringTestaUser;
        private static SqlConnection connTestaUser = new SqlConnection();
        private static General.Error.ErrorTrap error = new General.Error.ErrorTrap();
        private static string _ServerName = "";
        private static string _DBName = "";

        public static void verificaUsuarioWeb(string ServerName,string DBName, string senhaSA = null)
        {
            // A null senhaSA selects PRIDEMEXAdmin with the configured password. Any other value,
            // including an empty string, connects as sa with that value.
            if (senhaSA == null)
            {
                _ServerName = ServerName;
                _DBName = DBName;
                mstrConnectionString = "Data Source = " + ServerName;
                mstrConnectionString += ";Initial Catalog = " + DBName;
                mstrConnectionString += ";User Id = PRIDEMEXAdmin";
                mstrConnectionString += ";Password = " + ConfigurationManager.AppSettings["DBAdminPass"];

                mstrConnectionStringTestaUser = "Data Source = " + ServerName;
                mstrConnectionStringTestaUser += ";Initial Catalog = " + DBName;
                mstrConnectionStringTestaUser += ";User Id = PRIDEMEXWeb";
                mstrConnectionStringTestaUser += ";Password = " + ConfigurationManager.AppSettings["DBPass"];

                // Nothing is changed when the web login already connects. Otherwise the steps run
                // in order: drop the old login, create the login, then create the user, which
                // depends on the login.
                if (!testarUsuarioWeb())
                {
                    apagarUsuarioAntigo();

                    criarLoginWeb();
                    criarUsuarioWeb(DBName);
                }
            }else
            {
               
                // Only the admin credentials change here; the web login string is built the same
                // way as in the other branch. _ServerName and _DBName are stored here too, so the
                // login step uses this database as the default.
                _ServerName = ServerName;
                _DBName = DBName;
                mstrConnectionString = "Data Source = " + ServerName;
                mstrConnectionString += ";Initial Catalog = " + DBName;
                mstrConnectionString += ";User Id = sa";
                mstrConnectionString += ";Password = " + senhaSA;

                mstrConnectionStringTestaUser = "Data Source = " + ServerName;
                mstrConnectionStringTestaUser += ";Initial Catalog = " + DBName;
                mstrConnectionStringTestaUser += ";User Id = PRIDEMEXWeb";
                mstrConnectionStringTestaUser += ";Password = " + ConfigurationManager.AppSettings["DBPass"];

                if (!testarUsuarioWeb())
                {
                    apagarUsuarioAntigo();
                    criarLoginWebViaSA();
                    criarUsuarioWeb(DBName);
                }
            }
        }

        /// <summary>
        /// Returns true only if PRIDEMEXWeb can open the database and run a trivial query; any
        /// exception, such as a login failure or a missing login, gives false.
        /// </summary>
        private static bool testarUsuarioWeb()
        {
            try
            {
                mstrQuery = new StringBuilder();
                mstrQuery.Append("select getdate()");
                connTestaUser.ConnectionString = mstrConnectionStringTestaUser;
                connTestaUser.Open();
                cmd.Connection = connTestaUser;
                cmd.CommandText = mstrQuery.ToString();
                // The query result is discarded, because only the success of opening the
                // connection and executing matters.
                cmd.ExecuteNonQuery();
                connTestaUser.Close();
                return true;
            }
            catch (Exception)
            {
                // If Open succeeded but the query failed, connTestaUser stays open here;
                // criarUsuarioWeb closes it before it rebuilds the user.
                return false;
            }

        }

        private static void criarLoginWeb()
        {
            try
            {
                mstrQuery = new StringBuilder();
                // The login is added only when it is missing, with the DBPass password and @db as
                // its default database. The ALTER then runs in every case, so an existing disabled
                // login is enabled again.
                mstrQuery.AppendLine(" if not exists(select 1 from master.dbo.syslogins where name = 'PRIDEMEXWeb')");
                mstrQuery.AppendLine("  EXEC sp_addlogin 'PRIDEMEXWeb',@senha,@db");
                mstrQuery.AppendLine(" Alter login PRIDEMEXWeb enable");
                conn.ConnectionString = mstrConnectionString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = mstrQuery.ToString();
                // The shared command may still hold parameters from an earlier call, so they are
                // cleared before @senha and @db are added.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@senha", ConfigurationManager.AppSettings["DBPass"]);
                cmd.Parameters.AddWithValue("@db", _DBName);
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                // The failure with the admin credentials is only passed to error.ErrTrap, and the
                // same script is retried with the Windows identity of the running process.
                error.ErrTrap(ex,"Criação do PRIDEMEXWeb via PRIDEMEXAdmin");
                try
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                        conn.Close();
                    // The replacement string stays in mstrConnectionString, so the following
                    // criarUsuarioWeb call also runs under integrated security.
                    mstrConnectionString = "Data Source = " + _ServerName;
                    mstrConnectionString += ";Initial Catalog = " + _DBName;
                    mstrConnectionString += ";integrated security = True;";
                    
                    mstrQuery = new StringBuilder();
                    mstrQuery.AppendLine(" if not exists(select 1 from master.dbo.syslogins where name = 'PRIDEMEXWeb')");
                    mstrQuery.AppendLine("  EXEC sp_addlogin 'PRIDEMEXWeb',@senha,@db");
                    mstrQuery.AppendLine(" Alter login PRIDEMEXWeb enable");
                    conn.ConnectionString = mstrConnectionString;
                    conn.Open();
                    cmd.Connection = conn;
                    cmd.CommandText = mstrQuery.ToString();
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@senha", ConfigurationManager.AppSettings["DBPass"]);
                    cmd.Parameters.AddWithValue("@db", _DBName);
                    cmd.ExecuteNonQuery();
                    conn.Close();

                }
                catch (Exception ex2)
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                        conn.Close();
                    error.ErrTrap(ex2,"Criação do PRIDEMEXWeb via WindowsAuthentication");
                    // When both attempts fail, the caller gets a new exception whose inner
                    // exception is the second failure. The first failure is reported only through
                    // ErrTrap.
                    throw new Exception("Acesso Negado ao criar PRIDEMEXWeb",ex2);
                }

            }
        }

        /// <summary>
        /// There is no try/catch here, so any SQL error goes up through verificaUsuarioWeb to its
        /// caller. The whole script is sent as one batch.
        /// </summary>
        private static void criarUsuarioWeb(string DBName)
        {
            if (connTestaUser.State == System.Data.ConnectionState.Open)
                connTestaUser.Close();

            mstrQuery = new StringBuilder();

            // Append without a line break joins the IF and the EXEC on one line. The IF still
            // governs only the single following statement, which drops an existing database user
            // so that it can be recreated with fresh grants.
            mstrQuery.Append("IF EXISTS(SELECT * FROM SYSUSERS WHERE name = 'PRIDEMEXWeb')");
            mstrQuery.AppendLine("	EXEC SP_DROPUSER 'PRIDEMEXWeb'");

            mstrQuery.AppendLine("	DECLARE @NOME VARCHAR(500)");
            mstrQuery.AppendLine("	DECLARE U_Cursor CURSOR FOR");
            // The cursor lists stored procedures ('P') and scalar functions ('FN'). Its loop
            // further down grants EXECUTE on each name.
            mstrQuery.AppendLine("	Select name from sysobjects where xtype in ('P','FN') and category <> 2");
            mstrQuery.AppendLine("	OPEN U_Cursor");

            mstrQuery.Append("IF NOT EXISTS(SELECT * FROM MASTER.DBO.SYSLOGINS WHERE name = 'PRIDEMEXWeb')");
            mstrQuery.AppendLine("	BEGIN");
            // The login is added again here only if it is still missing, so this script also works
            // after the login step.
            mstrQuery.AppendLine("	EXEC sp_addlogin 'PRIDEMEXWeb',@senha,@db");
            mstrQuery.AppendLine("	END");

            mstrQuery.AppendLine("	EXEC sp_grantdbaccess 'PRIDEMEXWeb'");
            // sp_msforeachtable runs the GRANT once per table, replacing ? with each table's name.
            mstrQuery.AppendLine("	EXEC sp_msforeachtable 'GRANT SELECT, INSERT, UPDATE, DELETE ON ? TO PRIDEMEXWeb'");

            mstrQuery.AppendLine("	FETCH NEXT FROM U_Cursor INTO @NOME");
            mstrQuery.AppendLine("	WHILE @@FETCH_STATUS = 0");
            mstrQuery.AppendLine("	BEGIN");
            // GRANT does not take the object name from a variable, so the statement is built as a
            // string and run through EXEC for each fetched name.
            mstrQuery.AppendLine("	    EXEC('grant execute on ' + @Nome + ' to PRIDEMEXWeb')");
            mstrQuery.AppendLine("	    FETCH NEXT FROM U_Cursor INTO @NOME");
            mstrQuery.AppendLine("	END");
            mstrQuery.AppendLine("	CLOSE U_Cursor");
            mstrQuery.AppendLine("	DEALLOCATE U_Cursor");
            conn.ConnectionString = mstrConnectionString;
            conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = mstrQuery.ToString();
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@senha", ConfigurationManager.AppSettings["DBPass"]);
            // A null DBName is sent as SQL NULL rather than left out, so the @db reference in the
            // script still has a bound parameter.
            cmd.Parameters.AddWithValue("@db", (object)DBName ?? DBNull.Value);
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Used on the sa path. It has no integrated-security fallback; a failure closes the
        /// connection and rethrows.
        /// </summary>
        private static void criarLoginWebViaSA()
        {
            try
            {
                mstrQuery = new StringBuilder();
                mstrQuery.AppendLine(" if not exists(select 1 from master.dbo.syslogins where name = 'PRIDEMEXWeb')");
                mstrQuery.AppendLine("  EXEC sp_addlogin 'PRIDEMEXWeb',@senha,@db");
                mstrQuery.AppendLine(" Alter login PRIDEMEXWeb enable");
                conn.ConnectionString = mstrConnectionString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = mstrQuery.ToString();
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@senha", ConfigurationManager.AppSettings["DBPass"]);
                cmd.Parameters.AddWithValue("@db", _DBName);
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (conn.State == System.Data.ConnectionState.Open)
                    conn.Close();
                throw ex;
            }

        }

        /// <summary>
        /// Removes the login 'WebUser' if present. Any error is swallowed after closing the
        /// connection, so the login and user creation still proceed.
        /// </summary>
        private static void apagarUsuarioAntigo()
        {
            try
            {
                mstrQuery = new StringBuilder();
                mstrQuery.AppendLine("if exists(select 1 from master.dbo.syslogins where name = 'WebUser')");
                mstrQuery.AppendLine("  EXEC sp_droplogin 'WebUser'");
                conn.ConnectionString = mstrConnectionString;
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = mstrQuery.ToString();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch(Exception)
            {
                if (conn.State == System.Data.ConnectionState.Open)
                    conn.Close();
            }
        }

    }
}
