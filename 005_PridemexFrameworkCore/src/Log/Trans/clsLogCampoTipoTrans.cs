/***********************************************************************************************
' Descrição dos Parametros :
'       - _aOption          : Opção de pesquisa definida na ENUM
'       - _mCmd             : Objeto DbCommand
'       - _aEvent           : Identificar na transaction o objeto que deverá ser retornado
'                             Para ler a descrição de cada campo no Event, acesse nossa documentação
'                             na funcionalidade referente ao objeto da camada LogCampoTipoEvent
'       - _aReturnType      : Indica o tipo de retorno, DataSet ou DataReader.
'***********************************************************************************************/

using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.Common;
using System.Data;
using Pridemex.Framework.Core.StructEnum;
using Pridemex.Framework.Core.General;
using Pridemex.Framework.Core.Main;

namespace Pridemex.Framework.Core.Log.Trans
{
    /// <summary>
    /// Builds and runs SQL against the LogCampoTipo table from a single dispatch method,
    /// sp_LogCampoTipo, using the fields of an eveLogCampoTipo event and the connection and
    /// execution helpers inherited from clsMain.
    /// </summary>
    public class clsLogCampoTipoTrans : clsMain
    {
        //Construtores
        private DbCommand _mCmd = null;
        internal clsLogCampoTipoTrans()
            : base()
        {
        }
        /// <summary>
        /// Stores a caller-supplied command in _mCmd. sp_LogCampoTipo then reuses that command and
        /// its connection instead of opening its own, so several calls can share one connection or
        /// transaction.
        /// </summary>
        internal clsLogCampoTipoTrans(DbCommand pCmd)
            : base()
        {
            _mCmd = pCmd;
        }
        /// <summary>
        /// Passes the connection name to the base constructor. _mCmd stays null, so each call to
        /// sp_LogCampoTipo opens its own connection through createConnection.
        /// </summary>
        internal clsLogCampoTipoTrans(string _aConnName)
            : base(_aConnName)
        {

        }
        /// <summary>
        /// Efetua consultas, exclusões, inserções e atualizações na tabela LogCampoTipo.
        /// </summary>
        /// <param name="_aOption">Parametro QueryOption, PesquisarPorCódigo, PesquisarPorCampoChave, Primeiro, Anterior, Proximo, Ultimo, ConsultarTodos, Inserir, Atualizar, Deletar.</param>
        /// <param name="_aEvent">Classe eveLogCampoTipo passando todos os campos da tabela LogCampoTipo.</param>
        /// <param name="_aReturnType">Tipo de retorno, DataSet ou DataReader.</param>
        /// <returns>object DataSet, DataReader ou Null (depende do parâmetro _aReturnType).</returns>
        public object sp_LogCampoTipo(QueryOption _aOption, Framework.Core.Log.Event.eveLogCampoTipo _aEvent, _Enums.eReturnTypes _aReturnType)
        {
            StringBuilder strSQL = new StringBuilder();            
            StringBuilder strFields = new StringBuilder();
            StringBuilder strValues = new StringBuilder();
            StringBuilder strUpdate = new StringBuilder();
            StringBuilder strSelect = new StringBuilder();

            // A fresh command is always created, but it is discarded below when a shared command
            // was supplied through the constructor.
            DbCommand _Cmd = this.createCommand();
            Type _oBaseClassType = _aEvent.BaseClassType;

            if (_mCmd == null)
            {
                _Cmd.Connection = this.createConnection();
            }
            else
            {
                _Cmd = _mCmd;
            }

            // limpa a coleção de parâmetros do comando
            _Cmd.Parameters.Clear();

            // criando objetos a partir da classe _generals 
            clsGeneral oGeneral = new clsGeneral();
            // BuildQuerys reads the event's fields through its base class type and fills the
            // insert field list, insert value list, SET list and select column list. It may also
            // add parameters to the command it is given.
            oGeneral.BuildQuerys(_aEvent, _oBaseClassType, _Cmd);

            strFields = oGeneral.QueryInsertFields;
            strValues = oGeneral.QueryInsertValues;
            strUpdate = oGeneral.QueryUpdate;
            strSelect = oGeneral.QuerySelect;
            // From here on the command exposed by clsGeneral is the one that gets parameters, text
            // and execution, not necessarily the _Cmd created above.
            _Cmd = oGeneral.QueryCommand;

            // Only Inserir and Atualizar keep the parameters that BuildQuerys added, because their
            // SQL uses the generated value and SET lists. Every other option clears them, so only
            // the filter parameters appended below remain.
            switch (_aOption)
            {
                case QueryOption.Inserir:
                    break;
                case QueryOption.Atualizar:
                    break;
                default:
                    _Cmd.Parameters.Clear();
                    break;
            }

