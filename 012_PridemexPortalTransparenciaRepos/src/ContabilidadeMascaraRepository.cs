/*
 * Reads the format and separator of each level of one mask from CONTMascaraNivel on the
 * Contabilidade server, using the connection chosen for the given exercicio.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
namespace Pridemex.PortalTransparencia.Repository
{
    public class ContabilidadeMascaraRepository : EntityRepository<ContabilidadeMascara>, IContabilidadeMascaraRepository
    {
        private SqlConnection _conn;

        public IList<ContabilidadeMascara> ObterPorTipo(EnumTipoMascara tipo, int exercicio)
        {
            // The exercicio is passed to ServidorHelper, so it selects which connection is used;
            // the SQL itself does not filter by it.
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            // The enum's numeric value is matched against cd_Mascara, so each EnumTipoMascara
            // member must carry the stored mask code.
            var codigoMascara = (int)tipo;

            string cmmdText = @"
                SELECT  ds_FormatoNivel AS Formato
                        , ds_separador  AS Separador
                FROM    CONTMascaraNivel
                WHERE   cd_Mascara = @codigoMascara";

            // The query has no ORDER BY, so the order of the levels is whatever the server
            // returns.
            return this._conn.Query<ContabilidadeMascara>(cmmdText, new { codigoMascara = codigoMascara }).ToList();
        }
    }
}
