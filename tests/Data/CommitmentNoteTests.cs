/*
 * Checks the commitment note end to end. Rows for one note are inserted into the current year's
 * accounting database: the note, its supplier, two items, a cost centre and a tie. The report
 * query is then read field by field, the PDF path is printed, and a date range ending before the
 * note is shown to yield nothing. The work runs inside the site through DataSite.Run. Clean runs
 * both before and after, so rows left by an aborted run cannot break Assert.Single or shift the
 * sums.
 */
using System;
using System.Linq;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report;
using Pridemex.PortalTransparencia.Web;
using Pridemex.Tests.Reports;
using Xunit;

namespace Pridemex.Tests.Data
{
    /// <summary>
    /// The commitment note's stored-procedure path: the report set's query calls
    /// spDespesasEmpenhadasGeral (012 DespesaRepository.ObterDadosNotaEmpenho) and
    /// spEmpenhoValorAnterior (EmpenhoRepository.ObterEmpenhoAnterior), plus the item, cost-centre
    /// and tie queries, on accounting rows of this fiscal year inserted here.
    /// </summary>
    [Collection("Site data")]
    public class CommitmentNoteTests
    {
        /// <summary>
        /// Each cleanup delete keys on one of these constants, and the ficha number also serves as
        /// the cost-centre and tie code. Entidade must match the entity passed in the report args.
        /// </summary>
        private const int Nota = 730955, Ficha = 730921, Fornecedor = 730977, Entidade = 1;

        /// <summary>
        /// The fact only hands the in-site method to the site by name, and nameof keeps that name
        /// in step if the method is renamed.
        /// </summary>
        [Fact]
        public void TheNoteCarriesTheCommitmentItsItemsAndWhatTheFichaHadCommittedBefore()
        {
            DataSite.Run(typeof(CommitmentNoteTests), nameof(NoteInSite));
        }

