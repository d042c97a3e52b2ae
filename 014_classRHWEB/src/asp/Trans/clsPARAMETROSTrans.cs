/*
 * Reads and writes the PARAMETROS table through one option-driven method. CON and PES both return
 * every row, and DATE returns the server's current date and time from GETDATE(). Writes run at
 * once and return null, while reads fall through to a tail that returns a reader on a new
 * connection. Fragments are joined with Append and no line breaks, so each one must carry its own
 * leading space.
 */
using System;
using System.Data;
using System.Text;

using asp.Event;
using asp.Main;

namespace asp.Trans
{	
	/// <summary>
	/// Data access for the PARAMETROS table, keyed by the client code held in
	/// gintCodigoClientePRIDEMEX rather than by anything in the event.
	/// </summary>
	public class clsPARAMETROSTrans : clsMain 
	{
		/// <summary>
		/// Caller-supplied command or null. Only INS, UPD and DEL use it.
		/// </summary>
		private IDbCommand mcmd;

		public clsPARAMETROSTrans () : base()
		{
		}
		
		public clsPARAMETROSTrans (IDbCommand pcmd) : base()
		{
			mcmd = pcmd;
		}
		
		public IDataReader sp_PARAMETROS(string Opcao, evePARAMETROS pEvent)
		{
			StringBuilder lstrSQL = new StringBuilder();
			StringBuilder Campos = new StringBuilder();
			
			IDbCommand lcmd = gfCreateCommand(gstrType);
			lcmd.Parameters.Clear();
			
		
			// With Append, "SELECT" plus this fragment reads "SELECT  ISNULL(...)", so the leading
			// spaces are needed. nr_qtd_meses has no ISNULL, so a NULL there comes back as DBNull,
			// unlike cd_pridemex, which defaults to 0.
			Campos.Append("  ISNULL(cd_pridemex,  0) AS cd_pridemex");
			Campos.Append(", nr_qtd_meses");
			
			switch(Opcao.ToUpper().ToString())
			{
				case "PRI":
					break;
				case "ANT":
					break;
				case "PRO":
					break;
				case "ULT":
					break;
				case "CON":
				{
					lstrSQL.Append("SELECT");
					lstrSQL.Append(Campos.ToString());
					lstrSQL.Append(" FROM PARAMETROS");
					break;
				}					
				// Uses neither the table nor pEvent, and yields one row with a single unnamed
				// column.
				case "DATE":
				{
					lstrSQL.Append("SELECT");
					lstrSQL.Append(" GETDATE() ");
					break;
				}
				// Same statement as CON, and pEvent plays no part in it.
				case "PES":
				{
					lstrSQL.Append("SELECT");
					lstrSQL.Append(Campos.ToString());
					lstrSQL.Append(" FROM PARAMETROS");
					break;
				}					
				case "INS":
				{
					// With no shared command, the fresh command gets a connection. Otherwise the
					// statement is placed on mcmd itself.
					if (mcmd == null)
						lcmd.Connection = gfCreateConnection(gstrType);
					else
						lcmd = mcmd;
	
					lstrSQL.Append("INSERT INTO PARAMETROS (");
					lstrSQL.Append("  cd_pridemex");
					lstrSQL.Append(", nr_qtd_meses");
					lstrSQL.Append(") Values (");
					lstrSQL.Append("  " + gfBuildHoldParameter(gstrType, "cd_pridemex"));
					lstrSQL.Append(", " + gfBuildHoldParameter(gstrType, "nr_qtd_meses"));
					lstrSQL.Append(")");
			
					// The client code comes from gintCodigoClientePRIDEMEX, not from pEvent, so
					// every row written by this class carries the same code.
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "cd_pridemex", DbType.Int16, 0, gintCodigoClientePRIDEMEX));
					// nr_qtd_meses is the only value taken from pEvent.
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "nr_qtd_meses", DbType.Int32, 0, pEvent.pnr_qtd_meses));
					try
					{
						lcmd.CommandText = lstrSQL.ToString();		
						gfQueryExecute(lcmd);
					}
					catch (Exception exp)
					{
						throw new Exception(exp.Message, exp);
					}
					return null;
				}
				case "UPD":
				{
					lstrSQL.Append("UPDATE PARAMETROS SET");
					lstrSQL.Append("  cd_pridemex = " + gfBuildHoldParameter(gstrType, "cd_pridemex"));
					lstrSQL.Append(", nr_qtd_meses = " + gfBuildHoldParameter(gstrType, "nr_qtd_meses"));
					lstrSQL.Append(" WHERE");
					// The WHERE uses its own parameter name because cd_pridemex is already taken
					// by the SET clause, even though both hold the same value.
					lstrSQL.Append("     cd_pridemex = " + gfBuildHoldParameter(gstrType, "cdcecam"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "cd_pridemex", DbType.Int16, 0, gintCodigoClientePRIDEMEX));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "nr_qtd_meses", DbType.Int32, 0, pEvent.pnr_qtd_meses));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "cdcecam", DbType.Int16, 0, gintCodigoClientePRIDEMEX));
					try
					{
						
						lcmd.CommandText = lstrSQL.ToString();		
						// mcmd, null after the parameterless constructor, is handed to
						// gfJoinConnection before the update runs.
						gfJoinConnection(lcmd, mcmd);
						gfQueryExecute(lcmd);
					}
					catch (Exception exp)
					{
						throw new Exception(exp.Message, exp);
					}
					return null;
				}
				case "DEL":
				{
					lstrSQL.Append("DELETE PARAMETROS");
					lstrSQL.Append(" WHERE");
					// Deletes every row carrying the code in gintCodigoClientePRIDEMEX, using the
					// same cdcecam placeholder as UPD.
					lstrSQL.Append("     cd_pridemex = " + gfBuildHoldParameter(gstrType, "cdcecam"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "cdcecam", DbType.Int16, 0, gintCodigoClientePRIDEMEX));
					try
					{

						lcmd.CommandText = lstrSQL.ToString();		
						gfJoinConnection(lcmd, mcmd);
						gfQueryExecute(lcmd);
					}
					catch (Exception exp)
					{
						throw new Exception(exp.Message, exp);
					}
					return null;
				}
			}
			
			// Only CON, PES and DATE reach this point with text. A new connection is opened each
			// time, and CloseConnection is requested, so the caller must close the returned
			// reader.
			if (lstrSQL.ToString().Length > 0)
			{
				lcmd.CommandText = lstrSQL.ToString();		
				lcmd.Connection = gfCreateConnection(gstrType);
				IDataReader dr = gfGetDataReader(lcmd, CommandBehavior.CloseConnection);
				if (dr != null)
					return(dr);
			}
			return null;
		}
	}
}
