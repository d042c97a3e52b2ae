/*
 * Lists the CONTEMPENHOPRESTACAOCONTA document rows of one empenho code, read from the
 * Contabilidade server chosen for the given Exercicio. Each row carries its document type
 * description, joined from CONTLIQUIDACAODOCTOTIPO.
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
    public class EmpenhoPrestacaoContaRepository : EntityRepository<EmpenhoPrestacaoConta>, IEmpenhoPrestacaoContaRepository
    {
        private SqlConnection _conn;

        public IList<EmpenhoPrestacaoConta> ListarAdiantamentoDocto(int Exercicio, int Empenho)
        {
            // Exercicio only selects the connection. The SQL has no CD_EXERCICIO filter, so every
            // row with that CD_EMPENHO in that database is returned.
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, Exercicio);

            // The join matches CD_PRIDEMEX, CD_EXERCICIO and the document type together, so a type
            // description is only taken from the same CD_PRIDEMEX and year. Rows whose type has no
            // such entry are dropped by the inner join.
            string cmmdText =
                        @"
                        SELECT 
                         CONTEMPENHOPRESTACAOCONTA.NR_DOCUMENTO         AS Documento
                        ,CONTEMPENHOPRESTACAOCONTA.NR_SERIE             AS Serie
                        ,CONTEMPENHOPRESTACAOCONTA.CD_TIPODOCUMENTO     AS DocumentoTipo
                        ,CONTLIQUIDACAODOCTOTIPO.DS_LIQUIDADOCTOTIPO    AS DescricaoDocumentoTipo
                        ,CONTEMPENHOPRESTACAOCONTA.DT_EMISSAO           AS DataEmissao
                        ,CONTEMPENHOPRESTACAOCONTA.VL_NOTA              AS ValorNota
                        ,CONTEMPENHOPRESTACAOCONTA.VL_GLOSADO           AS ValorGlosado
                        ,CONTEMPENHOPRESTACAOCONTA.DS_OBSERVACAO        AS Observacao
                        FROM CONTEMPENHOPRESTACAOCONTA
                            INNER JOIN CONTLIQUIDACAODOCTOTIPO ON
                                    CONTLIQUIDACAODOCTOTIPO.CD_PRIDEMEX            = CONTEMPENHOPRESTACAOCONTA.CD_PRIDEMEX
                                AND CONTLIQUIDACAODOCTOTIPO.CD_EXERCICIO        = CONTEMPENHOPRESTACAOCONTA.CD_EXERCICIO
                                AND CONTLIQUIDACAODOCTOTIPO.CD_LIQUIDADOCTOTIPO = CONTEMPENHOPRESTACAOCONTA.CD_TIPODOCUMENTO
                        WHERE	
		                    CONTEMPENHOPRESTACAOCONTA.CD_EMPENHO  = @Empenho";

            // Empenho binds to @Empenho by name. No ORDER BY is given, so the document order is
            // not fixed.
            var retorno = this._conn.Query<EmpenhoPrestacaoConta>(cmmdText, new { Empenho = Empenho }).ToList();

            return retorno;
        }
    }
}
