/*
 * Supplies the contract report rows. The IContratoBusiness service is resolved from the IoC
 * container and searched by date range, TipoContrato and CodigoFornecedor. Each record it returns
 * is projected into a flat ContratoModel.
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
    public class ContratoReportQuery : ReportQuery, IContratoReportQuery
    {
        public IList<ContratoModel> ListarContratos(ContratoReportArgs args)
        {
            var bus = IoC.TryResolve<IContratoBusiness>();
            var contratos = bus.Pesquisar(args.DataInicial, args.DataFinal, args.TipoContrato, args.CodigoFornecedor);

            // Only six fields reach the report. ToList enumerates the search result once, here,
            // and hands back a new list with one model per record, or an empty list when nothing
            // matched.
            return contratos.Select(x => new ContratoModel
            {
                Ano = x.Ano,
                Numero = x.Numero,
                DataAssinatura = x.DataAssinatura,
                DataVencimento = x.DataVencimento,
                NomeFornecedor = x.NomeFornecedor,
                ValorTotal = x.ValorTotal
            }).ToList();
        }
    }
}
