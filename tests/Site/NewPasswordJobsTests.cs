/*
 * Marks a fresh user in CCUsua as due for a password change, then follows the forced change
 * through the pages. The OK of the login dialog leads to wfNewPassword.aspx, and confirming a new
 * password there and acknowledging its dialog leads to the start page, which then opens with 200.
 */
using System.Collections.Generic;
using Pridemex.Tests.Data;
using Xunit;

namespace Pridemex.Tests.Site
{
    /// <summary>
    /// A user told to change the password at sign-in, behind the licence check.
    /// </summary>
    public class NewPasswordJobsTests
    {
        [Fact]
        public void AUserToldToChangeThePasswordChangesItAndLandsOnTheStartPage()
        {
            SiteHost.Behind(site =>
            {
                site.Run(typeof(PagesTests).FullName, nameof(PagesTests.Preparar));
                var login = site.Run(typeof(IdentityJobsTests).FullName, nameof(IdentityJobsTests.CriarUsuario)).Split(' ')[1];
                // IsAlteSenh set to 1 with an old DatAlteSenh marks only this run's user, since
                // the login is unique.
                DataSite.Execute("PortalTransparencia", "UPDATE CCUsua SET IsAlteSenh = 1, DatAlteSenh = '2000-01-01' WHERE NomLogi = @login", new { login });
                var visitor = new SiteSession(site);
                const string entrar = "Shared/Identity/wfLogin.aspx", nova = "Shared/Identity/wfNewPassword.aspx";
                var page = visitor.Post(entrar, visitor.Get(entrar), new Dictionary<string, string> { { "txtLogin", login }, { "txtSenha", "senha123" } }, "btnEntrar");
                // btnMsgOK dismisses the dialog shown by the sign-in answer; the redirect to the
                // new-password page is expected only after it.
                page = visitor.Post(entrar, page, new Dictionary<string, string>(), "btnMsgOK");
                Assert.Equal("/" + nova, page.Location);

                page = visitor.Post(nova, visitor.Get(nova), new Dictionary<string, string> { { "txtSenhaAtual", "senha123" }, { "txtNovaSenha", "nova4567" }, { "txtConfirmarSenha", "nova4567" } }, "btnConfirmar");
                page = visitor.Post(nova, page, new Dictionary<string, string>(), "btnMsgOK");

                Assert.Equal("/Dashboard.aspx", page.Location);
                Assert.Equal(200, visitor.Get("Dashboard.aspx").Status);
            });
        }
    }
}
