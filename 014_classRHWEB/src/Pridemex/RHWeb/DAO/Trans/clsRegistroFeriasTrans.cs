/*
 * Builds and runs SQL against the RegistroFerias table through one method that picks a statement
 * from an option code and takes its values from an eveRegistroFerias event. The read options (CON,
 * PES, PES_POR_MATRICULA) only assemble text and parameters inside the switch, then fall through
 * to a shared tail that opens a new connection and returns a data reader. The write options (INS,
 * UPD, DEL) execute inside their own case and return null. The command given to the second
 * constructor is kept in mcmd, and only the write options consult it.
 */
using System;
using System.Data;
using System.Text;

using Pridemex.RHWeb.DAO.Event;
using asp.Main;

namespace Pridemex.RHWeb.DAO.Trans
{	
	public class clsRegistroFeriasTrans : clsMain 
	{
		/// <summary>
		/// Caller-supplied command, null after the parameterless constructor. INS runs its
		/// statement on this very object when it is set, UPD and DEL pass it to gfJoinConnection,
		/// and the read options never look at it.
		/// </summary>
		private IDbCommand mcmd;

		public clsRegistroFeriasTrans () : base()
		{
		}
		
		public clsRegistroFeriasTrans (IDbCommand pcmd) : base()
		{
			mcmd = pcmd;
		}
		
