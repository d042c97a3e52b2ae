/*
 * Drives the seeded portal through SiteHost.Behind and SiteSession, as a visitor or as the test
 * administrator, and uses DataSite to read what a page saved or to change CCTela rows before a
 * request. One test changes a screen's display column and puts it back in a finally block. The
 * scan test never starts the site and only queries the database. The class belongs to the "Site
 * data" xUnit collection, so xUnit does not run it in parallel with other members of that
 * collection.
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
    /// The seed's screens and parameters, and the row order the code reads them in, tried as a
    /// visitor and an administrator would.
    /// </summary>
    [Collection("Site data")]
    public class SeedJobsTests
    {
        /// <summary>
        /// The expected dashboard titles, in the expected order. The dashboard test compares
        /// against this array element by element, so their order matters. The group title
        /// "Consultas" itself is left out.
        /// </summary>
        private static readonly string[] Consultas = { "Receitas", "Despesas", "Planejamento", "Prestação de Contas", "Licitações", "Contratos", "Folha de Pagamento",
            "Outras Informações", "Terceiro Setor", "Estrutura Administrativa", "Precatórios", "Legislação Municipal", "Restos a Pagar", "Convênios",
            "Diárias, Viagens e Adiantamentos", "Por Servidor", "Por Matrícula", "Por Cargo/Função", "Despesas com Folha de Pagamento" };

        /// <summary>
        /// A GUID in the welcome text makes it unique to this run. Finding it on a fresh GET
        /// therefore shows that this save reached storage, and that the page is not echoing text
        /// left by an earlier run.
        /// </summary>
        [Fact]
        public void ParametersAreSavedAndReadBack()
        {
            SiteHost.Behind(site =>
            {
                var admin = SiteSession.Admin(site);
                var texto = "Bem-vindo " + Guid.NewGuid().ToString("N");
                // The form is taken from a GET made just before, so the hidden fields posted back
                // are the ones the page has just rendered.
                var salvar = admin.Post("Pages/wfParametro.aspx", admin.Get("Pages/wfParametro.aspx"), new Dictionary<string, string> { { "txtTextoPadrao", texto } }, "btnSalvar");

                Assert.Equal(200, salvar.Status);
                Assert.Contains("Operação realizada com sucesso", salvar.Body);
                // A separate GET, not the POST's own response, proves that the text is read back
                // from storage.
                Assert.Contains(texto, admin.Get("Pages/wfParametro.aspx").Body);
            });
        }

        [Fact]
        public void AVisitorIsRefusedTheIdentityAndSettingsPages()
        {
            SiteHost.Behind(site =>
            {
                // Each page gets a fresh session, so no cookie from the previous page carries over
                // into the next check.
                foreach (var pagina in new[] { "Shared/Identity/wfPermission.aspx", "Shared/Identity/Admin/wfAdminWizard.aspx", "Shared/Config/wfEmailConfiguraion.aspx" })
                {
                    var visitante = new SiteSession(site).Get(pagina);

                    // The refusal is a redirect and not an error status, so the test checks both
                    // the status and where the Location header points.
                    Assert.Equal(302, visitante.Status);
                    Assert.EndsWith("/Shared/Error/wfErrorUnauthorized.aspx", visitante.Location);
                }
            });
        }

        [Fact]
        public void TheDashboardKeepsEveryQueryScreenInOrderAfterAScreenIsSaved()
        {
            // an update moves the row to the end of PostgreSQL's storage; SQL Server still reads it in key order
            DataSite.Execute("PortalTransparencia", "UPDATE CCTela SET NumOrde = NumOrde WHERE NomTela = 'Consultas'");
            SiteHost.Behind(site =>
            {
                // An anonymous session, so this is the list a visitor sees.
                var painel = new SiteSession(site).Get("Dashboard.aspx");

                // Takes each link's text and HTML-decodes it so accented titles such as "Prestação
                // de Contas" compare as plain strings. The filter then drops the group heading.
                var titulos = Regex.Matches(painel.Body, "<li><a href=\"[^\"]*\">([^<]*)</a>").Cast<Match>().Select(x => System.Net.WebUtility.HtmlDecode(x.Groups[1].Value));
                // Assert.Equal on two sequences is order-sensitive, so a title that moves in
                // storage order fails the test.
                Assert.Equal(Consultas, titulos.Where(x => x != "Consultas"));

                // a screen shown to signed-in users is on an administrator's dashboard too
                DataSite.Execute("PortalTransparencia", "UPDATE CCTela SET TipExibAtua = 1 WHERE NomTela = 'Planejamento'");
                // The finally block sets the column back to 0 even when the assertion fails, so
                // the change does not carry into later tests.
                try
                {
                    // Singleline lets .*? span lines. Being lazy, it stops at the first </ul>
                    // after the heading, so only the Consultas list is searched.
                    var consultas = Regex.Match(SiteSession.Admin(site).Get("Dashboard.aspx").Body, "<h2>Consultas</h2>.*?</ul>", RegexOptions.Singleline).Value;
                    Assert.Contains(">Planejamento</a>", consultas);
                }
                finally
                {
                    DataSite.Execute("PortalTransparencia", "UPDATE CCTela SET TipExibAtua = 0 WHERE NomTela = 'Planejamento'");
                }
            });
        }

        [Fact]
        public void ASearchResultLinkOpensOnTheSite()
        {
            SiteHost.Behind(site =>
            {
                var visitante = new SiteSession(site);
                // The result link is an absolute http URL, so it is turned into a path before it
                // can be requested.
                var link = Regex.Match(visitante.Get("Pages/wfPesquisa.aspx", "id=planejamento").Body, "href=\"(http[^\"]*wfPlanejamento.aspx)\"").Groups[1].Value;

                // AbsolutePath starts with "/"; trimming it gives the application-relative form
                // that Send expects, since Send adds the slash itself.
                var pagina = visitante.Get(new Uri(link).AbsolutePath.TrimStart('/'));
                Assert.Equal(200, pagina.Status);
                // a group screen (no page) is left out of the results
                Assert.Equal(200, visitante.Get("Pages/wfPesquisa.aspx", "id=consultas").Status);
            });
        }

        [Fact]
        public void AFileTypeKeepsTheChosenScreen()
        {
            SiteHost.Behind(site =>
            {
                var admin = SiteSession.Admin(site);
                var nome = "tipo " + Guid.NewGuid().ToString("N");
                // the list's third item, PLANEJAMENTO (EnumTela 3)
                admin.Post("Pages/Arquivo/wfTipoArquivo.aspx", admin.Get("Pages/Arquivo/wfTipoArquivo.aspx"), new Dictionary<string, string> { { "cbxTela", "2" }, { "txtTipoArquivo", nome } }, "btnSalvarTipoArquivo");

                // Checks the stored row directly in the database, not on a page, so the saved
                // IdTela is compared as a number.
                Assert.Equal(3, DataSite.Scalar<int>("PortalTransparencia", "SELECT IdTela FROM PTTipoArquivo WHERE DesTipoArquivo = @nome", new { nome }));
            });
        }

        [Fact]
        public void APlainScanComesBackInKeyOrder()
        {
            // Setting NumOrde to its own value leaves the data unchanged but still rewrites the
            // row with the smallest IdTela.
            DataSite.Execute("PortalTransparencia", "UPDATE CCTela SET NumOrde = NumOrde WHERE IdTela = (SELECT MIN(IdTela) FROM CCTela)");
            var ids = DataSite.Query<int>("PortalTransparencia", "SELECT IdTela FROM CCTela WHERE IdSist = 23");

            // A query with no ORDER BY must still match its own ascending sort.
            Assert.Equal(ids.OrderBy(x => x), ids);
        }
    }
}
