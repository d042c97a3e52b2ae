/*
 * Drives the identity and settings pages through SiteHost and SiteSession. Each test enters
 * Behind, which first runs PagesTests.Preparar inside the site. The test then gets a page, posts
 * its form back under a button name and reads the HTML that returns. Jobs that need the site's own
 * domain objects, such as creating a user or checking system access, are public static methods run
 * inside the site by type and method name through site.Run. Their result comes back as text, which
 * the tests split or compare as a string. Mensagem and Valor pull the result dialog's text and
 * input values out of the returned HTML.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Xunit;

namespace Pridemex.Tests.Site
{
    /// <summary>
    /// Identity and settings jobs, driven as a user would behind the licence check.
    /// </summary>
    public class IdentityJobsTests
    {
        /// <summary>
        /// Exact text of the result dialog after a successful operation. Every save check compares
        /// Mensagem's output with it, so a change of wording on the site breaks these assertions.
        /// </summary>
        private const string Sucesso = "Operação realizada com sucesso.";

        /// <summary>
        /// Inside the site: a new user of its own ("id login"), password senha123.
        /// </summary>
        public static string CriarUsuario()
        {
            // The login is "id" plus the first 10 hex digits of a new GUID, so each call makes a
            // distinct user and reruns never meet an existing login.
            var login = "id" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var facade = DomainFactory.Current.GetUsuario();
            facade.Salvar(new Usuario { Login = login, Senha = "senha123", ConfirmaSenha = "senha123", Nome = "Ident", Sobrenome = "Teste", Email = login + "@localhost" });
            // A refused save fails the test with the facade's own message before any lookup of the
            // user is tried.
            Assert.True(facade.Resultado.IsSucesso, facade.Resultado.GetMensagem());
            // Returned as "Id login" joined by one space. Callers split on ' ' and take index 0
            // for the id and index 1 for the login, which by construction holds no space.
            return facade.Obter(login).Id + " " + login;
        }

        /// <summary>
        /// Inside the site: whether a new user without rules may enter the payroll system while it
        /// has a rule (the portal's own screens open to everyone stay as they are).
        /// </summary>
        public static bool EntraNaFolhaSemRegra()
        {
            // A name unique to this call lets the finally block delete exactly this rule.
            var nome = "Folha " + Guid.NewGuid().ToString("N");
            // An active rule for the Folha system makes access to it depend on holding a rule; the
            // new user created below holds none.
            Data.DataSite.Execute("PortalTransparencia", "INSERT INTO CCRegr (NomRegr, IdSist, IsAtiv) VALUES (@nome, @sistema, 1)", new { nome, sistema = (int)EnumSistema.Folha });
            try
            {
                var usuario = CriarUsuario().Split(' ');
                // Asks the repository directly, with no page involved. The sign-in test expects
                // false here, compared as the text "False" after site.Run.
                return Pridemex.NewFramework.IoC.TryResolve<Pridemex.Domain.Contract.IUsuarioRepository>().HasAcessoSistema(new Usuario { Id = int.Parse(usuario[0]), Login = usuario[1] }, EnumSistema.Folha);
            }
            finally
            {
                // Runs even when user creation or the access check throws, so the rule does not
                // outlive this check.
                Data.DataSite.Execute("PortalTransparencia", "DELETE FROM CCRegr WHERE NomRegr = @nome", new { nome });
            }
        }

        /// <summary>
        /// Every identity test goes through here. Preparar runs inside the site before the job, so
        /// the teste.admin administrator and the download document exist.
        /// </summary>
        private static void Behind(Action<SiteHost> job)
        {
            SiteHost.Behind(site =>
            {
                site.Run(typeof(PagesTests).FullName, nameof(PagesTests.Preparar));
                job(site);
            });
        }

        /// <summary>
        /// Signs in through the real login form. The GET supplies the page that the POST is built
        /// from, and then btnEntrar is pressed.
        /// </summary>
        private static SiteResponse Entrar(SiteSession visitor, string login, string senha)
        {
            var page = visitor.Get("Shared/Identity/wfLogin.aspx");
            return visitor.Post("Shared/Identity/wfLogin.aspx", page, new Dictionary<string, string> { { "txtLogin", login }, { "txtSenha", senha } }, "btnEntrar");
        }

        /// <summary>
        /// Returns a session signed in as teste.admin. The sign-in response is not checked; the
        /// account comes from Preparar, which Behind has already run.
        /// </summary>
        private static SiteSession Admin(SiteHost site)
        {
            var visitor = new SiteSession(site);
            Entrar(visitor, "teste.admin", "senha123");
            return visitor;
        }

        /// <summary>
        /// Returns the text right after the element whose id ends in msdDialog_lblMessage. A null
        /// body is read as empty, and a page without the dialog yields "", which never equals
        /// Sucesso.
        /// </summary>
        private static string Mensagem(SiteResponse page)
        {
            return Regex.Match(page.Body ?? "", "msdDialog_lblMessage\">([^<]*)<").Groups[1].Value;
        }

        /// <summary>
        /// Returns the value of the first input whose name attribute ends with id and comes before
        /// its value attribute; a missing input gives "". Example: name="ctl00$txtPorta"
        /// value="2525" yields 2525 for id txtPorta.
        /// </summary>
        private static string Valor(SiteResponse page, string id)
        {
            return Regex.Match(page.Body, "<input[^>]*name=\"[^\"]*" + id + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
        }

        private static SiteResponse Salvar(SiteSession visitor, string path, SiteResponse page, Dictionary<string, string> values)
        {
            return visitor.Post(path, page, values, "btnSalvar");
        }

        [Fact]
        public void SigningInLandsOnTheStartPageTheWebConfigNames()
        {
            Behind(site =>
            {
                var visitor = new SiteSession(site);
                var entrar = Entrar(visitor, "teste.admin", "senha123");

                // A successful sign-in redirects instead of rendering, so the status is 302 and
                // Location names the start page. The follow-up GET shows that the session now
                // opens it.
                Assert.Equal(302, entrar.Status);
                Assert.Equal("/Dashboard.aspx", entrar.Location);
                Assert.Equal(200, visitor.Get("Dashboard.aspx").Status);
                // a system with a rule admits only who holds one, whatever other systems open to everyone
                Assert.Equal("False", site.Run(typeof(IdentityJobsTests).FullName, nameof(EntraNaFolhaSemRegra)));
            });
        }

        [Fact]
        public void EmailSettingsSaveASecondTime()
        {
            Behind(site =>
            {
                var visitor = Admin(site);
                var path = "Shared/Config/wfEmailConfiguraion.aspx";
                // The same values are posted both times; the port is what the reload checks at the
                // end.
                var smtp = new Dictionary<string, string> { { "txtServidor", "127.0.0.1" }, { "txtPorta", "2525" }, { "txtUsuario", "portal@localhost" } };

                var primeira = Salvar(visitor, path, visitor.Get(path), smtp);
                // Posting from the first save's response, not from a fresh GET, makes the second
                // save meet the row the first one stored, which is the case under test.
                var segunda = Salvar(visitor, path, primeira, smtp);

                Assert.Equal(Sucesso, Mensagem(primeira));
                Assert.Equal(Sucesso, Mensagem(segunda));
                // A fresh GET shows the stored port rather than the values echoed back by the
                // post.
                Assert.Equal("2525", Valor(visitor.Get(path), "txtPorta"));
            });
        }

        /// <summary>
        /// The rule under the settings pages: a stored settings row is saved over again (the
        /// settings wizard's e-mails step, CCConf; the user policy, CCUsuaConf, posted as shown).
        /// </summary>
        [Theory]
        [InlineData("Shared/Config/wfConfiguration.aspx", "txtEmailAdmin", "admin@localhost")]
        [InlineData("Shared/Config/wfUserConfiguration.aspx", "txtTamanhoSenha", "6")]
        public void SettingsRowsSaveASecondTime(string path, string campo, string valor)
        {
            Behind(site =>
            {
                var visitor = Admin(site);
                var values = new Dictionary<string, string> { { campo, valor } };

                // As in the e-mail test, the second post starts from the first save's page, so it
                // saves over the stored row; both posts must report Sucesso.
                var primeira = Salvar(visitor, path, visitor.Get(path), values);
                var segunda = Salvar(visitor, path, primeira, values);

                Assert.Equal(Sucesso, Mensagem(primeira));
                Assert.Equal(Sucesso, Mensagem(segunda));
            });
        }

        [Fact]
        public void RecoveryMailGoesThroughTheSavedSmtpServer()
        {
            Behind(site =>
            {
                var visitor = Admin(site);
                var path = "Shared/Config/wfEmailConfiguraion.aspx";
                // Port 0 lets the system choose a free loopback port. The chosen port is read from
                // LocalEndpoint after Start and saved as the SMTP port.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                // the saved server answers "closing" at once: only the connection is looked for
                var chamada = listener.AcceptTcpClientAsync().ContinueWith(x => { using (var client = x.Result) client.GetStream().Write(new byte[] { 52, 50, 49, 13, 10 }, 0, 5); });
                // salvo is kept so the finally block can save again from this page and put the
                // settings back.
                var salvo = Salvar(visitor, path, visitor.Get(path), new Dictionary<string, string> { { "txtServidor", "127.0.0.1" }, { "txtPorta", ((IPEndPoint)listener.LocalEndpoint).Port.ToString() }, { "txtUsuario", "portal@localhost" } });
                try
                {
                    // A fresh user gives the recovery page a login that certainly exists.
                    var login = site.Run(typeof(IdentityJobsTests).FullName, nameof(CriarUsuario)).Split(' ')[1];
                    var anonimo = new SiteSession(site);
                    var recuperar = anonimo.Get("Shared/Identity/wfRecoverPassword.aspx");
                    // Recovery takes two posts: btnLogin submits the login, then btnEmail is
                    // pressed on the page that answer returned. Only after that is a connection
                    // expected.
                    recuperar = anonimo.Post("Shared/Identity/wfRecoverPassword.aspx", recuperar, new Dictionary<string, string> { { "txtUsuario", login } }, "btnLogin");
                    anonimo.Post("Shared/Identity/wfRecoverPassword.aspx", recuperar, new Dictionary<string, string>(), "btnEmail");

                    // Waits up to 5000 ms for the accept continuation; false means no connection
                    // arrived on the saved port.
                    Assert.True(chamada.Wait(5000), "no connection reached the saved SMTP server");
                }
                finally
                {
                    listener.Stop();
                    // Saves port 2525 again, the value the e-mail settings test stores and reads
                    // back.
                    Salvar(visitor, path, salvo, new Dictionary<string, string> { { "txtServidor", "127.0.0.1" }, { "txtPorta", "2525" }, { "txtUsuario", "portal@localhost" } });
                }
            });
        }

        [Fact]
        public void ChangingThePasswordChangesTheSignedInUsersPassword()
        {
            Behind(site =>
            {
                var login = site.Run(typeof(IdentityJobsTests).FullName, nameof(CriarUsuario)).Split(' ')[1];
                var visitor = new SiteSession(site);
                // Signs in as the new user, so the change applies to that user and not to
                // teste.admin.
                Entrar(visitor, login, "senha123");
                var path = "Shared/Identity/wfChangePassword.aspx";

                var alterar = visitor.Post(path, visitor.Get(path), new Dictionary<string, string> { { "txtSenhaAtual", "senha123" }, { "txtNovaSenha", "nova4567" }, { "txtConfirmarSenha", "nova4567" } }, "btnConfirmar");

                Assert.Equal(Sucesso, Mensagem(alterar));
                // A separate session signing in with the new password must get the 302 of a
                // successful sign-in, showing the stored password changed.
                Assert.Equal(302, Entrar(new SiteSession(site), login, "nova4567").Status);
            });
        }

        [Fact]
        public void RegisteringCreatesTheUserAndAMismatchIsRefused()
        {
            Behind(site =>
            {
                // A unique login, so a rerun never meets an earlier registration.
                var login = "reg" + Guid.NewGuid().ToString("N").Substring(0, 10);
                var path = "Shared/Identity/wfRegister.aspx";
                var visitor = new SiteSession(site);
                // The confirmation differs from the password, so the first post must be refused.
                var campos = new Dictionary<string, string> { { "txtNome", "Novo" }, { "txtSobrenome", "Registro" }, { "txtEmail", login + "@localhost" }, { "txtLogin", login }, { "txtSenha", "senha123" }, { "txtConfirmarSenha", "outra123" } };

                var recusado = Salvar(visitor, path, visitor.Get(path), campos);
                campos["txtConfirmarSenha"] = "senha123";
                // The corrected confirmation is posted from the refused page, reusing the form
                // state the refusal returned.
                var cadastro = Salvar(visitor, path, recusado, campos);

                // The refusal renders the page again with status 200 and a dialog other than
                // Sucesso.
                Assert.Equal(200, recusado.Status);
                Assert.NotEqual(Sucesso, Mensagem(recusado));
                Assert.Equal(Sucesso, Mensagem(cadastro));
                Assert.Equal(302, Entrar(new SiteSession(site), login, "senha123").Status);
            });
        }

        [Fact]
        public void TheAdminWizardOpensTheChosenUserAndCreatesANewOne()
        {
            Behind(site =>
            {
                var usuario = site.Run(typeof(IdentityJobsTests).FullName, nameof(CriarUsuario)).Split(' ');
                var visitor = Admin(site);
                var path = "Shared/Identity/Admin/wfAdminWizard.aspx";

                // Opening with id= loads that user into the wizard; its txtLogin must show the
                // login CriarUsuario returned.
                var aberto = visitor.Get(path, "id=" + usuario[0]);
                var login = "adm" + Guid.NewGuid().ToString("N").Substring(0, 10);
                // A GET without id gives an empty wizard, and saving it must create a user who can
                // sign in.
                var novo = Salvar(visitor, path, visitor.Get(path), new Dictionary<string, string> { { "txtNome", "Criado" }, { "txtSobrenome", "Admin" }, { "txtEmail", login + "@localhost" }, { "txtLogin", login }, { "txtSenha", "senha123" }, { "txtConfirmarSenha", "senha123" } });

                Assert.Equal(usuario[1], Valor(aberto, "txtLogin"));
                Assert.Equal(Sucesso, Mensagem(novo));
                Assert.Equal(302, Entrar(new SiteSession(site), login, "senha123").Status);
            });
        }

        /// <summary>
        /// The rule under the wizard: the user the page loaded is the one its step edits and the
        /// page saves (an edit changes that user, it adds none).
        /// </summary>
        [Fact]
        public void TheAdminWizardSavesTheUserItsStepEdited()
        {
            Behind(site =>
            {
                var usuario = site.Run(typeof(IdentityJobsTests).FullName, nameof(CriarUsuario)).Split(' ');
                var visitor = Admin(site);
                var path = "Shared/Identity/Admin/wfAdminWizard.aspx";

                // Loads the user by id and posts only txtNome. A reload with the same id must then
                // show the new name, so the save changed that user.
                var salvo = Salvar(visitor, path, visitor.Get(path, "id=" + usuario[0]), new Dictionary<string, string> { { "txtNome", "Editado" } });

                Assert.Equal(Sucesso, Mensagem(salvo));
                Assert.Equal("Editado", Valor(visitor.Get(path, "id=" + usuario[0]), "txtNome"));
            });
        }

        [Fact]
        public void MyAccountSavesWhatTheUserTyped()
        {
            Behind(site =>
            {
                var login = site.Run(typeof(IdentityJobsTests).FullName, nameof(CriarUsuario)).Split(' ')[1];
                var visitor = new SiteSession(site);
                // Signed in as the new user, so wfUser.aspx edits that user's own record.
                Entrar(visitor, login, "senha123");
                var path = "Shared/Identity/wfUser.aspx";

                var salvo = Salvar(visitor, path, visitor.Get(path), new Dictionary<string, string> { { "txtNome", "Meu" } });

                Assert.Equal(Sucesso, Mensagem(salvo));
                Assert.Equal("Meu", Valor(visitor.Get(path), "txtNome"));
            });
        }

        [Fact]
        public void TheHolidayCalendarOpensOnThisYear()
        {
            Behind(site =>
            {
                var calendario = Admin(site).Get("Shared/Config/wfFeriado.aspx");

                // The calendar markup must carry the SEL| marker with January 1 of the current
                // year in yyyy-MM-dd form. DateTime.Today is read on the test machine.
                Assert.Contains("SEL|" + DateTime.Today.Year + "-01-01", calendario.Body);
            });
        }
    }
}
