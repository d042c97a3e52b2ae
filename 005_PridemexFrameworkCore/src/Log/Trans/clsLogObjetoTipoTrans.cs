/*
 * Builds and runs the SQL for LogObjetoTipo records one QueryOption at a time, taking the table
 * name, key fields and search fields from an eveLogObjetoTipo. sp_LogObjetoTipo first has
 * clsGeneral build the select list, the insert and update fragments and their parameters. It keeps
 * those parameters only for insert and update, then adds its own key or search parameter.
 * Navigation, key, code and dynamic searches return a DataSet or an open reader, while insert,
 * update and delete execute at once and return null. When built with a DbCommand, the instance
 * reuses that command and leaves its connection open after reading; otherwise each call opens a
 * new connection.
 */
using System;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;

using Pridemex.Framework.Core.Main;
using Pridemex.Framework.Core.Log.Event;
using Pridemex.Framework.Core.StructEnum;
using Pridemex.Framework.Core.General;

namespace Pridemex.Framework.Core.Log.Trans
{
    public class clsLogObjetoTipoTrans : clsMain
    {
        /// <summary>
        /// Values run from 0 (Primeiro) to 12 (Combo) in declaration order. Any caller that
        /// converts a byte back to this enum depends on that order.
        /// </summary>
        public enum QueryOption : byte
        {
            Primeiro,
            Anterior,
            Proximo,
            Ultimo,
            PesquisarPorCampoChave,
            ConsultarTodos,
            PesquisarPorCodigo,
            Inserir,
            Atualizar,
            Deletar,
            RetornarProximoCodigo,
            PesquisaDinamica,
            Combo
        }

        /// <summary>
        /// Operators allowed in the dynamic search. Multi-word entries match only after
        /// isSafeSearch collapses spaces and uppercases the input.
        /// </summary>
        private static readonly string[] _mSearchConditions = { "=", "<>", "!=", "<", ">", "<=", ">=", "LIKE", "NOT LIKE" };

        /// <summary>
        /// Command supplied by the transactional constructor. When set, every statement runs on it
        /// instead of a new connection.
        /// </summary>
        private DbCommand _mCmd;

        internal clsLogObjetoTipoTrans() { }

        //Contrutor usado para transação
        internal clsLogObjetoTipoTrans(DbCommand pCmd)
        {
            _mCmd = pCmd;
        }

        //Contrutor usado para operações fora de transação
        internal clsLogObjetoTipoTrans(String _aConnName) : base(_aConnName) { }

