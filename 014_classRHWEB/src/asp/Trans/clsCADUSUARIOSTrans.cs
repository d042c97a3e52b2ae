/*
 * Builds and runs SQL for the CADUSUARIOS table, choosing the statement by the option code passed
 * to sp_CADUSUARIOS and taking column values from an eveCADUSUARIOS. Query options only assemble a
 * SELECT and fall through to a shared tail, which opens a new connection and returns a reader.
 * Insert, update and delete options execute inside their own case and return null. Values travel
 * as named parameters: gfBuildHoldParameter gives the placeholder text and gfCreateParameter gives
 * the parameter object, both called with gstrType and the same name. A command passed to the
 * constructor changes how writes run: INS uses it directly, and UPD, UPD_2 and DEL hand it to
 * gfJoinConnection.
 */
using System.Data;
using System.Text;
using asp.Event;
using asp.Main;

namespace asp.Trans
{
	public class clsCADUSUARIOSTrans : clsMain
	{
		/// <summary>
		/// Command supplied by the second constructor. It stays null after the parameterless one,
		/// and then INS opens its own connection.
		/// </summary>
		private IDbCommand mcmd;
		 public clsCADUSUARIOSTrans()	
		{
		}
		public clsCADUSUARIOSTrans (IDbCommand pcmd)
		{
			this.mcmd = pcmd;
		}
		/// <summary>
		/// Returns an open reader for the query options and null for every other option, including
		/// the four navigation codes and any unrecognized code. Opcao is upper-cased first, so
		/// "con" and "CON" both match, and a null Opcao throws before any SQL is built.
		/// </summary>
		public IDataReader sp_CADUSUARIOS(string Opcao, asp.Event.eveCADUSUARIOS pEvent)
		{
	
			System.Text.StringBuilder sSQL = new StringBuilder();
	
			System.Text.StringBuilder sColumns = new StringBuilder();
	
			// A fresh command for this call. Its parameter list is cleared before an option adds
			// its own parameters.
			IDbCommand lcmd = gfCreateCommand(gstrType);
	
			lcmd.Parameters.Clear();
	
			//1. Monta SELECT generica
			sColumns.Append("  ID_CODIGO");
			sColumns.Append(", DC_CPF");
			sColumns.Append(", DC_LOGIN");
			sColumns.Append(", DC_SENHA");
			sColumns.Append(", DC_NOMECOMPLETO");
			sColumns.Append(", DT_DATANASC");
			sColumns.Append(", DC_EMAIL");
	
			switch(Opcao.ToUpper().ToString())
			{
				// The four navigation options build no SQL. sSQL stays empty, so the method
				// reaches the final return null without touching the database.
				case "PRI":  //Primeiro registro
				{
					break;
				}

				case "ANT":  //Registro anterior
				{
					break;
				}

				case "PRO":  //Proximo registro
				{
					break;
				}

				case "ULT":  //Ultimo registro
				{
					break;
				}

				// The only option with no WHERE clause and no parameters. Rows come back sorted by
				// DC_LOGIN.
				case "CON":  //Listar todos os registros
				{
					//3. Monta SELECT generico
					sSQL.Append("SELECT");
					sSQL.Append(sColumns.ToString());

					sSQL.Append(" FROM CADUSUARIOS");
			
					//5. Monta ordenacao
					sSQL.Append(" ORDER BY DC_LOGIN");
			
					break;
				}

				case "PES":  //Selecionar um registro
				{
					//4. Monta SELECT generico
					sSQL.Append("SELECT");
					sSQL.Append(sColumns.ToString());
					sSQL.Append(" FROM CADUSUARIOS");
					sSQL.Append(" WHERE");
					// The placeholder name IDCODIGO must match the name of the parameter added on
					// the next line, or the value is not bound.
					sSQL.Append("     ID_CODIGO = " + gfBuildHoldParameter(gstrType, "IDCODIGO"));
				
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "IDCODIGO", DbType.String, 0, pEvent.pID_CODIGO));
					
					break;	
				}
					
