/*
 * Searches amendment rows in COMPContratosAditamento on the Compras server by contract number and
 * year. Each filter is switched off by passing 0, and the rows are mapped by Dapper onto
 * ContratoAditamento through the column aliases.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Dapper;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ContratoAditamentoRepository : EntityRepository<ContratoAditamento>, IContratoAditamentoRepository
    {
        private SqlConnection _conn;
        private SqlCommand _cmmd;


        public IList<ContratoAditamento> Pesquisar(int numeroContrato, int anoContrato)
        {
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            // A value of 0 disables its own filter only. Pesquisar(15, 0) returns the amendments
            // of contract 15 from every year, and Pesquisar(0, 0) returns the whole table. Because
            // real zero values cannot be searched for, 0 acts as "any".
            string cmmdText =
                        @"
                        SELECT
                             aa_contrato         as Ano
                            ,nr_contrato         as Numero
                            ,nr_sequencia        as Sequencia
                            ,dt_aditamento       as DataAditamento
                            ,dt_inicio           as DataInicio
                            ,dt_final            as DataFinal
                            ,cd_tipoaditamento   as TipoAditamento
                            ,ds_referencia       as Referencia
                            ,ds_objeto           as Objeto
                            ,ds_observacao       as Observacao
                            ,nr_prazoaditado     as PrazoAditado
                            ,vl_aditado          as ValorAditado
                            ,vl_total            as ValorTotal
                            ,aa_protocolo        as AnoProtocolo
                            ,nr_protocolo        as NumeroProtocolo
                            ,aa_pedido           as AnoPedido                            
                            ,ds_justificativa    as Justificativa
                            ,nr_pedido           as NumeroPedido
                        FROM COMPContratosAditamento
                        WHERE
                            (@numeroContrato = 0 OR nr_contrato = @numeroContrato)
                        AND (@anoContrato = 0 OR aa_Contrato = @anoContrato)";

            // Dapper binds the anonymous object's properties to @numeroContrato and @anoContrato
            // by name, so renaming one side without the other breaks the query. No ORDER BY is
            // given, so the row order is not fixed.
            var retorno = this._conn.Query<ContratoAditamento>(cmmdText, new { numeroContrato = numeroContrato, anoContrato = anoContrato }).ToList();

            return retorno;

        }
    }
}
