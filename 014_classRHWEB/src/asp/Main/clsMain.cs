using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace asp.Main
{
	/// <summary>
	/// Base of the table classes: the site's database (AppSettings SrvName/DbName, login DBUser/DBPass)
	/// over SQL Server, "@name" placeholders, the client code from AppSettings Pridemex.
	/// </summary>
	public class clsMain
	{
		protected string gstrType = "sql";
		protected int gintCodigoClientePRIDEMEX = Convert.ToInt32(ConfigurationManager.AppSettings["Pridemex"]);

		protected IDbConnection gfCreateConnection(string type)
		{
			var s = ConfigurationManager.AppSettings;
			var conn = new SqlConnection("Data Source=" + s["SrvName"] + ";Initial Catalog=" + s["DbName"] +
				";User Id=" + s["DBUser"] + ";Password=" + s["DBPass"]);
			conn.Open();
			return conn;
		}

		/// <summary>A connection of its own for cmd, or the caller's connection and transaction when its command was handed in.</summary>
		protected void gfJoinConnection(IDbCommand cmd, IDbCommand callerCmd)
		{
			if (callerCmd == null)
				cmd.Connection = gfCreateConnection(gstrType);
			else
			{
				cmd.Connection = callerCmd.Connection;
				cmd.Transaction = callerCmd.Transaction;
			}
		}

		protected IDbCommand gfCreateCommand(string type)
		{
			return new SqlCommand();
		}

		protected string gfBuildHoldParameter(string type, string name)
		{
			return "@" + name;
		}

		protected IDataParameter gfCreateParameter(string type, string name, DbType dbType, int size, object value)
		{
			var p = new SqlParameter("@" + name, value ?? DBNull.Value) { DbType = dbType };
			if (size > 0) p.Size = size;
			return p;
		}

		/// <summary>Runs the command; a connection of its own (no transaction) is closed afterwards.</summary>
		protected void gfQueryExecute(IDbCommand cmd)
		{
			cmd.ExecuteNonQuery();
			if (cmd.Transaction == null) cmd.Connection.Close();
		}

		/// <summary>The reader of the command's rows: empty, not null, when no row matches.</summary>
		protected IDataReader gfGetDataReader(IDbCommand cmd, CommandBehavior behavior)
		{
			return cmd.ExecuteReader(behavior);
		}
	}
}