				case "PES_POR_CPF":  //Selecionar um registro
				{
					//4. Monta SELECT generico
					sSQL.Append("SELECT");
					sSQL.Append(sColumns.ToString());
					sSQL.Append(" FROM CADUSUARIOS");
					sSQL.Append(" WHERE");
					sSQL.Append("     DC_CPF = " + gfBuildHoldParameter(gstrType, "DCCPF"));
				
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DCCPF", DbType.String, 0, pEvent.pDC_CPF));
					
					break;	
				}

				case "PES_LOGIN":  //Selecionar um registro
				{
					//4. Monta SELECT generico
					sSQL.Append("SELECT");
					sSQL.Append(sColumns.ToString());
					sSQL.Append(" FROM CADUSUARIOS");
					sSQL.Append(" WHERE");
					sSQL.Append(" DC_LOGIN = " + gfBuildHoldParameter(gstrType, "DCLOGIN"));
					
				    lcmd.Parameters.Add(gfCreateParameter(gstrType, "DCLOGIN", DbType.String, 50, pEvent.pDC_LOGIN));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DCSENHA", DbType.String, 40, pEvent.pDC_SENHA));

					break;	
				}

				// Builds the same SELECT as PES_LOGIN and PES_LOGIN_NAO_VALIDA_SENHA, filtering on
				// DC_LOGIN alone. The three options differ only in the parameters attached.
				case "PES_LOGIN2":  //Selecionar um registro
				{
					//4. Monta SELECT generico
					sSQL.Append("SELECT");
					sSQL.Append(sColumns.ToString());
					sSQL.Append(" FROM CADUSUARIOS");
					sSQL.Append(" WHERE");
					sSQL.Append(" DC_LOGIN = " + gfBuildHoldParameter(gstrType, "DCLOGIN"));

					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DCLOGIN", DbType.String, 50, pEvent.pDC_LOGIN));

					break;
				}

				case "PES_LOGIN_NAO_VALIDA_SENHA":  //Selecionar um registro
				{
					//4. Monta SELECT generico
					sSQL.Append("SELECT");
					sSQL.Append(sColumns.ToString());
					sSQL.Append(" FROM CADUSUARIOS");
					sSQL.Append(" WHERE");
					sSQL.Append(" DC_LOGIN = " + gfBuildHoldParameter(gstrType, "DCLOGIN"));
					
				    lcmd.Parameters.Add(gfCreateParameter(gstrType, "DCLOGIN", DbType.String, 50, pEvent.pDC_LOGIN));

					break;	
				}
                    
