/*
 * Checks the commitment note, the settlement note and the payment order as PDF text, with amounts
 * in Brazilian format, and that each gives no document when its data is not found. The constructor
 * sets the items and the previous commitment that all tests share, and each test adds its main
 * record.
 */
using System;
using System.Collections.Generic;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report;
using Xunit;

namespace Pridemex.Tests.Reports
{
    public class NoteReportTests : ReportTest
    {
        public NoteReportTests(ReportWiring wiring) : base(wiring)
        {
            // xUnit builds a new instance for each test, so these answers are set again before
            // every test.
            Wiring.Empenho
                .On("ListarEmpenhoItem", a => new List<EmpenhoItem>
                {
                    new EmpenhoItem { Item = "1", Codigo = "3301", Quantidade = "10", Unidade = "CX", Descricao = "PAPEL A4", ValorUnitario = 25m, ValorTotal = 250m },
                    new EmpenhoItem { Item = "2", Quantidade = "5", Unidade = "UN", Descricao = "TONER", ValorUnitario = 90.1m, ValorTotal = 450.5m }
                })
                .On("ObterEmpenhoAnterior", a => new Empenho { ValorEmpenho = -300m });
        }

        /// <summary>
        /// One record serves as the commitment note and, with its type changed, as the payment
        /// order.
        /// </summary>
        private static Despesa Nota()
        {
            return new Despesa
            {
                Tipo = EnumTipoEmpenho.NotaEmpenho, EmpenhoTipo = "ORDINÁRIO", CodigoEmpenho = 55, CodigoEmpenhoB = 2, Data = new DateTime(2015, 3, 1),
                DataVencimento = new DateTime(2015, 3, 31), CodigoFicha = 210, CodigoFornecedor = 77, NomeCredorFornecedor = "PAPELARIA CENTRAL LTDA",
                CPFCNPJ = "12.345.678/0001-90", Endereco = "RUA DAS FLORES, 10", Cidade = "SANTOS", UF = "SP", CodigoCategoria = 339030,
                MascaraCategoriaEconomica = "9.9.99.99", CodigoDestinacaoRecurso = 110000, MascaraDestinacaoRecurso = "9.99.9999",
                DotacaoAtual = 10000m, ValorEmpenhado = -700.5m, ValorEmpenhadoGlobal = 700.5m, Cota3 = 700.5m
            };
        }

        [Fact]
        public void CommitmentNoteIsAPdfWithTheNoteItsItemsAndTheirTotal()
        {
            Wiring.Despesa.On("ObterDadosNotaEmpenho", a => Nota());
            var args = new NotaEmpenhoReportArgs { Entidade = 1, Exercicio = 2015, DataInicial = new DateTime(2015, 1, 1), DataFinal = new DateTime(2015, 12, 31), CodigoEmpenho = 55, Format = EnumExportFormat.PDF };

            var pages = ReportWiring.PdfPages(IoC.TryResolve<INotaEmpenhoReportSet>().ObterRelatorioNotaEmpenho(args));

            Assert.Single(pages);
            Assert.Contains("NOTA DE EMPENHO ORDINÁRIO N° 55", pages[0]);
            Assert.Contains("77 - PAPELARIA CENTRAL LTDA", pages[0]);
            Assert.Contains("RUA DAS FLORES, 10 - SANTOS - SP", pages[0]);
            Assert.Contains("Categoria 3.3.90.30 -", pages[0]);
            Assert.Contains("Vínculo TESOURO", pages[0]);
            // Empenho Anterior and Valor Empenhado show -300 and -700.5 without their sign, and
            // Saldo is 10000 - 300 - 700.50 = 8999.50.
            Assert.Contains("Dotação Atual 10.000,00 Empenho Anterior 300,00 Valor Empenhado 700,50 Empenhado Global 700,50 Saldo 8.999,50", pages[0]);
            Assert.Contains("1 3301 10 CX PAPEL A4 25,00 250,00", pages[0]);
            // The item without a Codigo prints 0; 5 × 90.10 = 450.50, and 250 + 450.50 gives the
            // TOTAL of 700,50, equal to the committed value.
            Assert.Contains("2 0 5 UN TONER 90,10 450,50", pages[0]);
            Assert.Contains("TOTAL 700,50", pages[0]);
        }

