/*
 * Seeds the ERP databases with rows marked by fixed codes, then replays public links as an
 * anonymous visitor in a fresh session. Each test deletes its marker rows before seeding and again
 * in finally, so leftovers from an interrupted run cannot collide with the inserts. Exportar
 * checks that the export popup shows the query's own link and then presses the PDF button. Baixar
 * follows the window.open call a page emits to fetch the file as text. Accounting rows go to the
 * database named Contabilidade plus the year, payroll rows to Folha and tender rows to Compras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pridemex.Tests.Data;
using Xunit;

namespace Pridemex.Tests.Site
{
    /// <summary>
    /// The public query jobs as a new visitor runs them behind the licence check: a deep link opens
    /// the query, Exportar shows the link to the same query and the chosen format's file comes down.
    /// ERP rows are made here (codes 7315xx) and removed after.
    /// </summary>
    public class QueryJobsTests
    {
        /// <summary>
        /// The year DataSite supplies; it names the accounting database and fills the exercise and
        /// dates seeded below.
        /// </summary>
        private static readonly int Y = DataSite.Year;
        private static readonly string Conta = "Contabilidade" + Y;

        [Fact]
        public void ARevenueLinkWithADayAbove12OpensTheQueryAndExportsItAsPdf()
        {
            Limpar();
            // Publication-date parameter under marker 731501 holding 31/12 of the year; Limpar
            // deletes it by that marker.
            DataSite.Execute(Conta, "INSERT INTO CONTPARAMETROS (CD_PRIDEMEX, CD_EXERCICIO, CD_PARAMETRO, DS_VALOR) VALUES (731501, @Y, 'DATAPARAPUBLICACAOBR', @d)", new { Y, d = "31/12/" + Y });
            // Reads the database's active entity so the seeded revenue form belongs to it.
            var entidade = DataSite.Scalar<int>(Conta, "SELECT DS_VALOR FROM CONTPARAMETROS WHERE CD_PARAMETRO = 'ENTIDADEATIVA'");
            DataSite.Execute(Conta, "INSERT INTO CONTCATEGORIAECONOMICARECEITA (CD_CATEGORIAECONOMICARECEITA, NM_CATEGORIAECONOMICARECEITA) VALUES (731501, 'TAXA DE LIMPEZA')");
            DataSite.Execute(Conta, "INSERT INTO CONTFICHARECEITA (CD_PRIDEMEX, CD_EXERCICIO, CD_FICHAREC, DS_RECEITA, VL_ORCADO, CD_CATEGORIAECONOMICARECEITA, CD_ENTIDADE) VALUES (1, @Y, 731501, 'TAXA', 900, 731501, @entidade)", new { Y, entidade });
            // One receipt of 1234.5 on 20/03, inside the queried period; the page must show it in
            // Brazilian format as 1.234,50.
            DataSite.Execute(Conta, "INSERT INTO CONT_MOVIMENTACAO (CD_PRIDEMEX, CD_EXERCICIO, CD_FICHAREC, DT_MOVTO, FL_DEPRET, FL_TIPO, VL_MOVIMENTO) VALUES (1, @Y, 731501, @dia, 'D', 'R', 1234.5)", new { Y, dia = new DateTime(Y, 3, 20) });
            try
            {
                Visitar(visitor =>
                {
                    // The id holds two day-month-year groups, 0101Y and 3103Y, and the page must
                    // show them as the period 01/01/Y to 31/03/Y. Day 31 cannot be read as a
                    // month.
                    var link = "Pages/wfReceita.aspx?id=Rec0101" + Y + "3103" + Y + "010";
                    var page = visitor.Get(link.Split('?')[0], link.Split('?')[1]);
                    Assert.Contains("TAXA DE LIMPEZA", page.Body);
                    Assert.Contains("1.234,50", page.Body);
                    Assert.Contains(" DE 01/01/" + Y + " A 31/03/" + Y, page.Body);

                    // The link shown by the export popup must equal this deep link, and the PDF
                    // button's file must begin with %PDF.
                    var pdf = Exportar(visitor, page, "Pages/wfReceita.aspx", link);
                    Assert.StartsWith("%PDF", pdf);
                });
            }
            finally
            {
                Limpar();
            }
        }

        [Fact]
        public void DownloadLinksGiveTheNoteAgreementAttachmentAndFileInTheirFormat()
        {
            Limpar();
            var entidade = DataSite.Scalar<int>(Conta, "SELECT DS_VALOR FROM CONTPARAMETROS WHERE CD_PARAMETRO = 'ENTIDADEATIVA'");
            // Commitment 731555 of 700.5, dated 20/03, to supplier 731577 under expense form
            // 731521; the note ids below carry this commitment code.
            DataSite.Execute(Conta, @"INSERT INTO CONTEMPENHOS (CD_PRIDEMEX, CD_EXERCICIO, CD_ENTIDADE, CD_EMPENHO, CD_EMPENHOB, CD_FICHADESP, CD_FORNECEDOR, DT_EMISSAO, DT_VENCIMENTO, FL_TIPO, VL_EMPENHO, DS_PROCESSO)
                                      VALUES (1, @Y, @entidade, 731555, 0, 731521, 731577, @dia, @dia, 1, 700.5, 'PROCESSO 7315')", new { Y, entidade, dia = new DateTime(Y, 3, 20) });
            DataSite.Execute(Conta, "INSERT INTO CONTFORNECEDORES (CD_PRIDEMEX, CD_EXERCICIO, CD_FORNECEDOR, DS_NOME, DS_CGC) VALUES (1, @Y, 731577, 'GRAFICA 7315 LTDA', '12.345.678/0001-90')", new { Y });
            DataSite.Execute(Conta, "INSERT INTO CONTFICHADESPESA (CD_PRIDEMEX, CD_EXERCICIO, CD_FICHADESP, CD_ENTIDADE) VALUES (1, @Y, 731521, @entidade)", new { Y, entidade });
            DataSite.Execute(Conta, "INSERT INTO CONTEMPENHOLIQUIDACAO (CD_PRIDEMEX, CD_EXERCICIO, CD_EMPENHO, CD_EMPENHOB, CD_LIQUIDACAO, DT_LIQUIDA, DT_VENCIMENTO, FL_TIPO, VL_EMPENHO) VALUES (1, @Y, 731555, 0, 7315, @dia, @dia, 'L', 700.5)", new { Y, dia = new DateTime(Y, 3, 25) });
            DataSite.Execute(Conta, "INSERT INTO CONTCONVENIOTIPO (CD_CONVENIOTIPO, NM_CONVENIOTIPO) VALUES (73, 'SUBVENÇÃO')");
            DataSite.Execute(Conta, @"INSERT INTO CONTCONVENIO (CD_PRIDEMEX, CD_EXERCICIO, CD_CONVENIO, CD_CONVENIOANO, CD_CONVENIOTIPO, DS_CONVENIO, DT_ASSINATURA, DT_TERMINO, CD_FORNECEDOR, VL_CONVENIO)
                                      VALUES (1, @Y, 7315, @Y, 73, 'OFICINAS', @dia, @dia, 731577, 5000)", new { Y, dia = new DateTime(Y, 2, 1) });
            DataSite.Execute("Compras", "INSERT INTO COMPMODALIDADES (CD_MODALIDADE, DS_MODALIDADE) VALUES ('P731', 'PREGÃO 7315')");
            // Control-date row for COMP set far in the future; Limpar removes it by that date.
            DataSite.Execute("Compras", "INSERT INTO PRIDEMEXCONTROLADATA (SG_SISTEMA, DT_ATUAL) VALUES ('COMP', '2099-12-31')");
            DataSite.Execute("Compras", "INSERT INTO COMPLICITACAOFORNECEDORES (AA_LICITACAO, NR_LICITACAO, CD_MODALIDADE, CD_FORNECEDOR) VALUES (@Y, 7315, 'P731', 731577)", new { Y });
            DataSite.Execute("Compras", "INSERT INTO COMPLICITACAO (CD_PRIDEMEX, AA_LICITACAO, NR_LICITACAO, CD_MODALIDADE, DT_LICITACAO, DT_ABERTURA, DS_OBJETO) VALUES (1, @Y, 7315, 'P731', @dia, @dia, 'MERENDA')", new { Y, dia = new DateTime(Y, 4, 14) });
            // The attachment's bytes are the ASCII text %PDF-1.4 edital, which the AnxL link must
            // return unchanged.
            DataSite.Execute("Compras", "INSERT INTO COMPLICITACAOANEXO (ID_LICITACAOANEXO, AA_LICITACAO, NR_LICITACAO, NM_ARQUIVO, NM_ARQUIVOORIGEM, AR_ARQUIVO) VALUES (731501, @Y, 7315, 'Edital', 'edital.pdf', @dados)", new { Y, dados = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 edital") });
            try
            {
                Visitar(visitor =>
                {
                    // Contains the seeded commitment code 731555 and fills each note id below.
                    var nota = "0000000000000073155500";
                    // Each id opens wfDownload.aspx, and Baixar follows its window.open to the
                    // file, returned as text.
                    Func<string, string> baixar = id => Baixar(visitor, visitor.Get("Pages/wfDownload.aspx", "id=" + id));
                    // the commitment, settlement and payment notes of 15/03 to 31/12, the tender and agreement reports: PDF documents
                    Assert.StartsWith("%PDF", baixar("Not1503" + Y + "3112" + Y + "01" + nota + "00000000000"));
                    Assert.StartsWith("%PDF", baixar("Not1503" + Y + "3112" + Y + "02" + nota + "00000007315"));
                    Assert.StartsWith("%PDF", baixar("Not1503" + Y + "3112" + Y + "03" + nota + "00000000000"));
                    Assert.StartsWith("%PDF", baixar("Lic0101" + Y + "3112" + Y + "0000"));
                    // The agreement id ends in the seeded supplier code 731577.
                    Assert.StartsWith("%PDF", baixar("Cnv0101" + Y + "3112" + Y + "00" + new string('0', 14) + "0000731577"));
                    Assert.Equal("%PDF-1.4 edital", baixar("AnxL731501"));
                    // Preparar is run here because Visitar does not run it. Its id forms the Arq
                    // link of the published document, whose content must come down exactly.
                    Assert.Equal("AB", baixar("Arq" + SiteHost.Current.Run(typeof(PagesTests).FullName, nameof(PagesTests.Preparar))));
                });
            }
            finally
            {
                Limpar();
            }
        }

        [Fact]
        public void PayrollLinksOpenTheClosedMonthOnEachPayrollPageAndExportItAsPdf()
        {
            LimparFolha();
            // the payroll is open at April 2031 under company 7315000: March 2031 is closed
            DataSite.Execute("Folha", "INSERT INTO FOLHPARAMETROS (CD_PARAMETRO, CD_PRIDEMEX, DS_VALOR) VALUES ('ANOEXERCICIO', 7315000, '2031'), ('MESEXERCICIO', 7315000, '4')");
            DataSite.Execute("Folha", "INSERT INTO FOLHCARGOFUNCAO (CD_CARGOFUNCAO, DS_CARGOFUNCAO) VALUES (7315, 'AGENTE 7315')");
            DataSite.Execute("Folha", "INSERT INTO FOLHFUNCIONARIO (CD_FUNCIONARIO, NM_FUNCIONARIO, CD_VINCEMPR, DT_ADMISSAO) VALUES (731501, 'Ana 7315', 1, @dia)", new { dia = new DateTime(2015, 2, 1) });
            // One closed-month row for employee 731501 under cargo 7315; each payroll page must
            // list the cargo name AGENTE 7315.
            DataSite.Execute("Folha", @"INSERT INTO FOLHFUNCMOVTOCONSOLIDADO (CD_PRIDEMEX, AA_REFERENCIA, MM_REFERENCIA, CD_FUNCIONARIO, CD_CARGOFUNCAO, CD_NIVELADM1, FL_ORIGEMCALCULO, VL_SALARIO, VL_PROVENTOS, VL_LIQUIDO)
                                        VALUES (7315000, 2031, 3, 731501, 7315, 0, 'CFOLH', 3000, 3500.4, 2800.1)");
            try
            {
                Visitar(visitor =>
                {
                    foreach (var link in new[] { "wfFolhaPagamento.aspx?id=Fol203103", "wfFolhaPagamentoServidor.aspx?id=Fol203103", "wfFolhaPagamentoMatricula.aspx?id=Fol203103", "wfFolhaPagamentoCargoFuncao.aspx?id=Fol203103" })
                    {
                        // The cargo page's id ends in ten digits holding cargo 7315; the other
                        // pages take twenty zeros.
                        var id = link + (link.Contains("Cargo") ? "0000007315" : "00000000000000000000");
                        var page = visitor.Get("Pages/" + id.Split('?')[0], id.Split('?')[1]);
                        Assert.Contains("AGENTE 7315", page.Body);
                        // The export link is checked against the full Pages/ path and id just
                        // opened.
                        Assert.StartsWith("%PDF", Exportar(visitor, page, "Pages/" + id.Split('?')[0], "Pages/" + id));
                    }
                });
            }
            finally
            {
                LimparFolha();
            }
        }

        [Fact]
        public void TheAuditReportOfAUserComesDownAsPdf()
        {
            // A log row for teste.admin dated now gives the report something to list; finally
            // removes it by IdRegistro 731501.
            DataSite.Execute("PortalTransparencia", "INSERT INTO PTLog (NomUsuario, NomTabela, IdRegistro, DesEvento, DatLog) VALUES ('teste.admin', 'PTArquivo', 731501, 'Alterado', @agora)", new { agora = DateTime.Now });
            try
            {
                Visitar(visitor =>
                {
                    // Visitar gives an anonymous session, so this test prepares and signs in the
                    // administrator itself.
                    SiteHost.Current.Run(typeof(PagesTests).FullName, nameof(PagesTests.Preparar));
                    var login = visitor.Get("Shared/Identity/wfLogin.aspx");
                    visitor.Post("Shared/Identity/wfLogin.aspx", login, new Dictionary<string, string> { { "txtLogin", "teste.admin" }, { "txtSenha", "senha123" } }, "btnEntrar");
                    var page = visitor.Get("Pages/wfAuditoria.aspx");
                    // The user's numeric id is taken from the drop-down option whose text is
                    // teste.admin.
                    var usuario = Regex.Match(page.Body, "<option value=\"(\\d+)\"[^>]*>teste.admin<").Groups[1].Value;

                    // Searching for that user answers with a window.open to the report, which
                    // Baixar fetches.
                    var pdf = Baixar(visitor, visitor.Post("Pages/wfAuditoria.aspx", page, new Dictionary<string, string> { { "cbxUsuario", usuario } }, "btnPesquisar"));

                    Assert.StartsWith("%PDF", pdf);
                });
            }
            finally
            {
                DataSite.Execute("PortalTransparencia", "DELETE FROM PTLog WHERE IdRegistro = 731501");
            }
        }

        [Fact]
        public void AFileFoundBySearchOpensFromItsLink()
        {
            Visitar(visitor =>
            {
                var id = SiteHost.Current.Run(typeof(PagesTests).FullName, nameof(PagesTests.Preparar));
                // Searching for teste-download must list an href that ends in id=Arq plus the
                // document id.
                var link = Regex.Match(visitor.Get("Pages/wfPesquisa.aspx", "id=teste-download").Body, "href=\"([^\"]*id=Arq" + id + ")\"").Groups[1].Value;

                // Uri needs an absolute link; its path and query are then replayed through the
                // session.
                var uri = new Uri(link);
                Assert.Equal("AB", Baixar(visitor, visitor.Get(uri.AbsolutePath.TrimStart('/'), uri.Query.TrimStart('?'))));
            });
        }

        [Fact]
        public void EveryLinkOfTheDashboardAndItsMenuOpensItsPage()
        {
            Visitar(visitor =>
            {
                var painel = visitor.Get("Dashboard.aspx");
                // Keeps relative .aspx hrefs only. The character class excludes '#' and ':', so
                // anchors and absolute or script links are skipped, and a leading '/' is dropped.
                // Distinct opens each page once.
                var links = Regex.Matches(painel.Body, "href=\"/?([^\"#:]+\\.aspx)\"").Cast<Match>().Select(x => x.Groups[1].Value).Distinct().ToList();

                Assert.Contains("Pages/wfReceita.aspx", links);
                // The query is lazy: the GETs run when Assert.Empty enumerates it, and each
                // failure reports path, status and Location.
                var falhas = links.Select(x => new { x, r = visitor.Get(x) }).Where(x => x.r.Status != 200 || !x.r.Body.Contains("<form")).Select(x => x.x + " " + x.r.Status + " " + x.r.Location);
                Assert.Empty(falhas);
            });
        }

        private static void LimparFolha()
        {
            // Deletes by the payroll markers 7315000, 7315 and 731501 that the payroll test
            // inserts.
            DataSite.Execute("Folha", "DELETE FROM FOLHPARAMETROS WHERE CD_PRIDEMEX = 7315000; DELETE FROM FOLHCARGOFUNCAO WHERE CD_CARGOFUNCAO = 7315; DELETE FROM FOLHFUNCIONARIO WHERE CD_FUNCIONARIO = 731501; DELETE FROM FOLHFUNCMOVTOCONSOLIDADO WHERE CD_PRIDEMEX = 7315000");
        }

        private static void Limpar()
        {
            // Deletes each accounting and tender row the seeding tests add, every one by its
            // marker code, or the 2099-12-31 control date. Deletes nothing when no marked rows
            // exist.
            DataSite.Execute(Conta, "DELETE FROM CONTEMPENHOS WHERE CD_EMPENHO = 731555; DELETE FROM CONTFORNECEDORES WHERE CD_FORNECEDOR = 731577; DELETE FROM CONTCONVENIOTIPO WHERE CD_CONVENIOTIPO = 73; DELETE FROM CONTCONVENIO WHERE CD_CONVENIO = '7315'");
            DataSite.Execute(Conta, "DELETE FROM CONTFICHADESPESA WHERE CD_FICHADESP = 731521; DELETE FROM CONTEMPENHOLIQUIDACAO WHERE CD_EMPENHO = 731555");
            DataSite.Execute("Compras", "DELETE FROM COMPLICITACAOANEXO WHERE ID_LICITACAOANEXO = 731501; DELETE FROM COMPMODALIDADES WHERE CD_MODALIDADE = 'P731'; DELETE FROM PRIDEMEXCONTROLADATA WHERE DT_ATUAL = '2099-12-31'; DELETE FROM COMPLICITACAOFORNECEDORES WHERE NR_LICITACAO = 7315; DELETE FROM COMPLICITACAO WHERE NR_LICITACAO = 7315");
            DataSite.Execute(Conta, "DELETE FROM CONTPARAMETROS WHERE CD_PRIDEMEX = 731501; DELETE FROM CONTFICHARECEITA WHERE CD_FICHAREC = 731501; DELETE FROM CONT_MOVIMENTACAO WHERE CD_FICHAREC = 731501; DELETE FROM CONTCATEGORIAECONOMICARECEITA WHERE CD_CATEGORIAECONOMICARECEITA = 731501");
        }

        /// <summary>
        /// Exportar shows the query's own link (it opens the same query); the PDF button's file.
        /// </summary>
        private static string Exportar(SiteSession visitor, SiteResponse page, string path, string link)
        {
            // Pressing btnExportar with no field values returns the popup that holds lblURI.
            var popup = visitor.Post(path, page, new Dictionary<string, string>(), "btnExportar");
            var shown = Regex.Match(popup.Body, "id=\"[^\"]*lblURI\"[^>]*href=\"([^\"]*)\"").Groups[1].Value;
            // The href is HTML-decoded before parsing, since attribute text may carry entities.
            // PathAndQuery drops scheme and host, so only "/" + link is compared.
            Assert.Equal("/" + link, new Uri(System.Net.WebUtility.HtmlDecode(shown)).PathAndQuery);
            // The PDF button is pressed from the popup page, not from the original query page.
            return Baixar(visitor, visitor.Post(path, popup, new Dictionary<string, string>(), "btnPdf"));
        }

        /// <summary>
        /// The file a page opens in a new window (DownloadHandler), as text.
        /// </summary>
        private static string Baixar(SiteSession visitor, SiteResponse page)
        {
            // Regex.Unescape undoes escapes in the script string, and the URL is split at '?'. A
            // page without a window.open call leaves no query part, so url[1] throws and the test
            // fails.
            var url = Regex.Unescape(Regex.Match(page.Body, "window.open\\('([^']*)'\\)").Groups[1].Value).Split('?');
            // The leading '/' is trimmed because the session takes site-relative paths.
            return visitor.Get(url[0].TrimStart('/'), url[1]).Body;
        }

        /// <summary>
        /// Unlike IdentityJobsTests.Behind, runs no Preparar and signs no one in: the job gets an
        /// anonymous session.
        /// </summary>
        private static void Visitar(Action<SiteSession> job)
        {
            SiteHost.Behind(site =>
            {
                job(new SiteSession(site));
            });
        }
    }
}