		/// <summary>
		/// Returns a reader for CON, PES and PES_POR_MATRICULA and null for every other option.
		/// Opcao is compared after ToUpper, so "pes" and "PES" behave alike, and a null Opcao
		/// throws before any SQL is built.
		/// </summary>
		public IDataReader sp_RegistroFerias(string Opcao, eveRegistroFerias pEvent)
		{
			StringBuilder lstrSQL = new StringBuilder();
			StringBuilder Campos = new StringBuilder();
			
			IDbCommand lcmd = gfCreateCommand(gstrType);
			lcmd.Parameters.Clear();
			
		
			// Shared select list, one column per line, each starting with a comma except the
			// first. ISNULL replaces a NULL with 0 converted to the column's own type, so these
			// columns never come back as DBNull.
			Campos.AppendLine("  ISNULL(id_RegistroFerias,  0) AS id_RegistroFerias");
			Campos.AppendLine(", ISNULL(dt_PeriodoDe,  0) AS dt_PeriodoDe");
			Campos.AppendLine(", ISNULL(dt_PeriodoAte,  0) AS dt_PeriodoAte");
			Campos.AppendLine(", ISNULL(qtd_MaxDias,  0) AS qtd_MaxDias");
			Campos.AppendLine(", ISNULL(qtd_DiasConcedidos,  0) AS qtd_DiasConcedidos");
			Campos.AppendLine(", ISNULL(qtd_SaldoDias,  0) AS qtd_SaldoDias");
			Campos.AppendLine(", ISNULL(qtd_Ausencias,  0) AS qtd_Ausencias");
			Campos.AppendLine(", ISNULL(id_Matricula,  0) AS id_Matricula");
			Campos.AppendLine(", ISNULL(ds_Observacao,  0) AS ds_Observacao");
			Campos.AppendLine(", ISNULL(cd_Situacao,  0) AS cd_Situacao");
			
			switch(Opcao.ToUpper().ToString())
			{
				// These four options build no SQL, so they reach the tail with an empty builder
				// and the method returns null, as it does for any option not listed.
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
					lstrSQL.AppendLine(" FROM RegistroFerias");
					break;
				}					
				case "PES":
				{
					lstrSQL.AppendLine("SELECT");
					lstrSQL.AppendLine(Campos.ToString());
					lstrSQL.AppendLine(" FROM RegistroFerias");
					lstrSQL.AppendLine(" WHERE");
					// The placeholder name must match the name later given to gfCreateParameter.
					// This pairing by name holds in every case below.
					lstrSQL.AppendLine("     id_RegistroFerias = " + gfBuildHoldParameter(gstrType, "idRegistroFerias"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "idRegistroFerias", DbType.Int32, 0, pEvent.pid_RegistroFerias));
					break;
				}					
				case "PES_POR_MATRICULA":
				{
					lstrSQL.AppendLine("SELECT");
					lstrSQL.AppendLine(Campos.ToString());
					// Adds a computed situacao label after the shared columns. Codes 0 to 3 map to
					// the four texts, and any other code or a NULL cd_situacao yields NULL because
					// no branch has an ELSE. For example, cd_situacao = 1 gives 'Aguardando
					// Aprovação'.
					lstrSQL.AppendLine(",case when cd_situacao = 0 then 'Disponível' else case when cd_situacao = 1 then 'Aguardando Aprovação' else case when cd_situacao = 2 then 'concluído/Aprovado' else case when cd_situacao = 3 then 'Reprovado' end end end end as situacao");
					lstrSQL.AppendLine(" FROM RegistroFerias");
					lstrSQL.AppendLine(" WHERE");
					lstrSQL.AppendLine("     id_Matricula = " + gfBuildHoldParameter(gstrType, "idMatricula"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "idMatricula", DbType.Int32, 0, pEvent.pid_Matricula));
					break;
				}					
				case "INS":
				{
					// With no shared command, the fresh command gets its own connection. Otherwise
					// the fresh command is dropped, and the statement and parameters are placed on
					// mcmd itself, replacing its CommandText.
					if (mcmd == null)
						lcmd.Connection = gfCreateConnection(gstrType);
					else
						lcmd = mcmd;
	
					// id_RegistroFerias is written from pEvent. ds_Observacao and cd_Situacao are
					// not in the column list, so this statement does not write them.
					lstrSQL.AppendLine("INSERT INTO RegistroFerias (");
					lstrSQL.AppendLine("  id_RegistroFerias");
					lstrSQL.AppendLine(", dt_PeriodoDe");
					lstrSQL.AppendLine(", dt_PeriodoAte");
					lstrSQL.AppendLine(", qtd_MaxDias");
					lstrSQL.AppendLine(", qtd_DiasConcedidos");
					lstrSQL.AppendLine(", qtd_SaldoDias");
					lstrSQL.AppendLine(", qtd_Ausencias");
					lstrSQL.AppendLine(", id_Matricula");
					lstrSQL.AppendLine(") Values (");
					lstrSQL.AppendLine("  " + gfBuildHoldParameter(gstrType, "id_RegistroFerias"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "dt_PeriodoDe"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "dt_PeriodoAte"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "qtd_MaxDias"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "qtd_DiasConcedidos"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "qtd_SaldoDias"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "qtd_Ausencias"));
					lstrSQL.AppendLine(", " + gfBuildHoldParameter(gstrType, "id_Matricula"));
					lstrSQL.AppendLine(")");
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "id_RegistroFerias", DbType.Int32, 0, pEvent.pid_RegistroFerias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dt_PeriodoDe", DbType.DateTime, 0, pEvent.pdt_PeriodoDe));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dt_PeriodoAte", DbType.DateTime, 0, pEvent.pdt_PeriodoAte));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "qtd_MaxDias", DbType.Int32, 0, pEvent.pqtd_MaxDias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "qtd_DiasConcedidos", DbType.Int32, 0, pEvent.pqtd_DiasConcedidos));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "qtd_SaldoDias", DbType.Int32, 0, pEvent.pqtd_SaldoDias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "qtd_Ausencias", DbType.Int32, 0, pEvent.pqtd_Ausencias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "id_Matricula", DbType.Int32, 0, pEvent.pid_Matricula));
					// A failure is rethrown as a plain Exception with the same message and the
					// original as InnerException. Callers that need a provider-specific exception
					// type must look at InnerException. UPD and DEL wrap errors the same way.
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
					// Every non-key column is overwritten from pEvent, including ds_Observacao and
					// cd_Situacao, so the event must carry all values, not only the changed ones.
					lstrSQL.AppendLine("UPDATE RegistroFerias SET");
					lstrSQL.AppendLine(" dt_PeriodoDe = " + gfBuildHoldParameter(gstrType, "dt_PeriodoDe"));
					lstrSQL.AppendLine(", dt_PeriodoAte = " + gfBuildHoldParameter(gstrType, "dt_PeriodoAte"));
					lstrSQL.AppendLine(", qtd_MaxDias = " + gfBuildHoldParameter(gstrType, "qtd_MaxDias"));
					lstrSQL.AppendLine(", qtd_DiasConcedidos = " + gfBuildHoldParameter(gstrType, "qtd_DiasConcedidos"));
					lstrSQL.AppendLine(", qtd_SaldoDias = " + gfBuildHoldParameter(gstrType, "qtd_SaldoDias"));
					lstrSQL.AppendLine(", qtd_Ausencias = " + gfBuildHoldParameter(gstrType, "qtd_Ausencias"));
					lstrSQL.AppendLine(", id_Matricula = " + gfBuildHoldParameter(gstrType, "id_Matricula"));
					lstrSQL.AppendLine(", ds_Observacao = " + gfBuildHoldParameter(gstrType, "dsObservacao"));
					lstrSQL.AppendLine(", cd_Situacao = " + gfBuildHoldParameter(gstrType, "cdSituacao"));
					lstrSQL.AppendLine(" WHERE");
					lstrSQL.AppendLine("     id_RegistroFerias = " + gfBuildHoldParameter(gstrType, "idRegistroFerias"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "id_RegistroFerias", DbType.Int32, 0, pEvent.pid_RegistroFerias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dt_PeriodoDe", DbType.DateTime, 0, pEvent.pdt_PeriodoDe));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dt_PeriodoAte", DbType.DateTime, 0, pEvent.pdt_PeriodoAte));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "qtd_MaxDias", DbType.Int32, 0, pEvent.pqtd_MaxDias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "qtd_DiasConcedidos", DbType.Int32, 0, pEvent.pqtd_DiasConcedidos));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "qtd_SaldoDias", DbType.Int32, 0, pEvent.pqtd_SaldoDias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "qtd_Ausencias", DbType.Int32, 0, pEvent.pqtd_Ausencias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "id_Matricula", DbType.Int32, 0, pEvent.pid_Matricula));
			
					// The WHERE clause refers to idRegistroFerias. This parameter and the two that
					// only UPD writes are added after the column parameters.
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "idRegistroFerias", DbType.Int32, 0, pEvent.pid_RegistroFerias));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "dsObservacao", DbType.String, 0, pEvent.pds_Observacao));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "cdSituacao", DbType.Int32, 0, pEvent.pcd_Situacao));
					try
					{
						
						lcmd.CommandText = lstrSQL.ToString();		
						// Unlike INS, UPD keeps the fresh command and passes mcmd, possibly null,
						// to gfJoinConnection before running it.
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
					// Removes rows whose id_RegistroFerias equals pEvent.pid_RegistroFerias.
					lstrSQL.AppendLine("DELETE RegistroFerias");
					lstrSQL.AppendLine(" WHERE");
					lstrSQL.AppendLine("     id_RegistroFerias = " + gfBuildHoldParameter(gstrType, "idRegistroFerias"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "idRegistroFerias", DbType.Int32, 0, pEvent.pid_RegistroFerias));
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
			
			// Only the read options reach this point with text, because the write options have
			// already returned. The connection is always a new one, whatever mcmd holds.
			// CloseConnection is requested so that closing the reader can close the connection, so
			// the caller owns the reader and must close it.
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