        [Fact]
        public void SettlementNoteIsAPdfWithItsDocumentsAndTheirTotal()
        {
            // The settlement record lists no items, yet the Especificação line joins the item
            // descriptions set in the constructor.
            Wiring.Despesa.On("ObterDadosNotaLiquidacao", a => new Liquidacao
            {
                CodigoEmpenho = 55, CodigoLiquidacao = 9, DataLiquidacao = new DateTime(2015, 3, 5), DataVencimento = new DateTime(2015, 3, 20),
                CodigoFicha = "210", CodigoFornecedor = 77, NomeFornecedor = "PAPELARIA CENTRAL LTDA", ValorLiquidado = 750.25m,
                CodigoOrgao = "02", DescricaoOrgao = "SECRETARIA DE EDUCAÇÃO", CodigoCategoriaEconomicaDespesa = "3390"
            });
            var args = new NotaLiquidacaoReportArgs { Entidade = 1, Exercicio = 2015, DataInicial = new DateTime(2015, 1, 1), CodigoEmpenho = 55, CodigoLiquidacao = 9, Format = EnumExportFormat.PDF };

            var pages = ReportWiring.PdfPages(IoC.TryResolve<INotaLiquidacaoReportSet>().ObterRelatorioNotaLiquidacao(args));

            Assert.Contains("NOTA DE LIQUIDAÇÃO", pages[0]);
            // Dates print as day, month and four-digit year.
            Assert.Contains("Empenho 55 Liquidação 9 Data 05/03/2015 Vencimento 20/03/2015", pages[0]);
            Assert.Contains("Interessado 77 - PAPELARIA CENTRAL LTDA", pages[0]);
            Assert.Contains("Órgão 02 - SECRETARIA DE EDUCAÇÃO", pages[0]);
            Assert.Contains("Classif. Econômica 3.39 -", pages[0]);
            Assert.Contains("Especificação PAPEL A4,TONER", pages[0]);
            Assert.Contains("4501 A 02/03/2015 NOTA FISCAL 600,00", pages[0]);
            Assert.Contains("4502 A 03/03/2015 NOTA FISCAL 150,25", pages[0]);
            // The two fiscal documents, 600,00 and 150,25, add up to 750,25, the settled value.
            Assert.Contains("TOTAL 750,25", pages[0]);
        }

        [Fact]
        public void PaymentOrderIsAPdfWithTheBalanceLeft()
        {
            Wiring.Despesa.On("ObterDadosOrdemPagamento", a =>
            {
                var ordem = Nota();
                ordem.Tipo = EnumTipoEmpenho.OrdemPagamento;
                ordem.ValorEmpenhadoGlobal = 1500m;
                return ordem;
            });
            var args = new OrdemPagamentoReportArgs { Entidade = 1, Exercicio = 2015, DataInicial = new DateTime(2015, 1, 1), CodigoEmpenho = 55, CodigoEmpenhoB = 2, Format = EnumExportFormat.PDF };

            var pages = ReportWiring.PdfPages(IoC.TryResolve<IOrdemPagamentoReportSet>().ObterRelatorioOrdemPagamento(args));

            // The number joins CodigoEmpenho and CodigoEmpenhoB.
            Assert.Contains("ORDEM DE PAGAMENTO Nº 55 / 2", pages[0]);
            Assert.Contains("Vencimento 31/03/2015", pages[0]);
            // Saldo is the global 1500 minus 300, which matches ObterEmpenhoAnterior, minus this
            // order's 700.50, leaving 499.50.
            Assert.Contains("Empenho Global 1.500,00 O.P. Anterior 300,00 Valor da O.P. 700,50 Saldo 499,50", pages[0]);
            Assert.Contains("TOTAL 700,50", pages[0]);
        }

        [Fact]
        public void ANoteThatIsNotFoundGivesNoDocument()
        {
            // Every lookup returns null and each args object sets only CodigoEmpenho, and each
            // report set then returns null.
            Wiring.Despesa.On("ObterDadosNotaEmpenho", a => null).On("ObterDadosNotaLiquidacao", a => null).On("ObterDadosOrdemPagamento", a => null);

            Assert.Null(IoC.TryResolve<INotaEmpenhoReportSet>().ObterRelatorioNotaEmpenho(new NotaEmpenhoReportArgs { CodigoEmpenho = 404 }));
            Assert.Null(IoC.TryResolve<INotaLiquidacaoReportSet>().ObterRelatorioNotaLiquidacao(new NotaLiquidacaoReportArgs { CodigoEmpenho = 404 }));
            Assert.Null(IoC.TryResolve<IOrdemPagamentoReportSet>().ObterRelatorioOrdemPagamento(new OrdemPagamentoReportArgs { CodigoEmpenho = 404 }));
        }
    }
}
