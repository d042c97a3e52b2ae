/*
 * Supplies the convênio report rows in the same way as the contract report: IConvenioBusiness is
 * resolved from the IoC container and searched, and each result is flattened into a ConvenioModel.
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
    public class ConvenioReportQuery : ReportQuery, IConvenioReportQuery
    {
        public IList<ConvenioModel> ListarConvenios(ConvenioReportArgs args)
        {
            var bus = IoC.TryResolve<IConvenioBusiness>();
            // Unlike the contract search, this filter takes Exercicio rather than a start and end
            // date, along with TipoConvenio and CodigoFornecedor.
            var convenios = bus.Pesquisar(args.Exercicio, args.TipoConvenio, args.CodigoFornecedor);

            return convenios.Select(x => new ConvenioModel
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
