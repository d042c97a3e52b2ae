/*
 * Checks the start path while the licence check is still active. One test sends requests
 * in-process through SiteHost.Current without a session. The other serves the site with
 * scripts/portal-site.sh on fixed local ports and requests it over HTTP.
 */
using System.IO;
using System.Net;
using Xunit;

namespace Pridemex.Tests.Site
{
    public class StartPathTests
    {
        [Fact]
        public void ANewSessionWithoutALicenceEndsOnTheUnavailablePage()
        {
            var site = SiteHost.Current;

            // No cookies are sent, so the request starts a new session.
            var first = site.Send("Pages/wfReceita.aspx", null, null, null);

            Assert.Equal(302, first.Status);
            Assert.EndsWith("/Shared/Error/wfErrorUnavailable.aspx", first.Location);
            // The cookies set by the redirect are joined into one Cookie header, so the error page
            // is served in the same session.
            var page = site.Send("Shared/Error/wfErrorUnavailable.aspx", null, null, string.Join("; ", first.Cookies));
            Assert.Equal(200, page.Status);
        }

        [Fact]
        public void TheStartsServerAnswersTheSitesRootAsItsHomePage()
        {
            var site = Path.Combine(Path.GetTempPath(), "portal-site-root-tests");
            // The ports and the state folder are fixed. The same environment goes to layout, serve
            // and stop, so the stop command reaches the server started here.
            var environment = "PORTAL_BIN=\"" + Path.Combine(SiteHost.Root, "013_Pridemex", "bin", "Debug") + "\" PORTAL_PORT=18080 PORTAL_FCGI_PORT=19080 PORTAL_SMTP_PORT=12525 PORTAL_STATE_DIR=\"" + site + "-state\"";
            SiteHost.Bash(SiteHost.Root, "scripts/portal-site.sh layout \"" + site + "\"", environment);
            SiteHost.Bash(SiteHost.Root, "scripts/portal-site.sh serve \"" + site + "\"", environment);
            try
            {
                var home = Get("http://127.0.0.1:18080/Dashboard.aspx");
                var root = Get("http://127.0.0.1:18080/");

                Assert.Equal("302 /Shared/Error/wfErrorUnavailable.aspx", home);
                // The bare root must redirect exactly as Dashboard.aspx does.
                Assert.Equal(home, root);
                Assert.Equal("302 /Shared/Error/wfError404.aspx", Get("http://127.0.0.1:18080/Pages/nao-existe.aspx"));
            }
            finally
            {
                // Runs in finally, so the server is stopped even when an assertion fails.
                SiteHost.Bash(SiteHost.Root, "scripts/portal-site.sh stop", environment);
            }
        }

        /// <summary>
        /// The status and the Location header of a GET of the URL (redirects not followed).
        /// </summary>
        private static string Get(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // Redirects are not followed, so the first response's 302 and Location header are what
            // gets compared.
            request.AllowAutoRedirect = false;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                return (int)response.StatusCode + " " + response.Headers["Location"];
            }
        }
    }
}
