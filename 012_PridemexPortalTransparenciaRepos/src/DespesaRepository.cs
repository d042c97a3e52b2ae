/*
 * Loads Despesa records from the accounting database for an entity and a date range, through three
 * list families (Empenhadas, Liquidadas, Pagas), each with an "Antigo" variant, plus single-record
 * lookups. Every method takes the year of the start date as the fiscal year and uses it to pick a
 * connection from ServidorHelper, which it stores in _conn. The list methods and the liquidation
 * lookup pass SQL text from ProcedimentoHelper to Dapper with an anonymous parameter object. The
 * two Despesa lookups instead run spDespesasEmpenhadasGeral through _cmmd with plain ADO.NET.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Dapper;

using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Repository
{
    public class DespesaRepository : EntityRepository<Despesa>, IDespesaRepository
    {
        #region Atributos

        /// <summary>
        /// Replaced on every call, so it always holds the connection of the most recent query's
        /// fiscal year.
        /// </summary>
        private SqlConnection _conn;
        /// <summary>
        /// Used only by the two methods that call spDespesasEmpenhadasGeral; it is rebuilt on each
        /// of those calls.
        /// </summary>
        private SqlCommand _cmmd;

        #endregion

        #region Métodos

        /// <summary>
        /// Uses the same Contabilidade server lookup as the inline calls, keyed by the fiscal year.
        /// </summary>
        private void ConfigurarConexao(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);
        }

        
        //********************************************************************
        public IList<Despesa> PesquisarEmpenhadas(int entidade, DateTime inicial, DateTime final, int codigoFornecedor)
        {
            //Bloco 1
            int exStart = (inicial).Year;
            // Only the start date picks the year: for 2023-03-15 to 2024-01-10 the year is 2023,
            // the dates become "20230315" and "20240110", and only the 2023 connection is queried.
            string dStart_Start = inicial.ToString("yyyyMMdd");
            string dEnd_Start = final.ToString("yyyyMMdd");

            //*******************************************************
            // Estabelecendo Conexão ***
            //*******************************************************

            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exStart);


            // Dapper binds parameters by property name, so exer, emissaoInicial, emissaoFinal and
            // the other names must match the placeholders in the returned SQL. Buffered is true,
            // so all rows are read before returning, and Dapper opens and closes the connection
            // itself when it is closed.
            var result = _conn.Query<Despesa>(ProcedimentoHelper.ListarDespesasEmpenhadas(), new
            {
                entidade = entidade,
                exer = exStart,
                emissaoInicial = dStart_Start,
                emissaoFinal = dEnd_Start,
                codigoFornecedor = codigoFornecedor
            }, null, true, null, null);


            return result.ToList();
            
        }

        /// <summary>
        /// Same inputs and binding as PesquisarEmpenhadas; only the SQL text from
        /// ProcedimentoHelper differs.
        /// </summary>
        public IList<Despesa> PesquisarEmpenhadasAntigo(int entidade, DateTime inicial, DateTime final, int codigoFornecedor)
        {
            //Bloco 1
            int exStart = (inicial).Year;
            string dStart_Start = inicial.ToString("yyyyMMdd");
            string dEnd_Start = final.ToString("yyyyMMdd");

            //*******************************************************
            // Estabelecendo Conexão ***
            //*******************************************************

            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exStart);


            var result = _conn.Query<Despesa>(ProcedimentoHelper.ListarDespesasEmpenhadasAntigo(), new
            {
                entidade = entidade,
                exer = exStart,
                emissaoInicial = dStart_Start,
                emissaoFinal = dEnd_Start,
                codigoFornecedor = codigoFornecedor
            }, null, true, null, null);


            return result.ToList();

        }
        //*********************************************************************


        //*******************************************************
        public List<Despesa> PesquisarLiquidadas(int entidade,DateTime inicial, DateTime final,int fornecedor)
        {
            //Bloco 1
            int exStart = (inicial).Year;
            // The dates are sent as yyyyMMdd strings, not DateTime values, so the SQL text must
            // compare or convert them as strings.
            string dStart_Start = inicial.ToString("yyyyMMdd");
            string dEnd_Start = final.ToString("yyyyMMdd");

            //*******************************************************
            // Estabelecendo Conexão ***
            //*******************************************************

            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exStart);


            // This family binds exercicio, dataInicial, dataFinal and fornecedor, not the
            // exer/emissao names used by the Empenhadas queries.
            var result = _conn.Query<Despesa>(ProcedimentoHelper.ListarDespesasLiquidadas(), new
            {
                entidade = entidade,
                exercicio = exStart,
                dataInicial = dStart_Start,
                dataFinal = dEnd_Start,
                fornecedor = fornecedor
            }, null, true, null, null);


            return result.ToList();
            
        }

        /// <summary>
        /// Mirrors PesquisarLiquidadas, but runs the SQL text from ListarDespesasLiquidadasAntigo.
        /// </summary>
        public List<Despesa> PesquisarLiquidadasAntigo(int entidade, DateTime inicial, DateTime final, int fornecedor)
        {
            //Bloco 1
            int exStart = (inicial).Year;
            string dStart_Start = inicial.ToString("yyyyMMdd");
            string dEnd_Start = final.ToString("yyyyMMdd");

            //*******************************************************
            // Estabelecendo Conexão ***
            //*******************************************************

            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exStart);


            var result = _conn.Query<Despesa>(ProcedimentoHelper.ListarDespesasLiquidadasAntigo(), new
            {
                entidade = entidade,
                exercicio = exStart,
                dataInicial = dStart_Start,
                dataFinal = dEnd_Start,
                fornecedor = fornecedor
            }, null, true, null, null);


            return result.ToList();

        }

        //*******************************************************
        public List<Despesa> PesquisarPagas(int entidade,DateTime inicial,DateTime final,int fornecedor)
        {
            //Bloco 1
            int exStart = (inicial).Year;
            string dStart_Start = inicial.ToString("yyyyMMdd");
            string dEnd_Start = final.ToString("yyyyMMdd");

            //*******************************************************
            // Estabelecendo Conexão ***
            //*******************************************************

            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exStart);



            // Uses the same parameter names as the Liquidadas queries.
            var e = _conn.Query<Despesa>(ProcedimentoHelper.ListarDespesasPagas(), new
            {
                entidade = entidade,
                exercicio = exStart,
                dataInicial = dStart_Start,
                dataFinal = dEnd_Start,
                fornecedor = fornecedor
            }, null, true, null, null);


            return e.ToList();
        }

        public List<Despesa> PesquisarPagasAntigo(int entidade, DateTime inicial, DateTime final, int codigoFornecedor)
        {
            //Bloco 1
            int exStart = (inicial).Year;
            string dStart_Start = inicial.ToString("yyyyMMdd");
            string dEnd_Start = final.ToString("yyyyMMdd");

            //*******************************************************
            // Estabelecendo Conexão ***
            //*******************************************************

            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exStart);



            // Unlike PesquisarPagas, the supplier is bound as codigoFornecedor, so the Antigo SQL
            // must use that placeholder name.
            var e = _conn.Query<Despesa>(ProcedimentoHelper.ListarDespesasPagasAntigo(), new
            {
                entidade = entidade,
                exercicio = exStart,
                dataInicial = dStart_Start,
                dataFinal = dEnd_Start,
                codigoFornecedor = codigoFornecedor
            }, null, true, null, null);


            return e.ToList();
        }


        /// <summary>
        /// Finds one commitment by number and returns the first result row, converted by
        /// DespesaHelper, or null when the procedure returns no rows.
        /// </summary>
        public Despesa ObterDadosNotaEmpenho(int entidade, DateTime inicial, DateTime final, int empenho)
        {

            // Bloco 1
            int exStart = (inicial).Year;
            // Bloco 2
            ConfigurarConexao(exStart);
            _cmmd = new SqlCommand("spDespesasEmpenhadasGeral", _conn);
            _cmmd.CommandType = CommandType.StoredProcedure;
            // The timeout is 300 seconds, up from the ADO.NET default of 30.
            _cmmd.CommandTimeout = 300;
            _cmmd.Parameters.AddWithValue("@Entidade", entidade);
            _cmmd.Parameters.AddWithValue("@Exercicio", exStart);
            // Here the dates go to the procedure as DateTime values, not the yyyyMMdd strings used
            // by the Dapper queries.
            _cmmd.Parameters.AddWithValue("@DataInicial",  inicial);
            _cmmd.Parameters.AddWithValue("@DataFinal", final);
            // EmpenhoTipo and EmpenhoB are fixed at zero, so only the entity, year, dates and
            // Empenho select the row.
            _cmmd.Parameters.AddWithValue("@EmpenhoTipo", 0);
            _cmmd.Parameters.AddWithValue("@Empenho", empenho);
            _cmmd.Parameters.AddWithValue("@EmpenhoB", 0);
            _conn.Open();
            // Runs on the already opened connection, so ARITHABORT is on in the same session
            // before the procedure runs.
            SqlCommand cmd = new SqlCommand("SET ARITHABORT ON;", _conn);
            cmd.ExecuteNonQuery();
            DataTable dt = new DataTable();
            // DataTable.Load reads the whole result set, and the connection is closed only after
            // that.
            dt.Load(_cmmd.ExecuteReader());
            _conn.Close();
            return dt.Rows.Count > 0 ? DespesaHelper.ConvertToEmpenho(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Dates are sent as yyyyMMdd strings. The result is the first mapped Liquidacao, or null
        /// when the query returns no rows.
        /// </summary>
        public Liquidacao ObterDadosNotaLiquidacao(int entidade, DateTime inicial, DateTime final, int empenho, int empenhob, int liquidacao)
        {
            int exercicio = (inicial).Year;

            string dtInicio = inicial.ToString("yyyyMMdd");
            string dtFim = final.ToString("yyyyMMdd");

            int empenhoTipo = 0;

            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            // Commitment type and supplier are always sent as zero (all); only entity, liquidation
            // and the two commitment numbers select the record.
            var result = _conn.Query<Liquidacao>(ProcedimentoHelper.ObterNotaLiquidacao(), new
            {
                exercicio = exercicio,
                datainicial = dtInicio,
                datafinal = dtFim,
                fornecedor = 0,
                empenhotipo = empenhoTipo,
                entidade = entidade,
                liquidacao = liquidacao,
                empenho = empenho,
                empenhob = empenhob
            }, null, true, null, null);
            

            return result.FirstOrDefault();
        }

        /// <summary>
        /// Runs the same procedure as ObterDadosNotaEmpenho, but with a caller-supplied EmpenhoB
        /// and a different start date.
        /// </summary>
        public Despesa ObterDadosOrdemPagamento(int entidade, DateTime inicial, DateTime final, int empenho, int empenhoB)
        {

            // Bloco 1
            int exStart = (inicial).Year;
            // Bloco 2
            ConfigurarConexao(exStart);
            _cmmd = new SqlCommand("spDespesasEmpenhadasGeral", _conn);
            _cmmd.CommandType = CommandType.StoredProcedure;
            _cmmd.CommandTimeout = 300;
            _cmmd.Parameters.AddWithValue("@Entidade", entidade);
            _cmmd.Parameters.AddWithValue("@Exercicio", exStart);
            // Sends the value that GetFirstDayOfYear returns for inicial, not inicial itself, so
            // the lower date bound differs from the commitment lookup.
            _cmmd.Parameters.AddWithValue("@DataInicial", inicial.GetFirstDayOfYear());
            _cmmd.Parameters.AddWithValue("@DataFinal", final);
            _cmmd.Parameters.AddWithValue("@EmpenhoTipo", 0);
            _cmmd.Parameters.AddWithValue("@Empenho", empenho);
            _cmmd.Parameters.AddWithValue("@EmpenhoB", empenhoB);
            _conn.Open();
            SqlCommand cmd = new SqlCommand("SET ARITHABORT ON;", _conn);
            cmd.ExecuteNonQuery();
            DataTable dt = new DataTable();
            dt.Load(_cmmd.ExecuteReader());
            _conn.Close();
            return dt.Rows.Count > 0 ? DespesaHelper.ConvertToEmpenho(dt.Rows[0]) : null;
        }
        #endregion
    }
}