				case "INS":  //Inserir registro
				{
					//2. Inicializa lcmd caso nao venha pela chamada EXECUTE.
					if (mcmd == null)
					{
						lcmd.Connection = gfCreateConnection(gstrType);
					}
					else
					{
						// With a caller command, lcmd is replaced by it, so the INSERT runs on
						// that command and its connection. The Parameters.Clear above touched only
						// the discarded fresh command, so the caller's command keeps any
						// parameters it already had.
						lcmd = mcmd;
					}
			
					//3. Monta SQL de insercao
					sSQL.Append("INSERT INTO CADUSUARIOS (");
					sSQL.Append("  ID_CODIGO");
					sSQL.Append(", DC_CPF");
					sSQL.Append(", DC_LOGIN");
					sSQL.Append(", DC_SENHA");
					sSQL.Append(", DC_NOMECOMPLETO");
					sSQL.Append(", DT_DATANASC");
					sSQL.Append(", DC_EMAIL");
					sSQL.Append(") Values (");
					sSQL.Append("  " + gfBuildHoldParameter(gstrType, "ID_CODIGO"));
					sSQL.Append(", " + gfBuildHoldParameter(gstrType, "DC_CPF"));
					sSQL.Append(", " + gfBuildHoldParameter(gstrType, "DC_LOGIN"));
					sSQL.Append(", " + gfBuildHoldParameter(gstrType, "DC_SENHA"));
					sSQL.Append(", " + gfBuildHoldParameter(gstrType, "DC_NOMECOMPLETO"));
					sSQL.Append(", " + gfBuildHoldParameter(gstrType, "DT_DATANASC"));
					sSQL.Append(", " + gfBuildHoldParameter(gstrType, "DC_EMAIL"));
					sSQL.Append(")");
			
					// These parameter names use underscores and must match the placeholders built
					// just above. Each column gets its own size (10, 15, 50, 40, 40, 80), and
					// DT_DATANASC is typed DateTime.
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "ID_CODIGO", DbType.String, 10, pEvent.pID_CODIGO));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_CPF", DbType.String, 15, pEvent.pDC_CPF));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_LOGIN", DbType.String, 50, pEvent.pDC_LOGIN));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_SENHA", DbType.String, 40, pEvent.pDC_SENHA));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_NOMECOMPLETO", DbType.String, 40, pEvent.pDC_NOMECOMPLETO));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DT_DATANASC", DbType.DateTime, 0, pEvent.pDT_DATANASC));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_EMAIL", DbType.String, 80, pEvent.pDC_EMAIL));

					// Execution happens inside the case, so INS never reaches the reader tail. Any
					// failure is rethrown as a new System.Exception with the same message and the
					// original as InnerException.
					try
					{
						lcmd.CommandText = sSQL.ToString();
						gfQueryExecute(lcmd);
					}
					catch(System.Exception e)
					{
						//6. Repassa o erro a quem chamou
						throw(new System.Exception(e.Message, e));
					}
			
					return null;
				}

				case "UPD":  //Alterar registro
				{
					//5. Monta SQL de alteracao
					sSQL.Append("UPDATE CADUSUARIOS SET");
					sSQL.Append("  DC_CPF = " + gfBuildHoldParameter(gstrType, "DC_CPF"));
					sSQL.Append(", DC_LOGIN = " + gfBuildHoldParameter(gstrType, "DC_LOGIN"));
                    // SET DC_SENHA is added only when the trimmed password is non-empty, so a
                    // blank or all-space value keeps the stored password. A null pDC_SENHA throws
                    // here.
                    if (pEvent.pDC_SENHA.Trim() != "")
                    {
                        sSQL.Append(", DC_SENHA = " + gfBuildHoldParameter(gstrType, "DC_SENHA"));
                    }
					sSQL.Append(", DC_NOMECOMPLETO = " + gfBuildHoldParameter(gstrType, "DC_NOMECOMPLETO"));
					sSQL.Append(", DT_DATANASC = " + gfBuildHoldParameter(gstrType, "DT_DATANASC"));
					sSQL.Append(", DC_EMAIL = " + gfBuildHoldParameter(gstrType, "DC_EMAIL"));
					sSQL.Append(" WHERE");
					// The WHERE placeholder is IDCODIGO, distinct from the ID_CODIGO name used for
					// columns. Its matching parameter is the last one added below.
					sSQL.Append("     ID_CODIGO = " + gfBuildHoldParameter(gstrType, "IDCODIGO"));
			
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "ID_CODIGO", DbType.String, 10, pEvent.pID_CODIGO));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_CPF", DbType.String, 15, pEvent.pDC_CPF));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_LOGIN", DbType.String, 50, pEvent.pDC_LOGIN));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_SENHA", DbType.String, 40, pEvent.pDC_SENHA));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_NOMECOMPLETO", DbType.String, 40, pEvent.pDC_NOMECOMPLETO));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DT_DATANASC", DbType.DateTime, 0, pEvent.pDT_DATANASC));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_EMAIL", DbType.String, 80, pEvent.pDC_EMAIL));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "IDCODIGO", DbType.String, 0, pEvent.pID_CODIGO));
			
					try
					{
						lcmd.CommandText = sSQL.ToString();
						// gfJoinConnection receives both the fresh command and mcmd, which may be
						// null, before execution. INS instead swaps in mcmd itself.
						gfJoinConnection(lcmd, mcmd);
						gfQueryExecute(lcmd);
					}
					catch(System.Exception e)
					{
						//6. Repassa o erro a quem chamou
						throw(new System.Exception(e.Message, e));
					}
			
					return null;
				}

				// Differs from UPD in two ways. The password test does not trim, so a value of
				// spaces such as "  " still overwrites DC_SENHA. The DC_SENHA parameter is also
				// added only when that column appears in the SQL.
				case "UPD_2":  //Alterar registro
				{
					//5. Monta SQL de alteracao
					sSQL.Append("UPDATE CADUSUARIOS SET");
					sSQL.Append("  DC_CPF = " + gfBuildHoldParameter(gstrType, "DC_CPF"));
					sSQL.Append(", DC_LOGIN = " + gfBuildHoldParameter(gstrType, "DC_LOGIN"));
					if (pEvent.pDC_SENHA != "")
					{
						sSQL.Append(", DC_SENHA = " + gfBuildHoldParameter(gstrType, "DC_SENHA"));
					}

					sSQL.Append(", DC_NOMECOMPLETO = " + gfBuildHoldParameter(gstrType, "DC_NOMECOMPLETO"));
					sSQL.Append(", DT_DATANASC = " + gfBuildHoldParameter(gstrType, "DT_DATANASC"));
					sSQL.Append(", DC_EMAIL = " + gfBuildHoldParameter(gstrType, "DC_EMAIL"));
					sSQL.Append(" WHERE");
					sSQL.Append("     ID_CODIGO = " + gfBuildHoldParameter(gstrType, "IDCODIGO"));

					lcmd.Parameters.Add(gfCreateParameter(gstrType, "ID_CODIGO", DbType.String, 10, pEvent.pID_CODIGO));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_CPF", DbType.String, 15, pEvent.pDC_CPF));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_LOGIN", DbType.String, 50, pEvent.pDC_LOGIN));
					if (pEvent.pDC_SENHA != "")
					{
						lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_SENHA", DbType.String, 40, pEvent.pDC_SENHA));
					}

					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_NOMECOMPLETO", DbType.String, 40, pEvent.pDC_NOMECOMPLETO));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DT_DATANASC", DbType.DateTime, 0, pEvent.pDT_DATANASC));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "DC_EMAIL", DbType.String, 80, pEvent.pDC_EMAIL));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "IDCODIGO", DbType.String, 0, pEvent.pID_CODIGO));

					try
					{
						lcmd.CommandText = sSQL.ToString();
						gfJoinConnection(lcmd, mcmd);
						gfQueryExecute(lcmd);
					}
					catch(System.Exception e)
					{
						//6. Repassa o erro a quem chamou
						throw(new System.Exception(e.Message, e));
					}

					return null;
				}
               
				// Removes the row whose ID_CODIGO equals pEvent.pID_CODIGO. Like the other write
				// options, it executes inside the case and returns null.
				case "DEL":  //Excluir registro
				{
					//1. Monta WHERE com campos chaves
					sSQL.Append("DELETE CADUSUARIOS");
					sSQL.Append(" WHERE");
					sSQL.Append("     ID_CODIGO = " + gfBuildHoldParameter(gstrType, "IDCODIGO"));
					lcmd.Parameters.Add(gfCreateParameter(gstrType, "IDCODIGO", DbType.String, 0, pEvent.pID_CODIGO));
			
					try
					{
						lcmd.CommandText = sSQL.ToString();
						gfJoinConnection(lcmd, mcmd);
						gfQueryExecute(lcmd);
					}
					catch(System.Exception e)
					{
						//6. Repassa o erro a quem chamou
						throw(new System.Exception(e.Message, e));
					}
			
					return null;
				}
			}
	
			//7. Se foi montada uma query eh necessario executar
			if (sSQL.ToString().Length > 0)
			{
				// Reached only by the query options, since write options return inside the switch
				// and navigation or unknown options leave sSQL empty. The reader is opened with
				// CommandBehavior.CloseConnection, so the caller must close it to release the
				// connection created here.
				lcmd.CommandText = sSQL.ToString();
				lcmd.Connection = gfCreateConnection(gstrType);
				IDataReader dr = gfGetDataReader(lcmd, CommandBehavior.CloseConnection);
		
				// A null reader from gfGetDataReader falls through to the same null return as an
				// empty query.
				if (dr != null){return dr;}
			}
	
			//8. Retorna null
			return null;
	
		}     //fim sp_CADUSUARIOS
	}    //fim clsCADUSUARIOSTrans
}
