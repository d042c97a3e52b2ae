/*
 * Checks the revenue report sets: budget revenue as text, extra-budget revenue as an Excel XML
 * spreadsheet, and a null result when there is no data. Each test registers the rows the revenue
 * fake returns for the query method its report uses. It then reads the export back through
 * ReportWiring.Lines.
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
    public class RevenueReportTests : ReportTest
    {
        public RevenueReportTests(ReportWiring wiring) : base(wiring)
        {
        }

        /// <summary>
        /// Covers the first half of 2015 for entity 1, with Movimentacao set to true for every
        /// test.
        /// </summary>
        private static ReceitaReportArgs Args(EnumTipoReceita tipo, EnumExportFormat format)
        {
            return new ReceitaReportArgs
            {
                Exercicio = 2015, Entidade = 1, TipoReceita = tipo, DataInicial = new DateTime(2015, 1, 1), DataFinal = new DateTime(2015, 6, 30),
                Movimentacao = true, Format = format
            };
        }

        [Fact]
        public void BudgetRevenueExportsOneLinePerAccountWithTheTotals()
        {
            // The third account has no values and must be left out of the output.
            Wiring.Receita.On("PesquisarReceitaOrcamentaria", a => new List<Receita>
            {
                new Receita { Ficha = 11, Codigo = 1112020000, DescricaoFicha = "IPTU", ValorOrcado = 1000m, ValorLancado = 900m, ValorMes = 1234.5m },
                new Receita { Ficha = 12, Codigo = 1113050000, DescricaoFicha = "ISS", ValorOrcado = 2000m, ValorMes = 765.5m },
                new Receita { Ficha = 13, Codigo = 1990000000, DescricaoFicha = "SEM MOVIMENTO" }
            });

            var lines = ReportWiring.Lines(IoC.TryResolve<IReceitaReportSet>().ObterRelReceita(Args(EnumTipoReceita.Orcamentaria, EnumExportFormat.Text)));

            Assert.Contains("RECEITA ORÇAMENTÁRIA DE 01/01/2015 ATÉ 30/06/2015", lines);
            Assert.Contains("11\t1112020000\tIPTU\t1.000,00\t900,00\t1.234,50", lines);
            // ISS has no ValorLancado, so that column prints 0,00.
            Assert.Contains("12\t1113050000\tISS\t2.000,00\t0,00\t765,50", lines);
            Assert.DoesNotContain(lines, l => l.Contains("SEM MOVIMENTO"));
            // Totals: budgeted 1.000 + 2.000 = 3.000,00, posted 900 + 0 = 900,00, and month
            // 1.234,50 + 765,50 = 2.000,00.
            Assert.Equal("TOTAL\t3.000,00\t900,00\t2.000,00", lines.Last());
        }

        [Fact]
        public void ExtraBudgetRevenueGoesToASpreadsheetWithNumbersAsNumbers()
        {
            Wiring.Receita.On("PesquisarReceitaExtraOrcamentaria", a => new List<Receita>
            {
                new Receita { Ficha = 501, Codigo = 218810101, DescricaoFicha = "INSS RETIDO", ValorMes = 321.75m }
            });

            // Lines drops blank lines, so the XML is rebuilt without them before searching it.
            var xml = string.Join("\n", ReportWiring.Lines(IoC.TryResolve<IReceitaExtraorcamentariaReportSet>()
                .ObterRelReceitaExtraorcamentaria(Args(EnumTipoReceita.ExtraOrcamentaria, EnumExportFormat.Excel))));

            Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", xml);
            Assert.Contains("RECEITA EXTRA-ORÇAMENTÁRIA DE 01/01/2015 ATÉ 30/06/2015", xml);
            Assert.Contains("<Data ss:Type=\"String\">INSS RETIDO</Data>", xml);
            // Counts matching cells by splitting on the cell text and taking the pieces minus one.
            // The number keeps a dot, 321.75, even under pt-BR, and must appear exactly twice;
            // with one account, a total would equal the row's value.
            Assert.Equal(2, xml.Split(new[] { "<Data ss:Type=\"Number\">321.75</Data>" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void NoRevenueInThePeriodGivesNoDocument()
        {
            Wiring.Receita.On("PesquisarDividaAtiva", a => new List<Receita>());

            // With no debt rows in the period there is no document, even for PDF.
            Assert.Null(IoC.TryResolve<IReceitaDividaAtivaReportSet>().ObterRelReceitaDividaAtiva(Args(EnumTipoReceita.DividaAtiva, EnumExportFormat.PDF)));
        }
    }
}
