/*
 * Builds and runs SQL for the log-action table on behalf of an eveLogAcao event object. sp_LogAcao
 * has clsGeneral derive column lists and parameters from the event's base type, then assembles the
 * text for the chosen QueryOption: navigation by id_Acao, lookups by key or code, a filtered
 * search, or insert, update and delete. Write options run at once and return null; read options
 * return a data set or a data reader, depending on the requested return type. A DbCommand passed
 * to the constructor is reused instead of opening a new connection, and this also decides whether
 * closing the returned reader closes the connection.
 */
namespace Pridemex.Framework.Core.Log.Trans
{
    using Pridemex.Framework.Core.Base.Trans;
    using PRIDEMEX.General.Error;
    using PRIDEMEX.General.Error.Class;
    using Pridemex.Framework.Core.General;
    using Pridemex.Framework.Core.Log.Event;
    using Pridemex.Framework.Core.Main;
    using Pridemex.Framework.Core.StructEnum;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Text;
    using System.Text.RegularExpressions;

    public class clsLogAcaoTrans : clsMain
    {
        /// <summary>
        /// Whitelist for the PesquisaDinamica operator. The operator is written into the SQL text
        /// rather than bound, so only these exact upper-case forms are accepted.
        /// </summary>
        private static readonly string[] _mOperadoresPermitidos = new string[] { "=", "<>", "!=", "<", ">", "<=", ">=", "LIKE", "NOT LIKE" };

        /// <summary>
        /// Command supplied by the caller; when it is null, sp_LogAcao opens a connection of its
        /// own.
        /// </summary>
        private DbCommand _mCmd;

        internal clsLogAcaoTrans()
        {
        }

        internal clsLogAcaoTrans(DbCommand pCmd)
        {
            this._mCmd = pCmd;
        }

        internal clsLogAcaoTrans(string _aConnName) : base(_aConnName)
        {
        }

        public object sp_LogAcao(QueryOption _aOption, eveLogAcao _aEvent, _Enums.eReturnTypes _aReturnType)
        {
            StringBuilder builder = new StringBuilder();
            StringBuilder builder2 = new StringBuilder();
            StringBuilder builder3 = new StringBuilder();
            StringBuilder builder4 = new StringBuilder();
            StringBuilder builder5 = new StringBuilder();
            // A new command is always created here, but it is replaced below when an external
            // command was supplied.
            DbCommand command = base.createCommand();
            Type eventClassType = _aEvent.BaseClassType;
             _aEvent.GetType();

            if (this._mCmd == null)
            { 
                command.Connection = base.createConnection();
            }
            else
            {
                command = this._mCmd;
            }
            // Starts from an empty parameter list so that parameters left over from an earlier use
            // of a shared command are not carried into this query.
            command.Parameters.Clear();
          