        public Object sp_LogObjetoTipo(clsLogObjetoTipoTrans.QueryOption _aOption, eveLogObjetoTipo _aEvent, StructEnum._Enums.eReturnTypes _aReturnType)
        {
            //String refere a query main
            StringBuilder strSQL = new StringBuilder();
            //StringBuilder refere aos INSERT INTO
            StringBuilder sqlInsertFields = new StringBuilder();
            //StringBuilder refere   passagem do VALUES  do INSERT
            StringBuilder sqlInsertValues = new StringBuilder();
            //StringBuilder refere a campo x valor do Update
            StringBuilder sqlUpdate = new StringBuilder();
            StringBuilder sqlSelect = new StringBuilder();
            // A fresh command is always created, but it is discarded in favour of _mCmd when one
            // was supplied.
            DbCommand cmd = createCommand();

            var type = _aEvent.BaseClassType;
            var op = _aEvent.GetType();

            if (_mCmd == null) cmd.Connection = createConnection();
            else cmd = _mCmd;

            // A shared command may still carry parameters from a previous call, so they are
            // removed before clsGeneral adds new ones.
            cmd.Parameters.Clear();

            clsGeneral objGeneral = new clsGeneral();
            objGeneral.BuildQuerys(_aEvent, type, cmd);
            sqlInsertFields = objGeneral.QueryInsertFields;
            sqlInsertValues = objGeneral.QueryInsertValues;
            sqlUpdate = objGeneral.QueryUpdate;
            sqlSelect = objGeneral.QuerySelect;
            // BuildQuerys has filled the four fragments and added parameters. Its QueryCommand
            // replaces cmd, so parameters added later go onto that command.
            cmd = objGeneral.QueryCommand;

            //DbDataReader refere ao retorno dos dados
            DbDataReader dr;

            //Mantém os parâmetros gerados apenas para INSERT e UPDATE
            switch (_aOption)
            {
                // Insert and update need the value parameters clsGeneral generated. Every other
                // option clears them, so only parameters added by the cases below remain.
                case QueryOption.Inserir:
                case QueryOption.Atualizar:
                    break;
                default:
                    cmd.Parameters.Clear();
                    break;
            }

            //Gera o SQL de acordo com a opção escolhida do usuário
            switch (_aOption)
            {
                // The first and last records are found through MIN or MAX of id_ObjetoTipo in a
                // subquery. An empty table makes the subquery NULL, so no row comes back.
                case QueryOption.Primeiro:
                    #region Primeiro
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(sqlSelect.ToString());
                    strSQL.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_ObjetoTipo = (");
                    strSQL.AppendLine("                        SELECT MIN(id_ObjetoTipo)");
                    strSQL.AppendLine("                        FROM LogObjetoTipo");
                    strSQL.AppendLine("                        )");

                    break;
                #endregion
                case QueryOption.Anterior:
                    #region Anterior
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(sqlSelect.ToString());
                    strSQL.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_ObjetoTipo = (");
                    strSQL.AppendLine("                        SELECT MAX(id_ObjetoTipo)");
                    strSQL.AppendLine("                         FROM LogObjetoTipo");
                    strSQL.AppendLine("                         WHERE");
                    // Takes the largest id below the current one. With ids 3, 7 and 9 and the
                    // current id 7, the record with id 3 is returned; from id 3 the subquery is
                    // NULL and no row comes back.
                    strSQL.AppendLine("                             id_ObjetoTipo < " + buildHoldParameter("id_ObjetoTipo", typeof(String), 0, _aEvent.id_ObjetoTipo, ref cmd));
                    strSQL.AppendLine("                         )");

                    break;
                #endregion
                case QueryOption.Proximo:
                    #region Proximo
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(sqlSelect.ToString());
                    strSQL.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_ObjetoTipo = (");
                    strSQL.AppendLine("                        SELECT MIN(id_ObjetoTipo)");
                    strSQL.AppendLine("                         FROM LogObjetoTipo");
                    strSQL.AppendLine("                         WHERE");
                    // Mirrors Anterior with MIN and ">". With ids 3, 7 and 9, from id 7 the record
                    // with id 9 is returned, and from id 9 nothing.
                    strSQL.AppendLine("                             id_ObjetoTipo > " + buildHoldParameter("id_ObjetoTipo", typeof(String), 0, _aEvent.id_ObjetoTipo, ref cmd));
                    strSQL.AppendLine("                         )");

                    break;
                #endregion
                case QueryOption.Ultimo:
                    #region Ultimo
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(sqlSelect.ToString());
                    strSQL.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_ObjetoTipo = (");
                    strSQL.AppendLine("                        SELECT MAX(id_ObjetoTipo)");
                    strSQL.AppendLine("                        FROM LogObjetoTipo");
                    strSQL.AppendLine("                        )");

                    break;
                #endregion
                case QueryOption.ConsultarTodos:
                    #region ConsultarTodos
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(sqlSelect.ToString());
                    strSQL.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));

                    break;
                #endregion
                case QueryOption.PesquisaDinamica:
                    #region PesquisaDinamica
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(sqlSelect.ToString());
                    strSQL.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    // The cd_Sr = 0 filter always applies, and the user condition is only ANDed
                    // onto it.
                    strSQL.AppendLine(" WHERE cd_Sr = 0");
                    // Field and operator are spliced into the SQL as raw text, so they pass only
                    // after isSafeSearch accepts them. The search value itself goes through
                    // buildHoldParameter.
                    if (isSafeSearch(Convert.ToString(_aEvent.pPesquisaCampo), Convert.ToString(_aEvent.pPesquisaCondicao)))
                        strSQL.AppendLine(string.Format(" AND {0} {1} {2}", _aEvent.pPesquisaCampo, _aEvent.pPesquisaCondicao, buildHoldParameter("valorpesquisa", typeof(String), 0, _aEvent.pPesquisaValor, ref cmd)));
                    else
                        strSQL.AppendLine(" AND 1 = 0");

                    break;
                #endregion
                case QueryOption.PesquisarPorCampoChave:
                    #region PesquisarPorCampoChave
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(sqlSelect.ToString());
                    strSQL.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    strSQL.AppendLine(" WHERE");
                    // The text returned by buildHoldParameter is spliced in as the placeholder,
                    // and cmd is passed by ref so the helper can update it.
                    strSQL.AppendLine("     id_ObjetoTipo = " + buildHoldParameter("idObjetoTipo", typeof(System.Int16), 0, _aEvent.id_ObjetoTipo, ref cmd));

                    break;
                #endregion
                case QueryOption.PesquisarPorCodigo:
                    #region PesquisarPorCodigo
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(sqlSelect.ToString());
                    strSQL.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     cd_ObjetoTipo = " + buildHoldParameter("cdObjetoTipo", typeof(System.Int16), 0, _aEvent.cd_ObjetoTipo, ref cmd));

                    break;
                #endregion
                case QueryOption.Inserir:
                    #region Inserir
                    strSQL.AppendLine(string.Format("INSERT INTO {0}(", _aEvent.getTableName()));
                    strSQL.AppendLine(sqlInsertFields.ToString());
                    strSQL.AppendLine(") Values (");
                    strSQL.AppendLine(sqlInsertValues.ToString());
                    strSQL.AppendLine(")");
                    try
                    {
                        cmd.CommandText = strSQL.ToString();
                        // cmd still holds the parameters clsGeneral produced, which the generated
                        // VALUES list refers to.
                        executeQuery(cmd);
                    }
                    catch (Exception ex)
                    {
                        // The exception is rewrapped with the same message, keeping the original
                        // as InnerException.
                        throw new Exception(ex.Message, ex);
                    }
                    // Write options return null whatever _aReturnType asks for.
                    return null;
                #endregion
                case QueryOption.Atualizar:
                    #region Atualizar
                    strSQL.AppendLine(string.Format("UPDATE {0} SET", _aEvent.getTableName()));
                    strSQL.AppendLine(sqlUpdate.ToString());
                    strSQL.AppendLine(" WHERE");
                    // The key parameter is added on top of the generated update parameters, so the
                    // update targets only the row with this id.
                    strSQL.AppendLine("     id_ObjetoTipo = " + buildHoldParameter("idObjetoTipo", typeof(System.Int16), 0, _aEvent.id_ObjetoTipo, ref cmd));
                    try
                    {
                        cmd.CommandText = strSQL.ToString();

                        executeQuery(cmd);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    return null;
                #endregion
                case QueryOption.Deletar:
                    #region Deletar
                    strSQL.AppendLine(string.Format("DELETE {0}", _aEvent.getTableName()));
                    strSQL.AppendLine(" WHERE");
                    // The generated parameters were cleared earlier, so the key parameter is the
                    // only one on the command.
                    strSQL.AppendLine("     id_ObjetoTipo = " + buildHoldParameter("idObjetoTipo", typeof(System.Int16), 0, _aEvent.id_ObjetoTipo, ref cmd));

                    try
                    {
                        cmd.CommandText = strSQL.ToString();
                        executeQuery(cmd);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    return null;
                #endregion

            }

            // The SQL is empty only for RetornarProximoCodigo and Combo, which have no case above,
            // so those options fall through to return null.
            if (strSQL.ToString().Length > 0)
            {
                cmd.CommandText = strSQL.ToString();
                switch (_aReturnType)
                {
                    case _Enums.eReturnTypes.ertDataSet:
                        return getDataSet(cmd);
                    case _Enums.eReturnTypes.ertDataReader:
                        // Without a shared command, CloseConnection closes the connection when the
                        // caller closes the reader. With one, Default leaves the connection open
                        // for the rest of the transaction.
                        dr = getDataReader(cmd, _mCmd == null ? System.Data.CommandBehavior.CloseConnection : System.Data.CommandBehavior.Default);
                        if (dr != null)
                        {
                            return dr;
                        }
                        break;
                }
            }
            // Also reached when _aReturnType is neither DataSet nor DataReader.
            return null;
        }

        //Aceita apenas nome de coluna simples e operador conhecido na pesquisa dinâmica
        private static bool isSafeSearch(string _aField, string _aCondition)
        {
            // Convert.ToString of a null object gives an empty string, so missing search fields
            // are rejected here.
            if (string.IsNullOrEmpty(_aField) || string.IsNullOrEmpty(_aCondition)) return false;

            // Accepts a plain column name, optionally qualified once. For example, "cd_ObjetoTipo"
            // and "t.cd_ObjetoTipo" pass, while "a.b.c" or a name containing a space fails.
            if (!Regex.IsMatch(_aField.Trim(), @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$")) return false;

            // Trims, collapses runs of whitespace and uppercases before the exact lookup, so " not
            // like " becomes "NOT LIKE" and is accepted.
            string condition = Regex.Replace(_aCondition.Trim(), @"\s+", " ").ToUpperInvariant();
            return Array.IndexOf(_mSearchConditions, condition) >= 0;
        }
    }
}
