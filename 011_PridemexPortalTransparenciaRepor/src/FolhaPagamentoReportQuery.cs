/*
 * Produces the payroll rows per servidor. It uses the same IFolhaPagamentoBusiness as the
 * cargo/função report but calls ListarServidor, then copies each result into a
 * FolhaPagamentoModel.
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
    public class FolhaPagamentoReportQuery : ReportQuery, IFolhaPagamentoReportQuery
    {
        public IList<FolhaPagamentoModel> ListarFolhaPagamentos(FolhaPagamentoReportArgs args)
        {
            var bus = IoC.TryResolve<IFolhaPagamentoBusiness>();
            // The filters are Ano, Mes, CodigoEstrutAdm and CodigoServidor, so the administrative
            // structure narrows the result here instead of the cargo code.
            var folhas = bus.ListarServidor(args.Ano, args.Mes, args.CodigoEstrutAdm, args.CodigoServidor);

            // Ten fields are copied, adding servidor, department and admission data; unlike the
            // cargo/função model there is no Quantidade.
            return folhas.Select(x => new FolhaPagamentoModel
            {
                CodigoCargoFuncao = x.CodigoCargoFuncao, 
                CodigoDepartamento = x.CodigoDepartamento, 
                CodigoServidor = x.CodigoServidor,
                DataAdmissao = x.DataAdmissao,
                DescricaoDepartamento = x.DescricaoDepartamento, 
                NomeCargoFuncao = x.NomeCargoFuncao,
                NomeServidor = x.NomeServidor, 
                ValorBase = x.ValorBase,
                ValorLiquido = x.ValorLiquido,
                ValorBruto = x.ValorBruto
            }).ToList();
        }
    }
}
