/*
 * Sends a first request for a page with no cookies and checks that it ends, through one redirect,
 * on the unavailable error page.
 */
using Xunit;

namespace Pridemex.Tests.Site
{
    public class StartPathTests
    {
        [Fact]
        public void ANewSessionWithoutALicenceEndsOnTheUnavailablePage()
        {
            var site = SiteHost.Current;

            var first = site.Send("Pages/wfReceita.aspx", null, null, null);

            Assert.Equal(302, first.Status);
            Assert.EndsWith("/Shared/Error/wfErrorUnavailable.aspx", first.Location);
            // Passes back the cookies the redirect set, joined with "; " as SiteSession joins
            // them.
            var page = site.Send("Shared/Error/wfErrorUnavailable.aspx", null, null, string.Join("; ", first.Cookies));
            Assert.Equal(200, page.Status);
        }
    }
}
