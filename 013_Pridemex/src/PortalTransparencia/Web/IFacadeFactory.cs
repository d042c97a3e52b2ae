/*
 * Declares the single source from which web code obtains its facades and report sets, one getter
 * per service. Every member takes no arguments and returns an interface, so callers depend only on
 * these contracts. The implementing class decides how each object is built and whether an instance
 * is reused between calls. Data facades are listed first, covering users, revenue, expenses,
 * suppliers, payroll, contracts, agreements, biddings and travel advances. Report sets follow,
 * each feeding one report.
 */
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report;
using Pridemex.PortalTransparencia.Report.ReportSet;

namespace Pridemex.PortalTransparencia.Web
{
    public interface IFacadeFactory
    {
        /// <summary>
        /// Each getter here returns the facade for one data area, not a report.
        /// </summary>
        IUsuarioFacade GetUsuario();
        IReceitaFacade GetReceita();
        IDespesaFacade GetDespesa();
        IFornecedorFacade GetFornecedor();
        IFornecedorComprasFacade GetFornecedorCompras();
        IServidorFolhaPagamentoFacade GetServidorFolhaPagamento();
        IPTArquivoFacade GetPTArquivo();
        IVinculoFacade GetVinculo();
        ICentroCustoFacade GetCentroCusto();
        IEmpenhoFacade GetEmpenho();
        IEmpenhoPrestacaoContaFacade GetEmpenhoPrestacaoConta();
        IPeriodoFacade GetPeriodo();
        ILogFacade GetLog();
        ITelaFacade GetTela();
        IParametroFacade GetParametro();
        IParametroContabilidadeFacade GetParametroContabilidade();
        IConfiguracaoFacade GetConfiguracao();
        IServidorFacade GetServidor();

        /// <summary>
        /// Returns IArquivoFacade, a different interface from the IPTArquivoFacade that
        /// GetPTArquivo returns.
        /// </summary>
        IArquivoFacade GetArquivo();

        ITipoArquivoFacade GetTipoArquivo();
        IContratoFacade GetContrato();
        IContratoAditamentoFacade GetContratoAditamento();
        IConvenioFacade GetConvenio();
        ILicitacaoFacade GetLicitacao();
        IFolhaPagamentoFacade GetFolhaPagamento();
        IDiariaViagemAdiantamentoFacade GetDiariaViagemAdiantamento();
        /// <summary>
        /// From here on each getter returns a report set. Payroll has separate Salario,
        /// SalarioBase, SalarioLiquido and SalarioBruto sets, each also in a CargoFuncao form.
        /// </summary>
        INotaEmpenhoReportSet GetNotaEmpenhoRelatorio();
        INotaLiquidacaoReportSet GetNotaLiquidacaoRelatorio();
        IOrdemPagamentoReportSet GetOrdemPagamentoRelatorio();
        IAuditoriaReportSet GetAuditoriaRelatorio();
        IDespesaReportSet GetDespesaRelatorio();
        IReceitaReportSet GetReceitaRelatorio();
        IContratoReportSet GetContratoRelatorio();
        IConvenioReportSet GetConvenioRelatorio();
        ILicitacaoReportSet GetLicitacaoRelatorio();
        IFolhaPagamentoReportSet GetFolhaPagamentoRelatorio();
        IFolhaPagamentoSalarioReportSet GetFolhaPagamentoSalarioRelatorio();
        IFolhaPagamentoSalarioBaseReportSet GetFolhaPagamentoSalarioBaseRelatorio();
        IFolhaPagamentoSalarioLiquidoReportSet GetFolhaPagamentoSalarioLiquidoRelatorio();
        IFolhaPagamentoSalarioBrutoReportSet GetFolhaPagamentoSalarioBrutoRelatorio();
        IFolhaPagamentoCargoFuncaoSalarioReportSet GetFolhaPagamentoCargoFuncaoSalarioRelatorio();
        IFolhaPagamentoCargoFuncaoSalarioBaseReportSet GetFolhaPagamentoCargoFuncaoSalarioBaseRelatorio();
        IFolhaPagamentoCargoFuncaoSalarioLiquidoReportSet GetFolhaPagamentoCargoFuncaoSalarioLiquidoRelatorio();
        IFolhaPagamentoCargoFuncaoSalarioBrutoReportSet GetFolhaPagamentoCargoFuncaoSalarioBrutoRelatorio();
        IFolhaPagamentoMatriculaReportSet GetFolhaPagamentoMatriculaRelatorio();
        IReceitaExtraorcamentariaReportSet GetReceitaExtraorcamentariaRelatorio();
        IReceitaCreditoTributarioReportSet GetReceitaCreditoTributarioRelatorio();
        IReceitaDividaAtivaReportSet GetReceitaDividaAtivaRelatorio();
        IAdiantamentoReportSet GetAdiantamentoRelatorio();
        IDiariaViagemReportSet GetDiariaViagemRelatorio();
    }
}