            // construção do where(filtro) de consulta da chave primária
            switch (_aOption)
            {
                // The outer query reads from getTableName(), but the MIN subquery names
                // LogCampoTipo directly, so both must refer to the same table for the navigation
                // to work.
                case QueryOption.Primeiro:
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(strSelect.ToString());
                    strSQL.AppendLine(" FROM " + _aEvent.getTableName()
 + "");
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_CampoTipo = (");
                    strSQL.AppendLine("                        SELECT MIN(id_CampoTipo)");
                    strSQL.AppendLine("                        FROM LogCampoTipo");
                    strSQL.AppendLine("                        )");
                    break;
                // Selects the row with the largest id_CampoTipo below the current one. For current
                // id 7 and existing ids 3, 5 and 9, the subquery returns 5. With no smaller id,
                // MAX yields NULL, the equality matches nothing, and the result is empty.
                case QueryOption.Anterior:
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(strSelect.ToString());
                    strSQL.AppendLine(" FROM " + _aEvent.getTableName()
 + "");
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_CampoTipo = (");
                    strSQL.AppendLine("                        SELECT MAX(id_CampoTipo)");
                    strSQL.AppendLine("                         FROM LogCampoTipo");
                    strSQL.AppendLine("                         WHERE");
                    strSQL.AppendLine("                             id_CampoTipo < " + buildHoldParameter("id_CampoTipo"
, typeof(System.String), 0, _aEvent.id_CampoTipo, ref _Cmd));
                    strSQL.AppendLine("                         )");
                    break;
                // Mirrors Anterior with MIN and ">". For current id 7 and existing ids 3, 5 and 9,
                // the subquery returns 9. Past the last row, the result is empty.
                case QueryOption.Proximo:
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(strSelect.ToString());
                    strSQL.AppendLine(" FROM " + _aEvent.getTableName()
);
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_CampoTipo = (");
                    strSQL.AppendLine("                        SELECT MIN(id_CampoTipo)");
                    strSQL.AppendLine("                         FROM LogCampoTipo");
                    strSQL.AppendLine("                         WHERE");
                    strSQL.AppendLine("                             id_CampoTipo > " + buildHoldParameter("id_CampoTipo"
, typeof(System.String), 0, _aEvent.id_CampoTipo, ref _Cmd));
                    strSQL.AppendLine("                         )");
                    break;
                case QueryOption.Ultimo:
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(strSelect.ToString());
                    strSQL.AppendLine(" FROM " + _aEvent.getTableName()
 + "");
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_CampoTipo = (");
                    strSQL.AppendLine("                        SELECT MAX(id_CampoTipo)");
                    strSQL.AppendLine("                        FROM LogCampoTipo");
                    strSQL.AppendLine("                        )");
                    break;
                case QueryOption.ConsultarTodos:
                    // consulta todos os registro
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(strSelect.ToString());
                    strSQL.AppendLine(" FROM " + _aEvent.getTableName()
 + "");
                    break;
                // The column name and operator are concatenated into the SQL text, so both are
                // checked against the validators below before use. Only the search value travels
                // as a parameter.
                case QueryOption.PesquisaDinamica:
                    if (!campoPesquisaValido(Convert.ToString(_aEvent.pPesquisaCampo)))
                        throw new ArgumentException("Campo de pesquisa inválido.");
                    if (!condicaoPesquisaValida(Convert.ToString(_aEvent.pPesquisaCondicao)))
                        throw new ArgumentException("Condição de pesquisa inválida.");
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(strSelect.ToString());
                    strSQL.AppendLine(" FROM " + _aEvent.getTableName()
 + "");
                    // Dynamic searches always carry the fixed cd_Sr = 0 condition before the
                    // caller's condition.
                    strSQL.AppendLine(" WHERE cd_Sr = 0");
                    strSQL.AppendLine(" AND " + _aEvent.pPesquisaCampo + " " + _aEvent.pPesquisaCondicao + " " + buildHoldParameter("valorpesquisa", typeof(System.String), 0, _aEvent.pPesquisaValor, ref _Cmd));
                    break;
                case QueryOption.PesquisarPorCampoChave:
                    // consulta pela chave primária id_CampoTipo
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(strSelect.ToString());
                    strSQL.AppendLine(" FROM " + _aEvent.getTableName()
 + "");
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_CampoTipo = " + buildHoldParameter("idCampoTipo"
, typeof(System.Int16), 0, _aEvent.id_CampoTipo, ref _Cmd));
                    break;
                case QueryOption.PesquisarPorCodigo:
                    // consulta pelo campo cd_CampoTipo
                    strSQL.AppendLine("SELECT");
                    strSQL.AppendLine(strSelect.ToString());
                    strSQL.AppendLine(" FROM " + _aEvent.getTableName()
 + "");
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     cd_CampoTipo = " + buildHoldParameter("cdCampoTipo"
, typeof(System.Int16), 0, _aEvent.cd_CampoTipo, ref _Cmd));
                    break;
                // Insert runs immediately and returns null whatever _aReturnType asks for. The
                // column and value lists come from BuildQuerys, and their parameters are kept
                // because the clearing step above skips this option.
                case QueryOption.Inserir:
                    strSQL.AppendLine("INSERT INTO " + _aEvent.getTableName()
 + "(");
                    strSQL.AppendLine(strFields.ToString());
                    strSQL.AppendLine(") Values (");
                    strSQL.AppendLine(strValues.ToString());
                    strSQL.AppendLine(")");

                    try
                    {
                        _Cmd.CommandText = strSQL.ToString();
                        this.executeQuery(_Cmd);
                    }
                    catch (Exception ex)
                    {
                        // Rethrows with the same message while keeping the original exception as
                        // InnerException, so the provider's error details stay reachable.
                        throw new Exception(ex.Message, ex);
                    }
                    return null;
                // Combines the SET list from BuildQuerys with a key filter. The key parameter is
                // added alongside the generated SET parameters on the same command.
                case QueryOption.Atualizar:

                    strSQL.AppendLine("UPDATE " + _aEvent.getTableName()
 + " SET");
                    strSQL.AppendLine(strUpdate.ToString());
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_CampoTipo = " + buildHoldParameter("idCampoTipo"
, typeof(System.Int16), 0, _aEvent.id_CampoTipo, ref _Cmd));

