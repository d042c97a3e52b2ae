/*
 * Reads commitment data from the accounting database chosen by exercicio. The item lines of a
 * commitment come from a Dapper query. A previous commitment value comes from the
 * spEmpenhoValorAnterior stored procedure, read into a DataTable. Each public method first
 * replaces the shared connection, and the procedure path also keeps its command in a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Dapper;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class EmpenhoRepository : EntityRepository<Empenho>, IEmpenhoRepository
    {
        private SqlConnection _conn;
        private SqlCommand _cmmd;

        private void ConfigurarConexao(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);
        }

        public IList<EmpenhoItem> ListarEmpenhoItem(int exercicio, int codigoEmpenho, int? codigoEmpenhoB = null)
        {
            ConfigurarConexao(exercicio);

            // Null becomes 0 because a null parameter compared with = in SQL matches no row, so
            // the caller gets the rows whose CD_EMPENHOB is 0.
            if (codigoEmpenhoB == null)
                codigoEmpenhoB = 0;

            var query = _conn.Query<EmpenhoItem>(@"
                SELECT  CD_SEQUENCIA    AS Item
                        , CD_PRODUTO    AS Codigo
                        , QT_QUANTIDADE AS Quantidade
                        , DS_UNIDADE    AS Unidade
                        , DS_DESCRICAO  AS Descricao
                        , VL_TOTAL      AS ValorTotal
                        , VL_UNITARIO   AS ValorUnitario

                FROM    CONTITENSEMPENHO

                WHERE   CD_EMPENHO = @codigoEmpenho
                        AND CD_EMPENHOB = @codigoEmpenhoB", new { codigoEmpenho, codigoEmpenhoB });

            // Materializes every item row of the commitment. The list is empty when nothing
            // matches.
            return query.ToList();
        }

        public Empenho ObterEmpenhoAnterior(int exercicio, DateTime data, int ficha, int codigoEmpenho, int codigoEmpenhoB, EnumTipoEmpenho tipo)
        {
            ConfigurarConexao(exercicio);

            _cmmd = new SqlCommand("spEmpenhoValorAnterior", _conn);
            _cmmd.CommandType = CommandType.StoredProcedure;
            // Gives the procedure 300 seconds, well above the SqlCommand default of 30.
            _cmmd.CommandTimeout = 300;
            _cmmd.Parameters.AddWithValue("@Exercicio", exercicio);
            _cmmd.Parameters.AddWithValue("@DataEmissao", data);
            _cmmd.Parameters.AddWithValue("@Ficha", ficha);
            _cmmd.Parameters.AddWithValue("@Empenho", codigoEmpenho);
            _cmmd.Parameters.AddWithValue("@EmpenhoB", codigoEmpenhoB);
            _cmmd.Parameters.AddWithValue("@Tipo", tipo.AsInt());

            // Unlike the Dapper path, ExecuteReader needs the connection opened beforehand. It is
            // closed again only after DataTable.Load has consumed every row.
            _conn.Open();

            var dt = new DataTable();
            dt.Load(_cmmd.ExecuteReader());

            _conn.Close();

            // Only the first row is used. With no rows, an empty Empenho is returned instead of
            // null, so callers always get an object.
            if (dt.Rows.HasItems())
                return this.ConvertToModel(dt.Rows[0]);
            else
                return new Empenho();
        }

        private Empenho ConvertToModel(DataRow dt)
        {
            // Only VL_EMPENHO is mapped; every other Empenho member keeps its default.
            return new Empenho
            {
                ValorEmpenho = dt["VL_EMPENHO"].AsDecimal()
            };
        }
    }
}
