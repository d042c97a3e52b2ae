/*
 * Produces the rows for the diária de viagem / adiantamento report.
 * IDiariaViagemAdiantamentoBusiness is resolved from the IoC container and asked for records
 * matching the arguments, and each record is copied into a DiariaViagemAdiantamentoModel.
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
    public class DiariaViagemAdiantamentoReportQuery :  ReportQuery, IDiariaViagemAdiantamentoReportQuery
    {
        public IList<DiariaViagemAdiantamentoModel> ListarDiariaViagemAdiantamentos(DiariaViagemAdiantamentoReportArgs args)
        {
            var bus = IoC.TryResolve<IDiariaViagemAdiantamentoBusiness>();
            // Five filters pass straight through, including StatusAdiantamento; the variable is
            // named contratos but holds whatever Listar returns.
            var contratos = bus.Listar(args.DataInicial, args.DataFinal, args.Tipo, args.CodigoFornecedor, args.StatusAdiantamento);

            // Ten fields are copied one to one. No total, and no difference between ValorUtilizado
            // and ValorDevolvido, is computed here.
            return contratos.Select(x => new DiariaViagemAdiantamentoModel
            { 
                Exercicio = x.Exercicio, 
                CodigoEmpenho = x.CodigoEmpenho, 
                CpfCnpj = x.CpfCnpj, 
                DataEmissao = x.DataEmissao, 
                MotivoViagem = x.MotivoViagem, 
                NomeResponsavel = x.NomeResponsavel, 
                Periodo = x.Periodo, 
                Tipo = x.Tipo,
                ValorDevolvido = x.ValorDevolvido, 
                ValorUtilizado = x.ValorUtilizado
            }).ToList();
        }
    }
}