            clsGeneral general = new clsGeneral();
            // BuildQuerys fills four text fragments from the event's properties using the type
            // from BaseClassType, and it works on the command. The command it exposes as
            // QueryCommand is then used for the rest of the method.
            general.BuildQuerys(_aEvent, eventClassType, command);
            builder2 = general.QueryInsertFields;
            builder3 = general.QueryInsertValues;
            builder4 = general.QueryUpdate;
            builder5 = general.QuerySelect;
            command = general.QueryCommand;
            // Only Inserir and Atualizar keep the parameters that BuildQuerys bound for the insert
            // values and the update list. Every other option starts from an empty list and binds
            // only what its own WHERE clause needs.
            switch (_aOption)
            {
                case QueryOption.Inserir:
                case QueryOption.Atualizar:
                    break;

                default:
                    command.Parameters.Clear();
                    break;
            }
            switch (_aOption)
            {
                // Navigation options pick one id_Acao with a subquery. With ids 3, 5 and 9 and a
                // current id of 5, Anterior returns 3 and Proximo returns 9, while Primeiro gives
                // 3 and Ultimo gives 9. When no id qualifies, as with Anterior at 3, the subquery
                // yields NULL and no row matches.
                case QueryOption.Primeiro:
                    builder.AppendLine("SELECT");
                    builder.AppendLine(builder5.ToString());
                    builder.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    builder.AppendLine(" WHERE");
                    builder.AppendLine("     id_Acao = (");
                    builder.AppendLine("                        SELECT MIN(id_Acao)");
                    builder.AppendLine("                        FROM LogAcao");
                    builder.AppendLine("                        )");
                    break;

                case QueryOption.Anterior:
                    builder.AppendLine("SELECT");
                    builder.AppendLine(builder5.ToString());
                    builder.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    builder.AppendLine(" WHERE");
                    builder.AppendLine("     id_Acao = (");
                    builder.AppendLine("                        SELECT MAX(id_Acao)");
                    builder.AppendLine("                         FROM LogAcao");
                    builder.AppendLine("                         WHERE");
                    builder.AppendLine("                             id_Acao < " + base.buildHoldParameter("id_Acao", typeof(string), 0, _aEvent.id_Acao, ref command));
                    builder.AppendLine("                         )");
                    break;

                case QueryOption.Proximo:
                    builder.AppendLine("SELECT");
                    builder.AppendLine(builder5.ToString());
                    builder.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    builder.AppendLine(" WHERE");
                    builder.AppendLine("     id_Acao = (");
                    builder.AppendLine("                        SELECT MIN(id_Acao)");
                    builder.AppendLine("                         FROM LogAcao");
                    builder.AppendLine("                         WHERE");
                    builder.AppendLine("                             id_Acao > " + base.buildHoldParameter("id_Acao", typeof(string), 0, _aEvent.id_Acao, ref command));
                    builder.AppendLine("                         )");
                    break;

                case QueryOption.Ultimo:
                    builder.AppendLine("SELECT");
                    builder.AppendLine(builder5.ToString());
                    builder.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    builder.AppendLine(" WHERE");
                    builder.AppendLine("     id_Acao = (");
                    builder.AppendLine("                        SELECT MAX(id_Acao)");
                    builder.AppendLine("                        FROM LogAcao");
                    builder.AppendLine("                        )");
                    break;

                // Returns every row, with no WHERE clause.
                case QueryOption.ConsultarTodos:
                    builder.AppendLine("SELECT");
                    builder.AppendLine(builder5.ToString());
                    builder.AppendLine(" FROM " + _aEvent.getTableName());
                    break;

                // The field name and operator are checked and then written into the text, and only
                // the search value is bound as a parameter. Rows are also restricted to cd_Sr = 0.
                case QueryOption.PesquisaDinamica:
                    builder.AppendLine("SELECT");
                    builder.AppendLine(builder5.ToString());
                    builder.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    builder.AppendLine(" WHERE cd_Sr = 0");
                    builder.AppendLine(string.Format(" AND {0} {1} {2}", validarCampoPesquisa(Convert.ToString(_aEvent.pPesquisaCampo)), validarCondicaoPesquisa(Convert.ToString(_aEvent.pPesquisaCondicao)), base.buildHoldParameter("valorpesquisa", typeof(string), 0, _aEvent.pPesquisaValor, ref command)));
                    break;

                case QueryOption.PesquisarPorCampoChave:
                    builder.AppendLine("SELECT");
                    builder.AppendLine(builder5.ToString());
                    builder.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    builder.AppendLine(" WHERE");
                    builder.AppendLine("     id_Acao = " + base.buildHoldParameter("idAcao", typeof(short), 0, _aEvent.id_Acao, ref command));
                    break;

                case QueryOption.PesquisarPorCodigo:
                    builder.AppendLine("SELECT");
                    builder.AppendLine(builder5.ToString());
                    builder.AppendLine(string.Format(" FROM {0}", _aEvent.getTableName()));
                    builder.AppendLine(" WHERE");
                    builder.AppendLine("     cd_Acao = " + base.buildHoldParameter("cdAcao", typeof(short), 0, _aEvent.cd_Acao, ref command));
                    break;

                // Write options set the text, execute it and return null without reaching the
                // return-type switch. A failure is rethrown as a new exception with the same
                // message and the original exception as its inner exception.
                case QueryOption.Inserir:
                    builder.AppendLine(string.Format("INSERT INTO {0}(", _aEvent.getTableName()));
                    builder.AppendLine(builder2.ToString());
                    builder.AppendLine(") Values (");
                    builder.AppendLine(builder3.ToString());
                    builder.AppendLine(")");
                    try
                    {
                        command.CommandText = builder.ToString();
                        this.executeQuery(command);
                        return null;
                    }
                    catch (Exception exception)
                    {
                       throw new Exception(exception.Message, exception);
                    }

                case QueryOption.Atualizar:
                    builder.AppendLine(string.Format("UPDATE {0} SET", _aEvent.getTableName()));
                    builder.AppendLine(builder4.ToString());
                    builder.AppendLine(" WHERE");
                    builder.AppendLine("     id_Acao = " + base.buildHoldParameter("idAcao", typeof(short), 0, _aEvent.id_Acao, ref command));
                    try
                    {
                        command.CommandText = builder.ToString();
                        this.executeQuery(command);
                        return null;
                    }

                    catch (Exception exception2)
                    {
                        throw new Exception(exception2.Message, exception2);
                    }

                case QueryOption.Deletar:
                    builder.AppendLine(string.Format("DELETE {0}", _aEvent.getTableName()));
                    builder.AppendLine(" WHERE");
                    builder.AppendLine("     id_Acao = " + base.buildHoldParameter("idAcao", typeof(short), 0, _aEvent.id_Acao, ref command));
                    try
                    {
                        command.CommandText = builder.ToString();
                        this.executeQuery(command);
                        return null;
                    }

                    catch (Exception exception3)
                    {
                        throw new Exception(exception3.Message, exception3);
                    }
            }
            // Options without a case, such as Combo and RetornarProximoCodigo, leave the builder
            // empty and fall through to return null.
            if (builder.ToString().Length > 0)
            {
                command.CommandText = builder.ToString();
                switch (_aReturnType)
                {
                    case _Enums.eReturnTypes.ertDataSet:
                        return this.getDataSet(command);

                    case _Enums.eReturnTypes.ertDataReader:
                        // With a command of its own, CloseConnection makes closing the reader also
                        // close the connection opened above. A supplied command keeps its
                        // connection open for the caller.
                        DbDataReader reader = this.getDataReader(command, this._mCmd == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
                        if (reader != null)
                        {
                            return reader;
                        }
                        break;
                }
            }
            // Also reached for a null reader, and for any return type other than data set or data
            // reader.
            return null;
        }

