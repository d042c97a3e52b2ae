using System.Collections.Generic;
using System.Text.RegularExpressions;
using Pridemex.Tests.Data;
using Xunit;

namespace Pridemex.Tests.Site
{
    /// <summary>
    /// The revenue query as a new visitor runs it behind the licence check.
    /// </summary>
    public class RevenueJobsTests
    {
        /// <summary>
        /// Last year's accounting has no publication date: Pesquisar shows the page's message.
        /// </summary>
        [Fact]
        public void ARevenueSearchForAYearWithoutPublicationDateShowsTheMessage()
        {
            SiteHost.Behind(site =>
            {
                var visitor = new SiteSession(site);
                const string pagina = "Pages/wfReceita.aspx";
                var page = visitor.Get(pagina);
                var ano = Regex.Match(page.Body, "<option value=\"(\\d+)\" data-v=\"" + (DataSite.Year - 1) + "\"").Groups[1].Value;
                page = visitor.Post(pagina, page, new Dictionary<string, string> { { "cbxExercicio", ano }, { "cbxTipoReceita", "0" } }, "btnPesquisar");
                Assert.Equal(200, page.Status);
                Assert.Contains("A data para publica", page.Body);
            });
        }
    }
}
