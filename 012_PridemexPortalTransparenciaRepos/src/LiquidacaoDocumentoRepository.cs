/*
 * Loads the documents recorded against one liquidation in a given accounting year, joining each
 * document to its type to obtain the type description. The private ConfigurarConexao picks the
 * accounting connection for that year and must run before the query, which ListarPorCodigo does
 * itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using Pridemex.Foundation.Core.Data;
using Pridemex.Foundation.Core;
using Dapper;

using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class LiquidacaoDocumentoRepository : EntityRepository<LiquidacaoDocumento>, ILiquidacaoDocumentoRepository
    {
        private SqlConnection _conn = null;

        /// <summary>
        /// Stores the year's accounting connection in the field that the query reads.
        /// </summary>
        private void ConfigurarConexao(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);
        }

        public IList<LiquidacaoDocumento> ListarPorCodigo(int exercicio, int codigo)
        {
            ConfigurarConexao(exercicio);

            // The type join matches on CD_PRIDEMEX, exercise and type code, so a document whose
            // type row is missing for that year is dropped rather than returned with a null
            // description.
            var query = @"
                SELECT	cd_Liquidacao 				AS CodigoLiquidacao
                        , cd_LiquidaDocto 			AS LiquidaDocto
                        , cd_LiquidaDoctoSerie		AS LiquidaDoctoSerie
                        , LDT.cd_LiquidaDoctoTipo 	AS LiquidaDoctoTipo
                        , dt_LiquidaDocto 			AS Data
                        , vl_LiquidaDocto			AS Valor
                        , ds_LiquidaDoctoTipo		AS Descricao
                FROM	CONTLIQUIDACAODOCTO LD
                        INNER JOIN CONTLIQUIDACAODOCTOTIPO LDT
                            ON LDT.CD_PRIDEMEX	= LD.CD_PRIDEMEX
                            AND	LDT.CD_EXERCICIO = LD.CD_EXERCICIO
                            AND	LDT.CD_LIQUIDADOCTOTIPO = LD.CD_LIQUIDADOCTOTIPO
                WHERE   LD.CD_EXERCICIO = @exercicio
                AND		LD.CD_LIQUIDACAO = @codigo";

            // exercicio both chooses the connection and filters the rows, and codigo selects the
            // liquidation.
            var result = _conn.Query<LiquidacaoDocumento>(query, new { exercicio, codigo });

            return result.ToList();
        }
    }
}
