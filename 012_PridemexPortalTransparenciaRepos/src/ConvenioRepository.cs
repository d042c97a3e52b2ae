/*
 * Lists agreements together with their type name and supplier data from the accounting database
 * chosen by the year. Listar and Pesquisar run the same query and differ only in parameter names.
 * Each method reassigns the shared connection field before querying, so the field always holds the
 * connection of the latest call. Both filters use zero to mean "no filter".
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ConvenioRepository : EntityRepository<Convenio>, IConvenioRepository
    {
        private SqlConnection _conn;

        public IList<Convenio> Listar(int exer, int tipoContrato, int codigoFornecedor)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exer);

            // The signing date fills both DataAssinatura and DataInicioVigencia. The inner joins
            // drop any agreement without a matching type row, or without a supplier row for the
            // same municipality code, year and supplier code. Rows are ordered by agreement year,
            // then number.
            const string sql = @"
                        SELECT  contconvenio.cd_convenio as Numero
                                , contconvenio.cd_convenioano as Ano
                                , contconvenio.dt_assinatura as DataAssinatura
                                , contconvenio.cd_conveniotipo as TipoConvenio
                                , contconvenio.ds_convenio AS Objeto
                                , contconvenio.dt_assinatura AS DataInicioVigencia
                                , contconvenio.dt_termino AS DataVencimento
                                , contconvenio.cd_fornecedor AS CodigoFornecedor
                                , contconvenio.vl_convenio AS ValorTotal
                                , contfornecedores.ds_cgc AS CNPJCPFFornecedor
                                , contfornecedores.ds_nome AS NomeFornecedor
                                , contconveniotipo.nm_conveniotipo AS Tipo

                        FROM    contconvenio
	                            inner join contconveniotipo
                                    on contconveniotipo.cd_conveniotipo = contconvenio.cd_conveniotipo
	                            inner join contfornecedores
                                    on contfornecedores.cd_pridemex = contconvenio.cd_Pridemex
		                            and contfornecedores.cd_exercicio = contconvenio.cd_exercicio
		                            and contfornecedores.cd_fornecedor = contconvenio.cd_fornecedor

                        WHERE   (@Conveniotipo = 0 OR contconvenio.cd_conveniotipo = @Conveniotipo)
                                AND (@codigoFornecedor = 0 OR contfornecedores.cd_fornecedor = @codigoFornecedor)

                        ORDER BY    contconvenio.cd_convenioano
                                    , contconvenio.cd_convenio";

            // The anonymous object's property names must match @Conveniotipo and @codigoFornecedor
            // in the SQL, which is why tipoContrato is renamed here.
            var result = _conn.Query<Convenio>(sql, new { Conveniotipo = tipoContrato, codigoFornecedor });

            return result.ToList();
        }


        /// <summary>
        /// Produces the same result as Listar for equal arguments. Here the method parameter is
        /// already named Conveniotipo, so it binds to the SQL parameter without renaming.
        /// </summary>
        public IList<Convenio> Pesquisar(int exer, int Conveniotipo, int codigoFornecedor)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exer);

            const string sql = @"
                        select  contconvenio.cd_convenio as Numero
                                , contconvenio.cd_convenioano as Ano
                                , contconvenio.dt_assinatura as DataAssinatura
                                , contconvenio.cd_conveniotipo as TipoConvenio
                                , contconvenio.ds_convenio AS Objeto
                                , contconvenio.dt_assinatura AS DataInicioVigencia
                                , contconvenio.dt_termino AS DataVencimento
                                , contconvenio.cd_fornecedor AS CodigoFornecedor
                                , contconvenio.vl_convenio AS ValorTotal
                                , contfornecedores.ds_cgc AS CNPJCPFFornecedor
                                , contfornecedores.ds_nome AS NomeFornecedor
                                , contconveniotipo.nm_conveniotipo AS Tipo

                        from    contconvenio
	                            inner join contconveniotipo on
			                            contconveniotipo.cd_conveniotipo = contconvenio.cd_conveniotipo
	                            inner join contfornecedores on
			                            contfornecedores.cd_pridemex       = contconvenio.cd_Pridemex
		                            and contfornecedores.cd_exercicio   = contconvenio.cd_exercicio
		                            and contfornecedores.cd_fornecedor  = contconvenio.cd_fornecedor

                        WHERE   (@Conveniotipo = 0 OR contconvenio.cd_conveniotipo = @Conveniotipo)
                                AND (@codigoFornecedor = 0 OR contfornecedores.cd_fornecedor = @codigoFornecedor)

                        ORDER BY    contconvenio.cd_convenioano
                                    , contconvenio.cd_convenio";

            // The shorthand properties Conveniotipo and codigoFornecedor take their names from the
            // method parameters, and those names line up with the SQL parameters.
            var result = _conn.Query<Convenio>(sql, new { Conveniotipo, codigoFornecedor });

            return result.ToList();
        }
    }
}
