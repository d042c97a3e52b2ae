/*
 * Gives pages one typed entry point for getting application facades and report sets from the
 * dependency container. Every getter makes a single IoC.TryResolve call for the interface in its
 * return type and returns the result untouched. The factory does no caching and no null check, and
 * it keeps no state. Current builds a fresh instance on each access, so callers such as
 * Global.AtualizarVersao can chain FacadeFactory.Current.GetServidor() without holding a
 * reference. Whether a getter yields a usable object, and how long that object lives, depends
 * entirely on what Bootstrapper.WindsorInit registered.
 */
using System.Web;
using Pridemex.Domain.Facade;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Report;
using Pridemex.PortalTransparencia.Report.ReportSet;

namespace Pridemex.PortalTransparencia.Web
{
    /// <summary>
    /// Implements IFacadeFactory, so any getter added to that interface must also be written here.
    /// The class has no fields, which makes any two instances equivalent.
    /// </summary>
    public class FacadeFactory : IFacadeFactory
    {
        /// <summary>
        /// Static but not cached: each read allocates a new factory. This costs little because the
        /// object is stateless and every call on it goes straight to the container. Reading Current
        /// twice gives two distinct instances that behave the same.
        /// </summary>
        public static IFacadeFactory Current
        {
            get { return new FacadeFactory(); }
        }

        /// <summary>
        /// The getters from here through GetDiariaViagemAdiantamento return facades. Each asks the
        /// container for exactly its return type, so GetUsuario yields whatever implementation is
        /// registered for IUsuarioFacade.
        /// </summary>
        public IUsuarioFacade GetUsuario()
        {
            // What happens when IUsuarioFacade has no registration is decided by IoC.TryResolve,
            // since its value is passed back here without any check.
            return IoC.TryResolve<IUsuarioFacade>();
        }

        public IReceitaFacade GetReceita()
        {
            return IoC.TryResolve<IReceitaFacade>();
        }

        public IDespesaFacade GetDespesa()
        {
            return IoC.TryResolve<IDespesaFacade>();
        }

        public IFornecedorFacade GetFornecedor()
        {
            return IoC.TryResolve<IFornecedorFacade>();
        }

        public IFornecedorComprasFacade GetFornecedorCompras()
        {
            return IoC.TryResolve<IFornecedorComprasFacade>();
        }

        public IServidorFolhaPagamentoFacade GetServidorFolhaPagamento()
        {
            return IoC.TryResolve<IServidorFolhaPagamentoFacade>();
        }

        public IPTArquivoFacade GetPTArquivo()
        {
            return IoC.TryResolve<IPTArquivoFacade>();
        }

        public IVinculoFacade GetVinculo()
        {
            return IoC.TryResolve<IVinculoFacade>();
        }

        public ICentroCustoFacade GetCentroCusto()
        {
            return IoC.TryResolve<ICentroCustoFacade>();
        }

        public IEmpenhoFacade GetEmpenho()
        {
            return IoC.TryResolve<IEmpenhoFacade>();
        }

        public IEmpenhoPrestacaoContaFacade GetEmpenhoPrestacaoConta()
        {
            return IoC.TryResolve<IEmpenhoPrestacaoContaFacade>();
        }

        public IPeriodoFacade GetPeriodo()
        {
            return IoC.TryResolve<IPeriodoFacade>();
        }

        public ILogFacade GetLog()
        {
            return IoC.TryResolve<ILogFacade>();
        }

        public ITelaFacade GetTela()
        {
            return IoC.TryResolve<ITelaFacade>();
        }

        public IParametroFacade GetParametro()
        {
            return IoC.TryResolve<IParametroFacade>();
        }

        public IParametroContabilidadeFacade GetParametroContabilidade()
        {
            return IoC.TryResolve<IParametroContabilidadeFacade>();
        }

        public IConfiguracaoFacade GetConfiguracao()
        {
            return IoC.TryResolve<IConfiguracaoFacade>();
        }

        /// <summary>
        /// This is the getter Global uses at session start to reach AtualizarVersao on the server
        /// facade.
        /// </summary>
        public IServidorFacade GetServidor()
        {
            return IoC.TryResolve<IServidorFacade>();
        }

        public IArquivoFacade GetArquivo()
        {
            return IoC.TryResolve<IArquivoFacade>();
        }

        public ITipoArquivoFacade GetTipoArquivo()
        {
            return IoC.TryResolve<ITipoArquivoFacade>();
        }

        public IContratoFacade GetContrato()
        {
            return IoC.TryResolve<IContratoFacade>();
        }

        public IContratoAditamentoFacade GetContratoAditamento()
        {
            return IoC.TryResolve<IContratoAditamentoFacade>();
        }

        public IConvenioFacade GetConvenio()
        {
            return IoC.TryResolve<IConvenioFacade>();
        }

        public ILicitacaoFacade GetLicitacao()
        {
            return IoC.TryResolve<ILicitacaoFacade>();
        }

        public IFolhaPagamentoFacade GetFolhaPagamento()
        {
            return IoC.TryResolve<IFolhaPagamentoFacade>();
        }

