/*
 * Checks the payroll report sets end to end. Each test resolves a report set from IoC and feeds it
 * the rows that the shared ReportWiring's payroll fake hands out. It then reads the exported
 * stream back as lines or as an image. The constructor registers the employee rows before every
 * test, while the by-position tests register their own ListarCargoFuncao rows first. Every
 * expected string is in pt-BR form, as the base class sets it, so 9000m reads 9.000,00.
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
    public class PayrollReportTests : ReportTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these three rows are registered again
        /// before every one. ANA COSTA is in department 3, not the args' department 2, and has no
        /// gross or net values.
        /// </summary>
        public PayrollReportTests(ReportWiring wiring) : base(wiring)
        {
            Wiring.Folha.On("ListarServidor", a => new List<FolhaPagamento>
            {
                new FolhaPagamento { CodigoServidor = 102, NomeServidor = "MARIA SOUZA", DataAdmissao = new DateTime(2010, 2, 1), CodigoDepartamento = 2,
                                     DescricaoDepartamento = "SAÚDE", NomeCargoFuncao = "ENFERMEIRA", ValorBase = 3000m, ValorBruto = 3500.5m, ValorLiquido = 2900.1m },
                new FolhaPagamento { CodigoServidor = 101, NomeServidor = "JOÃO LIMA", DataAdmissao = new DateTime(2012, 7, 15), CodigoDepartamento = 2,
                                     DescricaoDepartamento = "SAÚDE", NomeCargoFuncao = "MÉDICO", ValorBase = 9000m, ValorBruto = 11000m, ValorLiquido = 8100.9m },
                new FolhaPagamento { CodigoServidor = 300, NomeServidor = "ANA COSTA", CodigoDepartamento = 3, DescricaoDepartamento = "EDUCAÇÃO", ValorBase = 1m }
            });
        }

        /// <summary>
        /// Shared args for May 2020 and department 2 (SAÚDE), in whatever format the test asks for.
        /// </summary>
        private static FolhaPagamentoReportArgs Args(EnumExportFormat format)
        {
            return new FolhaPagamentoReportArgs { Ano = 2020, Mes = 5, CodigoEstrutAdm = 2, DescricaoEstrutAdm = "SAÚDE", Format = format };
        }

        [Fact]
        public void ByEmployeeExportsEverySalaryOfTheDepartmentAndTheirTotals()
        {
            var lines = ReportWiring.Lines(IoC.TryResolve<IFolhaPagamentoSalarioReportSet>().ObterRelFolhaPagamentoSalario(Args(EnumExportFormat.CSV)));

            Assert.Contains("FOLHA DE PAGAMENTO", lines);
            Assert.Contains("DEPARTAMENTO: SAÚDE - PERÍODO: 05/2020", lines);
            // Skips everything up to and including the column header line, so rows holds only the
            // data lines and the total line.
            var rows = lines.SkipWhile(l => !l.StartsWith("Matrícula;")).Skip(1).ToList();
            // The expected rows put 101 before 102, the reverse of the fake's order, and leave out
            // ANA COSTA. Totals: base 9.000 + 3.000 = 12.000,00, gross 11.000 + 3.500,50 =
            // 14.500,50, net 8.100,90 + 2.900,10 = 11.001,00.
            Assert.Equal(new[]
            {
                "101;JOÃO LIMA;15/07/2012;SAÚDE;MÉDICO;9.000,00;11.000,00;8.100,90",
                "102;MARIA SOUZA;01/02/2010;SAÚDE;ENFERMEIRA;3.000,00;3.500,50;2.900,10",
                "TOTAL;12.000,00;14.500,50;11.001,00"
            }, rows);
        }

        [Fact]
        public void ByRegistrationPrintsOnlyTheSalaryTheParameterShows()
        {
            var args = Args(EnumExportFormat.Text);
            // Asks for the net salary only, so a single salary column is expected instead of
            // three.
            args.TipoExibicaoSalario = EnumTipoExibicaoSalario.SalarioLiquido;

            var lines = ReportWiring.Lines(IoC.TryResolve<IFolhaPagamentoMatriculaReportSet>().ObterRelFolhaPagamentoMatricula(args));

            Assert.Contains("Matrícula\tNome\tAdmissão\tDepartamento\tCargo/Função\tSalário Líquido", lines);
            Assert.Contains("102\tMARIA SOUZA\t01/02/2010\tSAÚDE\tENFERMEIRA\t2.900,10", lines);
            // The net total is 8.100,90 + 2.900,10 = 11.001,00. Last gives the total line because
            // Lines drops blank lines.
            Assert.Equal("TOTAL\t11.001,00", lines.Last());
            // 3.500,50 is MARIA's gross salary, which must not appear when only net salary is
            // shown.
            Assert.DoesNotContain(lines, l => l.Contains("3.500,50") || l.Contains("ANA COSTA"));
        }

        [Fact]
        public void ByPositionExportsTheHeadcountAndTheBaseSalaryTotals()
        {
            // The fake belongs to the collection's single ReportWiring, so this test registers the
            // rows its by-position report reads before calling it.
            Wiring.Folha.On("ListarCargoFuncao", a => new List<FolhaPagamento>
            {
                new FolhaPagamento { CodigoCargoFuncao = 7, NomeCargoFuncao = "PROFESSOR", Quantidade = 40, ValorBase = 120000m },
                new FolhaPagamento { CodigoCargoFuncao = 9, NomeCargoFuncao = "MOTORISTA", Quantidade = 3, ValorBase = 7500.75m }
            });
            var args = new FolhaPagamentoCargoFuncaoReportArgs { Ano = 2020, Mes = 11, Format = EnumExportFormat.Text };

            var lines = ReportWiring.Lines(IoC.TryResolve<IFolhaPagamentoCargoFuncaoSalarioBaseReportSet>().ObterRelFolhaPagamentoCargoFuncaoSalarioBase(args));

            Assert.Contains("FOLHA DE PAGAMENTO POR CARGO/FUNÇÃO", lines);
            Assert.Contains("PERÍODO: 11/2020", lines);
            Assert.Contains("7\tPROFESSOR\t40\t120.000,00", lines);
            Assert.Contains("9\tMOTORISTA\t3\t7.500,75", lines);
            // Headcount is 40 + 3 = 43, and base salary is 120.000,00 + 7.500,75 = 127.500,75.
            Assert.Equal("TOTAL\t43\t127.500,75", lines.Last());
        }

        [Fact]
        public void ByPositionAsAnImageIsAPictureOfThePageWidth()
        {
            Wiring.Folha.On("ListarCargoFuncao", a => new List<FolhaPagamento> { new FolhaPagamento { CodigoCargoFuncao = 7, NomeCargoFuncao = "PROFESSOR", Quantidade = 40 } });
            var args = new FolhaPagamentoCargoFuncaoReportArgs { Ano = 2020, Mes = 11, Format = EnumExportFormat.Image };

            var stream = IoC.TryResolve<IFolhaPagamentoCargoFuncaoSalarioReportSet>().ObterRelFolhaPagamentoCargoFuncaoSalario(args);

            using (var image = System.Drawing.Image.FromStream(stream))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                // The image stream must decode as a JPEG exactly 850 pixels wide.
                Assert.Equal(850, image.Width);
            }
        }

        [Fact]
        public void NoPayrollForTheMonthGivesNoDocument()
        {
            // With an empty month the report set must return null instead of a stream, here with
            // no Format set.
            Wiring.Folha.On("ListarCargoFuncao", a => new List<FolhaPagamento>());

            Assert.Null(IoC.TryResolve<IFolhaPagamentoCargoFuncaoSalarioLiquidoReportSet>()
                .ObterRelFolhaPagamentoCargoFuncaoSalarioLiquido(new FolhaPagamentoCargoFuncaoReportArgs { Ano = 2020, Mes = 12 }));
        }
    }
}
