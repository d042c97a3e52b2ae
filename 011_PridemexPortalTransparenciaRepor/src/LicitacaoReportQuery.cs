/*
 * Supplies the licitação report rows. ILicitacaoBusiness is resolved from the IoC container and
 * searched by date range, Modalidade, Status and CodigoFornecedor, and each result is projected
 * into a LicitacaoModel.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public class LicitacaoReportQuery : ReportQuery, ILicitacaoReportQuery
    {
        public IList<LicitacaoModel> ListarLicitacaos(LicitacaoReportArgs args)
        {
            var bus = IoC.TryResolve<ILicitacaoBusiness>();
            var licitacoes = bus.Pesquisar(args.DataInicial, args.DataFinal, args.Modalidade, args.Status, args.CodigoFornecedor);

            // Five filters narrow the search, but only four fields reach the model, and the filter
            // values themselves are not copied.
            return licitacoes.Select(x => new LicitacaoModel
            {
                DescricaoModalidade = x.DescricaoModalidade, 
                LicitacaoAno = x.LicitacaoAno, 
                DataAbertura = x.DataAbertura, 
                Objeto = x.Objeto
            }).ToList();
        }
    }
}
