/*
 * Builds the dependency container that the report tests run against, plus helpers that read
 * exports back. ReportWiring swaps IoC.Container for a new Windsor container and registers fake
 * ERP repositories. It then registers the data context factory and the scanned assemblies, and
 * puts the old container back when disposed. ReportTest gives each test the shared wiring and the
 * pt-BR culture. ReportsCollection makes one ReportWiring serve every test class of the "Reports"
 * collection, which runs with no other tests beside it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Tests.Portal;
using UglyToad.PdfPig;
using Xunit;

namespace Pridemex.Tests.Reports
{
    /// <summary>
    /// The portal's wiring for the report sets: a container filled as the Bootstrapper's
    /// WindsorInit fills it (the context factory, then the scan of the assemblies it names), with
    /// the ERP repositories answered first by fakes that hand out the rows each test makes. The
    /// container replaces IoC.Container while the collection runs (alone, after the others).
    /// </summary>
    public sealed class ReportWiring : IDisposable
    {
        /// <summary>
        /// Each name is passed, in this order, to WindsorRegister.RegisterAllFromAssemblies after
        /// the fakes are registered.
        /// </summary>
        private static readonly string[] Assemblies =
        {
            "Pridemex.NewFramework", "Pridemex.Foundation.Core", "Pridemex.Foundation.Identity",
            // Pridemex.Foundation.Web (023) is named too; it does not compile yet and holds no report piece.
            "Pridemex.Domain.Entities", "Pridemex.Domain.Contract", "Pridemex.Domain.Core", "Pridemex.Domain.Facade",
            "Pridemex.Domain.Business", "Pridemex.Domain.Repository", "Pridemex.Domain.Identity", "Pridemex.Domain.Security",
            "Pridemex.PortalTransparencia.Entities", "Pridemex.PortalTransparencia.Contract", "Pridemex.PortalTransparencia.Core",
            "Pridemex.PortalTransparencia.Facade", "Pridemex.PortalTransparencia.Business", "Pridemex.PortalTransparencia.Repository",
            "Pridemex.PortalTransparencia.Report"
        };

        /// <summary>
        /// The container that was in place before this fixture; Dispose restores it.
        /// </summary>
        private readonly IWindsorContainer _previous;

        /// <summary>
        /// Fakes that tests reach through Wiring to set, by method name, the rows a repository
        /// method hands out.
        /// </summary>
        internal readonly Fake Receita = new Fake();
        internal readonly Fake Folha = new Fake();
        internal readonly Fake Licitacao = new Fake();
        internal readonly Fake Convenio = new Fake();
        internal readonly Fake Despesa = new Fake();
        internal readonly Fake Empenho = new Fake();
        internal readonly Fake Log = new Fake();
        /// <summary>
        /// Answers ObterPorTipo only for TipoSistemaFolha, with EnumTipoSistemaFolha.Vb written as
        /// its integer text; any other parameter type gets null.
        /// </summary>
        internal readonly Fake Parametro = new Fake().On("ObterPorTipo", a => (EnumTipoParametro) a[0] == EnumTipoParametro.TipoSistemaFolha
            ? new Parametro { Tipo = EnumTipoParametro.TipoSistemaFolha, Valor = ((int) EnumTipoSistemaFolha.Vb).ToString() }
            : null);

        public ReportWiring()
        {
            // Keeps the current container so that Dispose can put it back.
            _previous = IoC.Container;
            IoC.Container = new WindsorContainer();
            // Fakes go in before the assembly scan because Windsor resolves a service to the first
            // component registered for it, so real repositories found later do not replace them.
            // The inline fakes give fixed answers: one cost centre, one fund link, a two-part mask
            // ("9" with "." and then "99"), and two liquidation documents of 600,00 and 150,25
            // (750,25 together).
            IoC.Container.Register(
                Component.For<IReceitaRepository>().Instance(Receita.As<IReceitaRepository>()),
                Component.For<IFolhaPagamentoRepository>().Instance(Folha.As<IFolhaPagamentoRepository>()),
                Component.For<ILicitacaoRepository>().Instance(Licitacao.As<ILicitacaoRepository>()),
                Component.For<IConvenioRepository>().Instance(Convenio.As<IConvenioRepository>()),
                Component.For<IDespesaRepository>().Instance(Despesa.As<IDespesaRepository>()),
                Component.For<IEmpenhoRepository>().Instance(Empenho.As<IEmpenhoRepository>()),
                Component.For<ICentroCustoRepository>().Instance(new Fake()
                    .On("ObterPorEmpenho", a => new CentroCusto { Descricao = "SECRETARIA DE SAÚDE" }).As<ICentroCustoRepository>()),
                Component.For<IVinculoRepository>().Instance(new Fake()
                    .On("ObterPorEmpenho", a => new Vinculo { Descricao = "TESOURO" }).As<IVinculoRepository>()),
                Component.For<IContabilidadeMascaraRepository>().Instance(new Fake()
                    .On("ObterPorTipo", a => new List<ContabilidadeMascara> { new ContabilidadeMascara { Formato = "9", Separador = "." }, new ContabilidadeMascara { Formato = "99" } })
                    .As<IContabilidadeMascaraRepository>()),
                Component.For<ILiquidacaoDocumentoRepository>().Instance(new Fake()
                    .On("ListarPorCodigo", a => new List<LiquidacaoDocumento>
                    {
                        new LiquidacaoDocumento { LiquidaDocto = 4501, LiquidaDoctoSerie = "A", Data = new DateTime(2015, 3, 2), Descricao = "NOTA FISCAL", Valor = 600m },
                        new LiquidacaoDocumento { LiquidaDocto = 4502, LiquidaDoctoSerie = "A", Data = new DateTime(2015, 3, 3), Descricao = "NOTA FISCAL", Valor = 150.25m }
                    }).As<ILiquidacaoDocumentoRepository>()),
                Component.For<ILogRepository>().Instance(Log.As<ILogRepository>()),
                Component.For<IParametroRepository>().Instance(Parametro.As<IParametroRepository>()));
            // The context factory is registered before the scan, in the order the portal's startup
            // uses.
            WindsorRegister.RegisterTransient(typeof(IDbContextFactory), typeof(DbContextFactory<PortalTransparenciaEntities>));
            foreach (var assembly in Assemblies)
                WindsorRegister.RegisterAllFromAssemblies(assembly);
        }

        public void Dispose()
        {
            // The previous container is restored before this one is disposed, so IoC.Container
            // never points at a disposed container.
            var container = IoC.Container;
            IoC.Container = _previous;
            container.Dispose();
        }

        /// <summary>The lines of a text or CSV export.</summary>
        public static string[] Lines(Stream stream)
        {
            // A null stream, which is what a report with no data returns, fails here with an
            // assertion rather than later inside the reader.
            Assert.NotNull(stream);
            // Splits on CRLF or LF and drops empty entries, so blank lines vanish and Last() is
            // the last non-empty line.
            using (var reader = new StreamReader(stream, Encoding.UTF8))
                return reader.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The words of every page of a PDF export, read back by PdfPig, one string a page.</summary>
        public static string[] PdfPages(Stream stream)
        {
            // A null stream fails the test here.
            Assert.NotNull(stream);
            // Each page becomes its words joined by single spaces, so line breaks and layout are
            // lost.
            using (var document = PdfDocument.Open(stream.GetBytes()))
                return document.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))).ToArray();
        }
    }

    /// <summary>
    /// A test of the collection: it runs in Portuguese (Brazil), as the portal does, so numbers
    /// read 1.234,56 and dates 31/12/2015.
    /// </summary>
    [Collection("Reports")]
    public abstract class ReportTest : IDisposable
    {
        /// <summary>
        /// The thread's culture before this test; Dispose puts it back.
        /// </summary>
        private readonly CultureInfo _culture;

        protected ReportTest(ReportWiring wiring)
        {
            Wiring = wiring;
            _culture = Thread.CurrentThread.CurrentCulture;
            // Under pt-BR, numbers and dates in the exports read as the assertions expect, for
            // example 1234.5m as 1.234,50.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        }

        /// <summary>
        /// The collection's single ReportWiring, handed in by xUnit.
        /// </summary>
        public ReportWiring Wiring { get; private set; }

        public void Dispose()
        {
            // Restores the thread's culture so that later tests keep their own.
            Thread.CurrentThread.CurrentCulture = _culture;
        }
    }

    /// <summary>
    /// DisableParallelization keeps this collection from running beside other tests while it owns
    /// IoC.Container. ICollectionFixture makes xUnit create one ReportWiring before the
    /// collection's first test and dispose it after the last.
    /// </summary>
    [CollectionDefinition("Reports", DisableParallelization = true)]
    public class ReportsCollection : ICollectionFixture<ReportWiring>
    {
    }
}
