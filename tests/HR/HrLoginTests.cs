/*
 * Drives the HR site from the HrSite fixture through a first-install flow. With the site's SQL
 * login dropped, a visitor is sent to the installation page. Posting a wrong sa password shows the
 * server's error, and posting the right one recreates the login. Afterwards the login exists
 * exactly once and still refuses a wrong password.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Pridemex.Tests.Site;
using Xunit;

namespace Pridemex.Tests.HR
{
    public class HrLoginTests : IClassFixture<HrSite>
    {
        private readonly HrSite _hr;

        public HrLoginTests(HrSite hr)
        {
            _hr = hr;
        }

        [Fact]
        public void WithoutTheSitesLoginTheLocalVisitorTypesSasPasswordAndTheSiteCreatesIt()
        {
            // Dropping the user and the login puts the database in the fresh state that sends
            // visitors to the installation page.
            HrSite.Sa("IF EXISTS(SELECT * FROM SYSUSERS WHERE name = 'PRIDEMEXWeb') EXEC sp_dropuser 'PRIDEMEXWeb' EXEC sp_droplogin 'PRIDEMEXWeb'");
            var visitor = new SiteSession(_hr.Site);
            Assert.Equal("/SenhaInstalacao.aspx", visitor.Get("asp/ValidaHollerith.aspx").Location);
            var pagina = visitor.Get("SenhaInstalacao.aspx");

            Assert.Contains("Login failed for user 'sa'", visitor.Post("SenhaInstalacao.aspx", pagina, new Dictionary<string, string> { { "txtSenha", "errada" } }, "btnEnviar").Body);
            Assert.EndsWith("/default.aspx", visitor.Post("SenhaInstalacao.aspx", pagina, new Dictionary<string, string> { { "txtSenha", "standin" } }, "btnEnviar").Location);

            // the site's connection pools hold the failed login of the first visit for a few seconds (ADO.NET's blocking period)
            _hr.Site.Run("System.Data.SqlClient.SqlConnection, System.Data", "ClearAllPools");
            Assert.Equal(200, new SiteSession(_hr.Site).Get("Default.aspx").Status);
            Assert.Equal(1, HrSite.Sql("SELECT COUNT(*) FROM SYSUSERS WHERE name = 'PRIDEMEXWeb'"));
            // The recreated login accepts only its own password.
            Assert.Contains("Login failed", Assert.Throws<SqlException>(() => new SqlConnection("Data Source=127.0.0.1;Initial Catalog=PridemexRH;User Id=PRIDEMEXWeb;Password=errada").Open()).Message);
        }
    }
}
