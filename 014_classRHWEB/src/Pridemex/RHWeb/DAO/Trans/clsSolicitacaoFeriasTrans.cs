/*
 * Builds and runs SQL against the SolicitacaoFerias table in the same option-driven way. Read
 * options assemble a SELECT and fall through to a tail that returns a reader on a new connection,
 * while INS, UPD and DEL execute at once and return null. A row inserted by INS has both approval
 * flags NULL, so it is listed by PES_PENDENTES_RH. Once fl_AprovadoRH is 1 and fl_AprovadoGestor
 * is still NULL, it is listed by PES_PENDENTES_GESTOR. The motive texts are written only when
 * non-empty, so the column list, the value list and the parameters test the same conditions and
 * must be changed together.
 */
using System;
using System.Data;
using System.Text;

using Pridemex.RHWeb.DAO.Event;
using asp.Main;

namespace Pridemex.RHWeb.DAO.Trans
{	
	public class clsSolicitacaoFeriasTrans : clsMain 
	{
		/// <summary>
		/// Caller-supplied command or null. INS runs on it directly, UPD and DEL pass it to
		/// gfJoinConnection, and the reads ignore it.
		/// </summary>
		private IDbCommand mcmd;

		public clsSolicitacaoFeriasTrans () : base()
		{
		}
		
		public clsSolicitacaoFeriasTrans (IDbCommand pcmd) : base()
		{
			mcmd = pcmd;
		}
		