                    try
                    {
                        _Cmd.CommandText = strSQL.ToString();
                        this.executeQuery(_Cmd);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    return null;
                // Deletes by id_CampoTipo alone. It runs immediately and returns null, like
                // Inserir and Atualizar.
                case QueryOption.Deletar:
                    strSQL.AppendLine("DELETE " + _aEvent.getTableName()
);
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("     id_CampoTipo = " + buildHoldParameter("idCampoTipo"
, typeof(System.Int16), 0, _aEvent.id_CampoTipo, ref _Cmd));

                    try
                    {
                        _Cmd.CommandText = strSQL.ToString();
                        this.executeQuery(_Cmd);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    return null;
            }

            // Options without a case above, such as RetornarProximoCodigo and Combo, leave strSQL
            // empty, so no command runs and the method returns null.
            if (strSQL.ToString().Length > 0)
            {
                _Cmd.CommandText = strSQL.ToString();

                switch (_aReturnType)
                {
                    case _Enums.eReturnTypes.ertDataSet:
                        return this.getDataSet(_Cmd);
                    case _Enums.eReturnTypes.ertDataReader:
                        // When this method opened its own connection, CloseConnection ties that
                        // connection's lifetime to the returned reader, and closing the reader
                        // releases it. With a shared command, Default leaves the caller's
                        // connection open.
                        DbDataReader drReturn = this.getDataReader(_Cmd, _mCmd == null ? System.Data.CommandBehavior.CloseConnection : System.Data.CommandBehavior.Default);
                        if (drReturn != null) {
                            return drReturn;
                        }
                    // A null reader, or any other return type, falls through to the final null
                    // return.
                    break;
                }
            }

            return null;
        }

        /// <summary>
        /// Accepts a plain identifier or one qualified with a single dot after trimming. For
        /// example, "cd_CampoTipo" and "LogCampoTipo.cd_CampoTipo" pass, while "cd Campo", "a.b.c"
        /// and "1abc" fail. Null or empty input is reported as valid.
        /// </summary>
        private static bool campoPesquisaValido(string campo)
        {
            return string.IsNullOrEmpty(campo)
                || Regex.IsMatch(campo.Trim(), @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$");
        }

        /// <summary>
        /// Normalises the operator before matching it against a fixed list of comparisons.
        /// Surrounding whitespace is trimmed, inner runs of whitespace collapse to one space, and
        /// the text is upper-cased, so "  not   like " becomes "NOT LIKE" and is accepted. Null or
        /// empty input is reported as valid.
        /// </summary>
        private static bool condicaoPesquisaValida(string condicao)
        {
            if (string.IsNullOrEmpty(condicao))
                return true;

            switch (Regex.Replace(condicao.Trim(), @"\s+", " ").ToUpperInvariant())
            {
                case "=":
                case "<>":
                case "!=":
                case "<":
                case ">":
                case "<=":
                case ">=":
                case "LIKE":
                case "NOT LIKE":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Byte-backed options for sp_LogCampoTipo. RetornarProximoCodigo and Combo have no branch
        /// there and produce a null result.
        /// </summary>
        public enum QueryOption : byte
        {
            Primeiro = 0,
            Anterior = 1,
            Proximo = 2,
            Ultimo = 3,
            PesquisarPorCampoChave = 4,
            ConsultarTodos = 5,
            PesquisarPorCodigo = 6,
            Inserir = 7,
            Atualizar = 8,
            Deletar = 9,
            RetornarProximoCodigo = 10,
            PesquisaDinamica = 11,
            Combo = 12
        }
    }
}
