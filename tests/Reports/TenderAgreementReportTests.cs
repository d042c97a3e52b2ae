/*
 * Checks the tender and agreement report sets. It covers a text list of tenders with their count,
 * a spreadsheet of agreements with their total value, and a null result when no agreement exists.
 * Each test registers rows on the shared fakes and reads the export back line by line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.ReportSet;
using Xunit;

namespace Pridemex.Tests.Reports
{
    public class TenderAgreementReportTests : ReportTest
    {
        public TenderAgreementReportTests(ReportWiring wiring) : base(wiring)
        {
        }

        [Fact]
        public void TendersOfAnyModalityAndStatusAreListedAndCounted()
        {
            Wiring.Licitacao.On("Pesquisar", a => new List<Licitacao>
            {
                new Licitacao { Numero = 12, Ano = 2014, DescricaoModalidade = "PREGÃO PRESENCIAL", Objeto = "MERENDA ESCOLAR", DataAbertura = new DateTime(2014, 3, 10) },
                new Licitacao { Numero = 3, Ano = 2014, DescricaoModalidade = "CONVITE / OBRAS", Objeto = "REFORMA DA PRAÇA", DataAbertura = new DateTime(2014, 4, 2), FlStatus = "F" }
            });
            var args = new LicitacaoReportArgs { DataInicial = new DateTime(2014, 1, 1), DataFinal = new DateTime(2014, 12, 31), Format = EnumExportFormat.Text };

            var lines = ReportWiring.Lines(IoC.TryResolve<ILicitacaoReportSet>().ObterRelLicitacao(args));

            Assert.Contains("LICITAÇÕES", lines);
            Assert.Contains("MODALIDADE: TODOS - STATUS: TODOS - PERÍODO: 01/01/2014 ATÉ 31/12/2014", lines);
            // Tender number and year print as Numero/Ano without padding, giving 12/2014 and
            // 3/2014.
            Assert.Contains("12/2014\tPREGÃO PRESENCIAL\tMERENDA ESCOLAR\t10/03/2014", lines);
            Assert.Contains("3/2014\tCONVITE / OBRAS\tREFORMA DA PRAÇA\t02/04/2014", lines);
            // Both tenders are counted, including the one with FlStatus "F".
            Assert.Equal("TOTAL\t2", lines.Last());
        }

        [Fact]
        public void AgreementsOfTheYearGoToTheSpreadsheetWithTheirTotalValue()
        {
            // The agreements are listed 002 before 001, so the expected order shows the export
            // sorting them.
            Wiring.Convenio.On("Pesquisar", a => new List<Convenio>
            {
                new Convenio { Ano = 2016, Numero = "002/2016", DataAssinatura = new DateTime(2016, 2, 1), DataVencimento = new DateTime(2017, 1, 31), NomeFornecedor = "APAE", ValorTotal = 50000m },
                new Convenio { Ano = 2016, Numero = "001/2016", DataAssinatura = new DateTime(2016, 1, 5), DataVencimento = new DateTime(2016, 12, 31), NomeFornecedor = "SANTA CASA", ValorTotal = 125000.4m }
            });
            var args = new ConvenioReportArgs { Exercicio = 2016, Format = EnumExportFormat.Excel };

            var xml = string.Join("\n", ReportWiring.Lines(IoC.TryResolve<IConvenioReportSet>().ObterRelConvenio(args)));

            Assert.Contains("<Data ss:Type=\"String\">TIPO: TODOS - EXERCÍCIO: 2016</Data>", xml);
            var santaCasa = xml.IndexOf(">SANTA CASA<", StringComparison.Ordinal);
            var apae = xml.IndexOf(">APAE<", StringComparison.Ordinal);
            // IndexOf gives -1 for a missing name, so santaCasa > 0 also proves SANTA CASA is
            // present.
            Assert.True(santaCasa > 0 && apae > santaCasa, "agreements ordered by number");
            Assert.Contains("<Data ss:Type=\"Number\">125000.4</Data>", xml);
            // The total value is 125.000,40 + 50.000,00 = 175000.4, written with a dot as a
            // spreadsheet number.
            Assert.Contains("<Data ss:Type=\"Number\">175000.4</Data>", xml);
        }

        [Fact]
        public void NoAgreementGivesNoDocument()
        {
            Wiring.Convenio.On("Pesquisar", a => new List<Convenio>());

            // An empty list gives null, here with no Format set.
            Assert.Null(IoC.TryResolve<IConvenioReportSet>().ObterRelConvenio(new ConvenioReportArgs { Exercicio = 2016 }));
        }
    }
}