        public IDiariaViagemAdiantamentoFacade GetDiariaViagemAdiantamento()
        {
            return IoC.TryResolve<IDiariaViagemAdiantamentoFacade>();
        }

        /// <summary>
        /// From here to the end the getters return report sets instead of facades. Their method
        /// names end in Relatorio while the interfaces end in ReportSet, but the lookup is the same
        /// single TryResolve call.
        /// </summary>
        public INotaEmpenhoReportSet GetNotaEmpenhoRelatorio()
        {
            return IoC.TryResolve<INotaEmpenhoReportSet>();
        }

        public INotaLiquidacaoReportSet GetNotaLiquidacaoRelatorio()
        {
            return IoC.TryResolve<INotaLiquidacaoReportSet>();
        }

        public IOrdemPagamentoReportSet GetOrdemPagamentoRelatorio()
        {
            return IoC.TryResolve<IOrdemPagamentoReportSet>();
        }

        public IAuditoriaReportSet GetAuditoriaRelatorio()
        {
            return IoC.TryResolve<IAuditoriaReportSet>();
        }

        public IDespesaReportSet GetDespesaRelatorio()
        {
            return IoC.TryResolve<IDespesaReportSet>();
        }

        public IReceitaReportSet GetReceitaRelatorio()
        {
            return IoC.TryResolve<IReceitaReportSet>();
        }

        public IContratoReportSet GetContratoRelatorio()
        {
            return IoC.TryResolve<IContratoReportSet>();
        }

        public IConvenioReportSet GetConvenioRelatorio()
        {
            return IoC.TryResolve<IConvenioReportSet>();
        }

        public ILicitacaoReportSet GetLicitacaoRelatorio()
        {
            return IoC.TryResolve<ILicitacaoReportSet>();
        }

        public IFolhaPagamentoReportSet GetFolhaPagamentoRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoReportSet>();
        }

        /// <summary>
        /// The payroll reports are split into separate interfaces (Salario, SalarioBase,
        /// SalarioBruto and SalarioLiquido), and a parallel CargoFuncao set follows. Each variant
        /// therefore has its own getter and needs its own container registration; there is no
        /// single parameterized method.
        /// </summary>
        public IFolhaPagamentoSalarioReportSet GetFolhaPagamentoSalarioRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoSalarioReportSet>();
        }

        public IFolhaPagamentoSalarioBaseReportSet GetFolhaPagamentoSalarioBaseRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoSalarioBaseReportSet>();
        }

        public IFolhaPagamentoSalarioBrutoReportSet GetFolhaPagamentoSalarioBrutoRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoSalarioBrutoReportSet>();
        }

        public IFolhaPagamentoSalarioLiquidoReportSet GetFolhaPagamentoSalarioLiquidoRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoSalarioLiquidoReportSet>();
        }

        public IFolhaPagamentoCargoFuncaoSalarioReportSet GetFolhaPagamentoCargoFuncaoSalarioRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoCargoFuncaoSalarioReportSet>();
        }

        public IFolhaPagamentoCargoFuncaoSalarioBaseReportSet GetFolhaPagamentoCargoFuncaoSalarioBaseRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoCargoFuncaoSalarioBaseReportSet>();
        }

        public IFolhaPagamentoCargoFuncaoSalarioLiquidoReportSet GetFolhaPagamentoCargoFuncaoSalarioLiquidoRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoCargoFuncaoSalarioLiquidoReportSet>();
        }

        public IFolhaPagamentoCargoFuncaoSalarioBrutoReportSet GetFolhaPagamentoCargoFuncaoSalarioBrutoRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoCargoFuncaoSalarioBrutoReportSet>();
        }

        /// <summary>
        /// Follows the same pattern as the getters above. Adding another report means adding its
        /// interface to IFacadeFactory, writing a getter here and providing a registration the
        /// container can find.
        /// </summary>
        public IFolhaPagamentoMatriculaReportSet GetFolhaPagamentoMatriculaRelatorio()
        {
            return IoC.TryResolve<IFolhaPagamentoMatriculaReportSet>();
        }

        public IReceitaExtraorcamentariaReportSet GetReceitaExtraorcamentariaRelatorio()
        {
            return IoC.TryResolve<IReceitaExtraorcamentariaReportSet>();
        }

        public IReceitaCreditoTributarioReportSet GetReceitaCreditoTributarioRelatorio()
        {
            return IoC.TryResolve<IReceitaCreditoTributarioReportSet>();
        }

        public IReceitaDividaAtivaReportSet GetReceitaDividaAtivaRelatorio()
        {
            return IoC.TryResolve<IReceitaDividaAtivaReportSet>();
        }


        /// <summary>
        /// GetAdiantamentoRelatorio and GetDiariaViagemRelatorio resolve two distinct report sets.
        /// On the facade side, both are covered by the single IDiariaViagemAdiantamentoFacade from
        /// GetDiariaViagemAdiantamento.
        /// </summary>
        public IAdiantamentoReportSet GetAdiantamentoRelatorio()
        {
            return IoC.TryResolve<IAdiantamentoReportSet>();
        }

        public IDiariaViagemReportSet GetDiariaViagemRelatorio()
        {
            return IoC.TryResolve<IDiariaViagemReportSet>();
        }
    }
}