		public IDataReader sp_SolicitacaoFerias(string Opcao, eveSolicitacaoFerias pEvent)
		{
			StringBuilder lstrSQL = new StringBuilder();
			StringBuilder Campos = new StringBuilder();
			
			IDbCommand lcmd = gfCreateCommand(gstrType);
			lcmd.Parameters.Clear();
			
		
			// Numeric and flag columns default to 0 and text columns to an empty string. A NULL
			// approval flag therefore reads back as 0, the same as a stored false. The pending
			// queries filter on the raw columns, which still tell the two apart.
			Campos.AppendLine("  ISNULL(id_SolicitacaoFerias,  0) AS id_SolicitacaoFerias");
			Campos.AppendLine(", ISNULL(id_RegistroFerias,  0) AS id_RegistroFerias");
			Campos.AppendLine(", ISNULL(dt_PeriodoSolicitadoDe,  0) AS dt_PeriodoSolicitadoDe");
			Campos.AppendLine(", ISNULL(dt_PeriodoSolicitadoAte,  0) AS dt_PeriodoSolicitadoAte");
			Campos.AppendLine(", ISNULL(fl_AprovadoRH,  0) AS fl_AprovadoRH");
			Campos.AppendLine(", ISNULL(fl_AprovadoGestor,  0) AS fl_AprovadoGestor");
			Campos.AppendLine(", ISNULL(ds_MotivoReprovacaoRH,  '') AS ds_MotivoReprovacaoRH");
			Campos.AppendLine(", ISNULL(ds_MotivoReprovacaoGestor,  '') AS ds_MotivoReprovacaoGestor");
			Campos.AppendLine(", ISNULL(nm_Funcionario,  '') AS nm_Funcionario");
			
			switch(Opcao.ToUpper().ToString())
			{
				// These options build no SQL, so the method returns null, as it does for any
				// unlisted option.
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
					lstrSQL.AppendLine("SELECT");
					lstrSQL.AppendLine(Campos.ToString());
					lstrSQL.AppendLine(" FROM SolicitacaoFerias");
					break;
				}					
				case "PES":
				{
					lstrSQL.AppendLine("SELECT");
					lstrSQL.AppendLine(Campos.ToString());
					lstrSQL.AppendLine(" FROM SolicitacaoFerias");
					lstrSQL.AppendLine(" WHERE");
					lstrSQL.AppendLine("     id_SolicitacaoFerias = " + gfBuildHoldParameter(gstrType, "idSolicitacaoFerias"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "idSolicitacaoFerias", DbType.Int32, 0, pEvent.pid_SolicitacaoFerias));
					break;
				}					
				case "PES_PENDENTES_RH":
				{
					lstrSQL.AppendLine("SELECT");
					lstrSQL.AppendLine(Campos.ToString());
					lstrSQL.AppendLine(" FROM SolicitacaoFerias");
					lstrSQL.AppendLine(" WHERE");					
					// The test is IS NULL, not = 0, so only requests with no RH value at all are
					// listed, not those whose flag is stored as false.
					lstrSQL.AppendLine("     fl_aprovadoRH is null ");
					break;
				}
				case "PES_PENDENTES_GESTOR":
				{
					lstrSQL.AppendLine("SELECT");
					lstrSQL.AppendLine(Campos.ToString());
					lstrSQL.AppendLine(" FROM SolicitacaoFerias");
					lstrSQL.AppendLine(" WHERE");					
					// Lists rows whose fl_AprovadoRH is 1 and whose fl_AprovadoGestor is still
					// NULL. Rows with fl_AprovadoRH NULL or 0 are excluded.
					lstrSQL.AppendLine("     fl_aprovadoRH = 1 and fl_aprovadoGestor is null");
					break;
				}
				case "INS":
				{
					// With no shared command, the fresh command gets a connection. Otherwise the
					// statement and parameters go onto mcmd itself.
					if (mcmd == null)
						lcmd.Connection = gfCreateConnection(gstrType);
					else
						lcmd = mcmd;
	
					// id_SolicitacaoFerias is not in the column list, so this statement does not
					// write it.
					lstrSQL.AppendLine("INSERT INTO SolicitacaoFerias (");
					lstrSQL.AppendLine(" id_RegistroFerias");
					lstrSQL.AppendLine(", dt_PeriodoSolicitadoDe");
					lstrSQL.AppendLine(", dt_PeriodoSolicitadoAte");
					lstrSQL.AppendLine(", fl_AprovadoRH");
					lstrSQL.AppendLine(", fl_AprovadoGestor");
					// A motive is included only when it differs from the empty string, and a null
					// motive also differs, so it is included too. For example, an RH motive "x"
					// with a Gestor motive "" gives seven columns and seven placeholders.
					if (pEvent.pds_MotivoReprovacaoRH != "")
					{
						lstrSQL.AppendLine(", ds_MotivoReprovacaoRH");
					}
					if (pEvent.pds_MotivoReprovacaoGestor != "")
					{
						lstrSQL.AppendLine(", ds_MotivoReprovacaoGestor");
					}
					lstrSQL.AppendLine(", nm_Funcionario");
					lstrSQL.AppendLine(") Values (");
					lstrSQL.AppendLine(" " + gfBuildHoldParameter(gstrType, "id_RegistroFerias"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "dt_PeriodoSolicitadoDe"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "dt_PeriodoSolicitadoAte"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "fl_AprovadoRH"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "fl_AprovadoGestor"));
					if (pEvent.pds_MotivoReprovacaoRH != "")
					{
						lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "ds_MotivoReprovacaoRH"));
					}
					if (pEvent.pds_MotivoReprovacaoGestor != "")
					{
						lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "ds_MotivoReprovacaoGestor"));
					}
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "nm_Funcionario"));
					lstrSQL.AppendLine(")");
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "id_SolicitacaoFerias", DbType.Int32, 0, pEvent.pid_SolicitacaoFerias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "id_RegistroFerias", DbType.Int32, 0, pEvent.pid_RegistroFerias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dt_PeriodoSolicitadoDe", DbType.DateTime, 0, pEvent.pdt_PeriodoSolicitadoDe));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dt_PeriodoSolicitadoAte", DbType.DateTime, 0, pEvent.pdt_PeriodoSolicitadoAte));
					// Both flags are inserted as DBNull, whatever the event holds, which is what
					// puts a new row under PES_PENDENTES_RH.
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "fl_AprovadoRH", DbType.Boolean, 0, DBNull.Value));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "fl_AprovadoGestor", DbType.Boolean, 0, DBNull.Value));
					if (pEvent.pds_MotivoReprovacaoRH != "")
					{
						// Text parameters are declared with size 200.
						lcmd.Parameters.Add(gfCreateParameter(gstrType, "ds_MotivoReprovacaoRH", DbType.String, 200, pEvent.pds_MotivoReprovacaoRH));
					}
					if (pEvent.pds_MotivoReprovacaoGestor != "")
					{
						lcmd.Parameters.Add(gfCreateParameter(gstrType, "ds_MotivoReprovacaoGestor", DbType.String, 200, pEvent.pds_MotivoReprovacaoGestor));
					}
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "nm_Funcionario", DbType.String, 200, pEvent.pnm_funcionario));
					try
					{
						lcmd.CommandText = lstrSQL.ToString();		
						gfQueryExecute(lcmd);
					}
					catch (Exception exp)
					{
						// The failure is rethrown as a plain Exception carrying the original as
						// InnerException.
						throw new Exception(exp.Message, exp);
					}
					return null;
				}
				case "UPD":
				{
					// Only id_RegistroFerias, the two dates and fl_AprovadoRH are always set, and
					// nm_Funcionario is never changed. The Gestor flag and the motives are set
					// only when present, so an absent one keeps its stored value instead of being
					// cleared.
					lstrSQL.AppendLine("UPDATE SolicitacaoFerias SET");
					lstrSQL.AppendLine(" id_RegistroFerias = " + gfBuildHoldParameter(gstrType, "id_RegistroFerias"));
					lstrSQL.AppendLine(", dt_PeriodoSolicitadoDe = " + gfBuildHoldParameter(gstrType, "dt_PeriodoSolicitadoDe"));
					lstrSQL.AppendLine(", dt_PeriodoSolicitadoAte = " + gfBuildHoldParameter(gstrType, "dt_PeriodoSolicitadoAte"));
					lstrSQL.AppendLine(", fl_AprovadoRH = " + gfBuildHoldParameter(gstrType, "fl_AprovadoRH"));
					if (pEvent.pfl_AprovadoGestor != null)
					{
						lstrSQL.AppendLine(", fl_AprovadoGestor = " + gfBuildHoldParameter(gstrType, "fl_AprovadoGestor"));
					}
					if (pEvent.pds_MotivoReprovacaoRH != "")
					{
						lstrSQL.AppendLine(", ds_MotivoReprovacaoRH = " + gfBuildHoldParameter(gstrType, "ds_MotivoReprovacaoRH"));
					}
					if (pEvent.pds_MotivoReprovacaoGestor != "")
					{
						lstrSQL.AppendLine(", ds_MotivoReprovacaoGestor = " + gfBuildHoldParameter(gstrType, "ds_MotivoReprovacaoGestor"));
					}
					lstrSQL.AppendLine(" WHERE");
					lstrSQL.AppendLine("     id_SolicitacaoFerias = " + gfBuildHoldParameter(gstrType, "idSolicitacaoFerias"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "id_RegistroFerias", DbType.Int32, 0, pEvent.pid_RegistroFerias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dt_PeriodoSolicitadoDe", DbType.DateTime, 0, pEvent.pdt_PeriodoSolicitadoDe));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dt_PeriodoSolicitadoAte", DbType.DateTime, 0, pEvent.pdt_PeriodoSolicitadoAte));
					// A Gestor value of true forces fl_AprovadoRH to true; otherwise the event's
					// RH value is written as it is. For example, Gestor true with RH null writes
					// RH true. Gestor false with RH true writes RH true and Gestor false. Gestor
					// null with RH false writes RH false and leaves Gestor unchanged.
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "fl_AprovadoRH", DbType.Boolean, 0, (pEvent.pfl_AprovadoGestor == true) ? true : pEvent.pfl_AprovadoRH));
					// Same tests as in the SET clause, so each placeholder and its parameter
					// appear together or not at all.
					if (pEvent.pfl_AprovadoGestor != null)
					{
						lcmd.Parameters.Add(gfCreateParameter(gstrType, "fl_AprovadoGestor", DbType.Boolean, 0, pEvent.pfl_AprovadoGestor));
					}
					if (pEvent.pds_MotivoReprovacaoRH != "")
					{
						lcmd.Parameters.Add(gfCreateParameter(gstrType, "ds_MotivoReprovacaoRH", DbType.String, 200, pEvent.pds_MotivoReprovacaoRH));
					}
					if (pEvent.pds_MotivoReprovacaoGestor != "")
					{
						lcmd.Parameters.Add(gfCreateParameter(gstrType, "ds_MotivoReprovacaoGestor", DbType.String, 200, pEvent.pds_MotivoReprovacaoGestor));
					}
					
					// Key for the WHERE clause, added after the optional parameters.
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "idSolicitacaoFerias", DbType.Int32, 0, pEvent.pid_SolicitacaoFerias));
					try
					{
						
						lcmd.CommandText = lstrSQL.ToString();		
						// UPD and DEL keep the fresh command and pass mcmd, possibly null, to
						// gfJoinConnection before executing.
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
					// Removes the request whose id_SolicitacaoFerias equals
					// pEvent.pid_SolicitacaoFerias.
					lstrSQL.AppendLine("DELETE SolicitacaoFerias");
					lstrSQL.AppendLine(" WHERE");
					lstrSQL.AppendLine("     id_SolicitacaoFerias = " + gfBuildHoldParameter(gstrType, "idSolicitacaoFerias"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "idSolicitacaoFerias", DbType.Int32, 0, pEvent.pid_SolicitacaoFerias));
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
			
			// Only the read options reach this point with text. A new connection is always opened,
			// and CloseConnection is requested, so the caller must close the returned reader.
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