        public static void NoteInSite()
        {
            var y = DataSite.Year;
            // Each fiscal year has its own accounting database, so both the inserted rows and the
            // report args use today's year.
            var db = "Contabilidade" + y;
            Clean(db);
            try
            {
                // on the same ficha: 1000 committed and 300 annulled before the note, 99 after it
                foreach (var e in new[]
                {
                    new { cd = Nota - 5, data = new DateTime(y, 2, 1), tipo = 1, valor = 1000m },
                    new { cd = Nota - 4, data = new DateTime(y, 2, 15), tipo = 3, valor = 300m },
                    new { cd = Nota, data = new DateTime(y, 3, 10), tipo = 1, valor = 700.5m },
                    new { cd = Nota + 5, data = new DateTime(y, 4, 1), tipo = 1, valor = 99m },
                })
                {
                    // All four rows share one ficha and one supplier, so the earlier-value query
                    // works over them by date. The 1000 minus the 300 annulment gives the 700
                    // expected before the note, and the 99 dated after it must not count.
                    DataSite.Execute(db, @"INSERT INTO CONTEMPENHOS (CD_PRIDEMEX, CD_EXERCICIO, CD_ENTIDADE, CD_EMPENHO, CD_EMPENHOB, CD_FICHADESP, CD_FORNECEDOR, DT_EMISSAO, DT_VENCIMENTO, FL_TIPO, VL_EMPENHO, DS_PROCESSO, NR_LICITACAO)
                                           VALUES (1, @y, @Entidade, @cd, 0, @Ficha, @Fornecedor, @data, @data, @tipo, @valor, 'PROCESSO 12/2024', '7/2024')",
                        new { y, Entidade, e.cd, Ficha, Fornecedor, e.data, e.tipo, e.valor });
                }
                DataSite.Execute(db, "INSERT INTO CONTFORNECEDORES (CD_PRIDEMEX, CD_EXERCICIO, CD_FORNECEDOR, DS_NOME, DS_CGC) VALUES (1, @y, @Fornecedor, 'PAPELARIA CENTRAL LTDA', '12.345.678/0001-90')", new { y, Fornecedor });
                // The two item totals, 250 and 450.5, add up to the note's 700.5. The second item
                // has a NULL product code, which must come back as "0".
                DataSite.Execute(db, @"INSERT INTO CONTITENSEMPENHO (CD_PRIDEMEX, CD_EXERCICIO, CD_EMPENHO, CD_EMPENHOB, CD_SEQUENCIA, CD_PRODUTO, QT_QUANTIDADE, DS_UNIDADE, DS_DESCRICAO, VL_UNITARIO, VL_TOTAL)
                                       VALUES (1, @y, @Nota, 0, '1', '3301', 10, 'CX', 'PAPEL A4', 25, 250), (1, @y, @Nota, 0, '2', NULL, 5, 'UN', 'TONER', 90.1, 450.5)", new { y, Nota });
                DataSite.Execute(db, "INSERT INTO CONTCENTROCUSTO (CD_CCUSTO, DS_CCUSTO) VALUES (@Ficha, 'ESCOLAS')", new { Ficha });
                DataSite.Execute(db, "INSERT INTO CONTCCUSTOEMPENHO (CD_CCUSTO, CD_EMPENHO, CD_EMPENHOB, VL_CCUSTOEMP) VALUES (@Ficha, @Nota, 0, 700.5)", new { Ficha, Nota });
                DataSite.Execute(db, "INSERT INTO CONTVINCULOS (CD_VINCULO, DS_VINCULO) VALUES (@Ficha, 'TESOURO')", new { Ficha });
                DataSite.Execute(db, "INSERT INTO CONTVINCULOSEMPENHO (CD_PRIDEMEX, CD_EXERCICIO, CD_EMPENHO, CD_EMPENHOB, CD_VINCULO, VL_VINCULADO) VALUES (1, @y, @Nota, 0, @Ficha, 700.5)", new { y, Nota, Ficha });
                // The range spans the whole year, so the note dated 10 March falls inside it, and
                // CodigoEmpenho narrows the query to this one note.
                var args = new NotaEmpenhoReportArgs { Entidade = Entidade, Exercicio = y, DataInicial = new DateTime(y, 1, 1), DataFinal = new DateTime(y, 12, 31), CodigoEmpenho = Nota, Format = EnumExportFormat.PDF };

                // Assert.Single also proves that the neighbouring rows at Nota-5, Nota-4 and
                // Nota+5 are not returned as notes of their own.
                var note = Assert.Single(IoC.Resolve<INotaEmpenhoReportQuery>().ListarInventarioEstoque(args));

                Assert.Equal(Nota, note.CodigoEmpenho);
                Assert.Equal(EnumTipoEmpenho.NotaEmpenho, note.Tipo);
                Assert.Equal(new DateTime(y, 3, 10), note.Data);
                Assert.Equal(Ficha, note.CodigoFicha);
                Assert.Equal(Fornecedor, note.CodigoFornecedor);
                Assert.Equal("PAPELARIA CENTRAL LTDA", note.NomeCredorFornecedor);
                Assert.Equal("12.345.678/0001-90", note.CPFCNPJ);
                Assert.Equal("PROCESSO 12/2024", note.DescricaoProcesso);
                Assert.Equal(700.5m, note.ValorEmpenhado);
                // 700 = 1000 committed minus 300 annulled before 10 March. The note's own 700.5
                // and the 99 of April are left out.
                Assert.Equal(700m, note.ValorEmpenhoAnterior);
                Assert.Equal(new[] { "PAPEL A4", "TONER" }, note.Itens.Select(i => i.Descricao).ToArray());
                Assert.Equal(new[] { "3301", "0" }, note.Itens.Select(i => i.Codigo).ToArray());
                Assert.Equal(700.5m, note.Itens.Sum(i => i.ValorTotal));
                Assert.Equal("ESCOLAS", note.CentroCusto.Descricao);
                Assert.Equal("TESOURO", note.Vinculo.Descricao);
                // the page's path: the report set prints the same note
                var pdf = FacadeFactory.Current.GetNotaEmpenhoRelatorio().ObterRelatorioNotaEmpenho(args);
                // The PDF has exactly one page and it carries the supplier's name, so the facade
                // path reaches the same rows as the query.
                Assert.Contains("PAPELARIA CENTRAL LTDA", Assert.Single(ReportWiring.PdfPages(pdf)));
                // With the range ending on 9 March, the note's own date falls outside it, and the
                // query answers null rather than an empty list.
                Assert.Null(IoC.Resolve<INotaEmpenhoReportQuery>().ListarInventarioEstoque(new NotaEmpenhoReportArgs { Entidade = Entidade, Exercicio = y, DataInicial = args.DataInicial, DataFinal = new DateTime(y, 3, 9), CodigoEmpenho = Nota }));
            }
            finally
            {
                Clean(db);
            }
        }

        private static void Clean(string db)
        {
            var keys = new { Nota, Ficha, Fornecedor, primeira = Nota - 5, ultima = Nota + 5 };
            // The BETWEEN range covers all four commitment rows, from Nota-5 to Nota+5, in one
            // delete.
            DataSite.Execute(db, "DELETE FROM CONTEMPENHOS WHERE CD_EMPENHO BETWEEN @primeira AND @ultima", keys);
            DataSite.Execute(db, "DELETE FROM CONTFORNECEDORES WHERE CD_FORNECEDOR = @Fornecedor", keys);
            DataSite.Execute(db, "DELETE FROM CONTITENSEMPENHO WHERE CD_EMPENHO = @Nota", keys);
            DataSite.Execute(db, "DELETE FROM CONTCENTROCUSTO WHERE CD_CCUSTO = @Ficha", keys);
            DataSite.Execute(db, "DELETE FROM CONTCCUSTOEMPENHO WHERE CD_EMPENHO = @Nota", keys);
            DataSite.Execute(db, "DELETE FROM CONTVINCULOS WHERE CD_VINCULO = @Ficha", keys);
            DataSite.Execute(db, "DELETE FROM CONTVINCULOSEMPENHO WHERE CD_EMPENHO = @Nota", keys);
        }
    }
}
