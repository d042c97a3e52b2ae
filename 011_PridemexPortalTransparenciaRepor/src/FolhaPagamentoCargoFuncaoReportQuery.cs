/*
 * Produces the payroll summary rows grouped by cargo/função. IFolhaPagamentoBusiness is resolved
 * from the IoC container, ListarCargoFuncao is called with the period and an optional cargo code,
 * and each result becomes a FolhaPagamentoCargoFuncaoModel.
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
    public class FolhaPagamentoCargoFuncaoReportQuery : ReportQuery, IFolhaPagamentoCargoFuncaoReportQuery
    {
        public IList<FolhaPagamentoCargoFuncaoModel> ListarFolhaPagamentoCargoFuncaos(FolhaPagamentoCargoFuncaoReportArgs args)
        {
            var bus = IoC.TryResolve<IFolhaPagamentoBusiness>();
            // The filters are Ano, Mes and CodigoCargoFuncao; the rows carry a Quantidade next to
            // the base, gross and net values.
            var folhas = bus.ListarCargoFuncao(args.Ano, args.Mes, args.CodigoCargoFuncao);

            return folhas.Select(x => new FolhaPagamentoCargoFuncaoModel
            {
                CodigoCargoFuncao = x.CodigoCargoFuncao, 
                NomeCargoFuncao = x.NomeCargoFuncao,
                ValorBase = x.ValorBase,
                ValorBruto = x.ValorBruto,
                ValorLiquido = x.ValorLiquido,
                Quantidade = x.Quantidade
            }).ToList();
        }
    }
}