        private static string validarCampoPesquisa(string _aCampo)
        {
            // Accepts an identifier made of letters, digits and underscores that does not start
            // with a digit, optionally in dotted parts. For example, "cd_Acao" and "t.cd_Acao"
            // pass, while "1x", "a b" or an empty value throw ArgumentException.
            if (string.IsNullOrEmpty(_aCampo) || !Regex.IsMatch(_aCampo, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)*$"))
            {
                throw new ArgumentException("Campo de pesquisa inválido.");
            }
            return _aCampo;
        }

        private static string validarCondicaoPesquisa(string _aCondicao)
        {
            // Null becomes empty, and the input is trimmed and upper-cased, so " like " returns
            // "LIKE". Inner spacing is kept, so "NOT  LIKE" with two spaces is rejected.
            string condicao = (_aCondicao ?? "").Trim().ToUpperInvariant();
            if (Array.IndexOf(_mOperadoresPermitidos, condicao) < 0)
            {
                throw new ArgumentException("Condição de pesquisa inválida.");
            }
            return condicao;
        }


        /// <summary>
        /// The values are assigned explicitly and are not in declaration order, so any code that
        /// converts numbers to this enum depends on these exact numbers.
        /// </summary>
        public enum QueryOption : byte
        {
            Primeiro = 0,
            Anterior = 1,
            Proximo = 2,
            Ultimo = 3,
            Combo = 12,
            ConsultarTodos = 5,
            Deletar = 9,
            Inserir = 7,
            PesquisaDinamica = 11,
            PesquisarPorCampoChave = 4,
            PesquisarPorCodigo = 6,
            RetornarProximoCodigo = 10,
            Atualizar = 8
        }
    }
}
