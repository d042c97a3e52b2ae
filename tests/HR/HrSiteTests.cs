/*
 * Drives the HR site end to end through its own pages, one SiteSession per visitor, and checks the
 * outcome both in the returned HTML and directly in the database through HrSite.Sql. One HrSite
 * fixture is shared by the whole class, so every test works on the same site, database and mail
 * log. Each test first clears the rows of the employee numbers it uses, so it starts from the same
 * state on every run. Most tests build on Registrado, which signs a new employee in with the
 * provisional password and completes registration. The printed documents are then checked by
 * Validar on their public validation pages.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Tests.Site;
using Xunit;

namespace Pridemex.Tests.HR
{
    /// <summary>
    /// IClassFixture makes xUnit build a single HrSite for this class and hand that same instance
    /// to the constructor of every test.
    /// </summary>
    public class HrSiteTests : IClassFixture<HrSite>
    {
        private readonly HrSite _hr;

        public HrSiteTests(HrSite hr)
        {
            _hr = hr;
        }

        /// <summary>Posts the login page's form (a captcha of null types the one the page showed).</summary>
        private SiteResponse Entrar(SiteSession visitor, string login, string senha, string captcha = null)
        {
            // The form is fetched first so the later Post can send it back with the page's own
            // fields filled in.
            var page = visitor.Get("Default.aspx");
            // A null captcha is replaced by the text the fixture reports through Site.Run, which
            // is the captcha the page just showed; a test passes a value only to send a wrong one
            // on purpose.
            captcha = captcha ?? _hr.Site.Run(typeof(HrSite).FullName, nameof(HrSite.Captcha));
            return visitor.Post("Default.aspx", page, new Dictionary<string, string> { { "UserName", login }, { "Password", senha }, { "txtImagem", captcha } }, "LoginButton");
        }

        [Fact]
        public void ANewEmployeeEntersWithThePayslipFilesProvisionalPasswordAndMustRegister()
        {
            // Removing the user row makes the next login the employee's first one, so the site has
            // to create the row again from the payslip data.
            HrSite.Sql("DELETE FROM CADUSUARIOS WHERE ID_CODIGO = '9101'");
            var visitor = new SiteSession(_hr.Site);

            // The correct provisional password is sent with a wrong captcha ("ZZZZ"), so the
            // refusal can only come from the captcha check.
            Assert.Contains("Informe corretamente o texto da imagem", Entrar(visitor, "hr.teste9101", HrSite.SenhaProvisoria(9101), "ZZZZ").Body);
            // With the captcha left to default, only the password "123" is wrong here.
            Assert.Contains("Senha inválida.", Entrar(visitor, "hr.teste9101", "123").Body);
            var entrou = Entrar(visitor, "hr.teste9101", HrSite.SenhaProvisoria(9101));

            // A successful login answers with a redirect (302) rather than a page.
            Assert.Equal(302, entrou.Status);
            // The first login has created the user row with the employee's full name, as the Sql
            // lookup by login shows.
            Assert.Equal("FUNCIONARIO 9101", HrSite.Sql("SELECT DC_NOMECOMPLETO FROM CADUSUARIOS WHERE DC_LOGIN = 'hr.teste9101'"));
            // Until the employee registers, the payslip page sends the visitor on to the
            // registration page.
            Assert.EndsWith("/asp/cadastrousuario.aspx", visitor.Get("PrincipalHollerith.aspx").Location);
            // The stored password is read before the failed save, so the assertion after it can
            // show the save changed nothing.
            var senha = HrSite.Sql("SELECT DC_SENHA FROM CADUSUARIOS WHERE ID_CODIGO = '9101'");
            var cadastro = visitor.Get("asp/cadastrousuario.aspx");
            // The two password fields differ by one digit, so the page must refuse the save and
            // must not show its thank-you text.
            Assert.DoesNotContain("Obrigado", visitor.Post("asp/cadastrousuario.aspx", cadastro, new Dictionary<string, string> { { "txtSenha", "Maria#2027" }, { "txtConfirmaSenha", "Maria#2028" }, { "txtEmail", "hr.teste9101@localhost" } }, "btnSalvar").Body);
            Assert.Equal(senha, HrSite.Sql("SELECT DC_SENHA FROM CADUSUARIOS WHERE ID_CODIGO = '9101'"));
        }

        /// <summary>A new employee, registered with a password of his own (the registration page's job).</summary>
        private SiteSession Registrado(int n)
        {
            // The employee number is passed as the @p0 parameter, and removing its row makes every
            // call start from a first login.
            HrSite.Sql("DELETE FROM CADUSUARIOS WHERE ID_CODIGO = @p0", n.ToString());
            var visitor = new SiteSession(_hr.Site);
            // Registration requires the provisional-password login to have succeeded, shown by the
            // 302.
            Assert.Equal(302, Entrar(visitor, "hr.teste" + n, HrSite.SenhaProvisoria(n)).Status);
            var cadastro = visitor.Get("asp/cadastrousuario.aspx");
            // The new password is "nova" followed by the number, for example "nova9103" for 9103,
            // which the forgotten-password test expects to find in the mail.
            var salvo = visitor.Post("asp/cadastrousuario.aspx", cadastro, new Dictionary<string, string> { { "txtSenha", "nova" + n }, { "txtConfirmaSenha", "nova" + n }, { "txtEmail", "hr.teste" + n + "@localhost" } }, "btnSalvar");
            Assert.Contains("Obrigado por atualizar seu cadastro", salvo.Body);
            return visitor;
        }

        [Fact]
        public void AnEmployeePrintsThePayslipOfTheMonthWhoseKeyValidates()
        {
            var visitor = Registrado(9102);
            var escolha = visitor.Get("PrincipalHollerith.aspx");
            // The month is chosen by the option value "HOLLERITH" plus HrSite.Mes, and btnGerar
            // produces the printable payslip.
            var holerite = visitor.Post("PrincipalHollerith.aspx", escolha, new Dictionary<string, string> { { "drpComp", "HOLLERITH" + HrSite.Mes } }, "btnGerar");
            // Decoding the HTML entities lets accented words and the amount be matched as plain
            // text.
            holerite.Body = System.Net.WebUtility.HtmlDecode(holerite.Body);

            Assert.Contains("FUNCIONARIO 9102", holerite.Body);
            Assert.Contains("Líquido 2.700,00", holerite.Body);
            // The payslip's key is checked against the employee's registration number 9102.
            Validar(holerite.Body, "asp/ValidaHollerith.aspx", "txtMatricula", "9102", "não correspondem a um Holerite Válido");
        }

        [Fact]
        public void AForgottenPasswordIsMailedToTheEmployee()
        {
            Registrado(9103);
            var visitor = new SiteSession(_hr.Site);
            var pagina = visitor.Get("asp/EsqueceuaSenha.aspx");
            // only this mail: an earlier test's message may already stand in the log
            var antes = System.IO.File.ReadAllText(_hr.MailLog).Length;

            Assert.Contains("E-MAIL ENVIADO COM SUCESSO", visitor.Post("asp/EsqueceuaSenha.aspx", pagina, new Dictionary<string, string> { { "txtLogin", "hr.teste9103" } }, "btnSalvar").Body);
            var mail = "";
            // The log is polled up to 50 times, 100 ms apart (about five seconds), until the new
            // text holds the message's end marker, since the mail may be written after the
            // response has returned.
            for (var i = 0; i < 50 && !mail.Contains("END MESSAGE"); i++, System.Threading.Thread.Sleep(100))
            {
                // Substring(antes) drops every message that was already in the log before this
                // request.
                mail = System.IO.File.ReadAllText(_hr.MailLog).Substring(antes);
            }
            // The mail goes to the name and address saved by Registrado and carries the password
            // it chose.
            Assert.Contains("To: \"FUNCIONARIO 9103\" <hr.teste9103@localhost>", mail);
            Assert.Contains("Senha: nova9103", mail);
        }

        [Fact]
        public void TheAdministratorGivesAnEmployeeATokenToEnterWith()
        {
            Registrado(9104);
            var admin = new SiteSession(_hr.Site);
            // The administrator signs in through the same login form, with the captcha filled in
            // by Entrar.
            Assert.Equal(302, Entrar(admin, "ADMIN", "ADMINRH").Status);
            var cadastro = admin.Get("asp/cadastrousuario.aspx");
            // The employee is chosen by number in drpUsuarios, and btnToken makes the page show a
            // generated token.
            var gerado = admin.Post("asp/cadastrousuario.aspx", cadastro, new Dictionary<string, string> { { "drpUsuarios", "9104" } }, "btnToken");
            // The regex takes the digits of a value attribute that comes before "txtToken" within
            // the same tag, so the value has to appear ahead of the field's name in the markup.
            var token = System.Text.RegularExpressions.Regex.Match(gerado.Body, "value=\"(\\d+)\"[^>]*txtToken").Groups[1].Value;

            var visitor = new SiteSession(_hr.Site);
            var pagina = visitor.Get("asp/EsqueceuaSenha.aspx");
            // Appending a digit gives a different number, for example 4821 becomes 48211, which
            // must be refused.
            var recusado = visitor.Post("asp/EsqueceuaSenha.aspx", pagina, new Dictionary<string, string> { { "txtLoginToken", "hr.teste9104" }, { "txtToken", token + "1" } }, "btnValidarToken");
            Assert.Contains("Token Inválido", recusado.Body);
            // The same form is posted again with the exact token, which lets the visitor in
            // without a password.
            var entrou = visitor.Post("asp/EsqueceuaSenha.aspx", pagina, new Dictionary<string, string> { { "txtLoginToken", "hr.teste9104" }, { "txtToken", token } }, "btnValidarToken");
            Assert.Equal(302, entrou.Status);
            // After entering with the token, the payslip page sends the visitor to registration.
            Assert.EndsWith("/asp/cadastrousuario.aspx", visitor.Get("PrincipalHollerith.aspx").Location);
        }

        [Fact]
        public void AnEmployeePrintsTheIncomeStatementOfTheYearWhoseKeyValidates()
        {
            // The fixture prepares the income data for 9105 before the employee is registered.
            _hr.Rendimentos(9105);
            var visitor = Registrado(9105);
            var escolha = visitor.Get("PrincipalRendimentos.aspx");
            // No field is set, so the year the page's form already holds is the one generated.
            var informe = visitor.Post("PrincipalRendimentos.aspx", escolha, new Dictionary<string, string>(), "btnGerar");
            informe.Body = System.Net.WebUtility.HtmlDecode(informe.Body);

            Assert.Contains("Beneficiário FUNCIONARIO 9105 CPF 123.456.789-05", informe.Body);
            Assert.Contains("Total dos rendimentos 36.000,00", informe.Body);
            // The income statement's key is checked against the CPF the fixture gives for 9105,
            // the same CPF the printed statement shows.
            Validar(informe.Body, "asp/ValidaInforme.aspx", "txtCPF", HrSite.Cpf(9105), "não correspondem a um Informe de Rendimentos Válido");
        }

        /// <summary>A printed document's key, checked by a visitor on its validation page: valid as printed, refused with a digit added.</summary>
        private void Validar(string impresso, string pagina, string campo, string valor, string recusado)
        {
            // Group 1 holds the issue date and group 2 holds the time in hh:mm:ss form, both taken
            // from the printed "Emitido em" line.
            var emissao = System.Text.RegularExpressions.Regex.Match(impresso, @"Emitido em (\S+) (\d\d:\d\d:\d\d)");
            // The key is the run of digits after the label, with any whitespace or line break
            // between them skipped.
            var chave = System.Text.RegularExpressions.Regex.Match(impresso, @"Chave de validação\s+(\d+)").Groups[1].Value;
            // A fresh session checks the document, just as anyone holding the printout would,
            // without the employee's login.
            var valida = new SiteSession(_hr.Site);
            var formulario = valida.Get(pagina);
            var dados = new Dictionary<string, string> { { campo, valor }, { "txtDataEmissao", emissao.Groups[1].Value }, { "txtHoraEmissao", emissao.Groups[2].Value }, { "txtChaveValidacao", chave } };
            // Each field goes in under its own form name, and campo names the page's own
            // identifying field, the registration number or the CPF.
            Assert.Contains("Os dados informados são válidos", valida.Post(pagina, formulario, dados, "btnSalvar").Body);
            // Prefixing a digit keeps the key numeric but makes it wrong (12345 becomes 112345),
            // so the second post must be refused with the page's own message.
            dados["txtChaveValidacao"] = "1" + chave;
            Assert.Contains(recusado, valida.Post(pagina, formulario, dados, "btnSalvar").Body);
        }

        [Fact]
        public void AVacationRequestIsApprovedByHumanResourcesThenByTheManager()
        {
            // The request rows are deleted before the period row that shares their id, and the HR
            // and manager logins are removed so the insert below can add them again.
            HrSite.Sql("DELETE FROM SolicitacaoFerias WHERE id_RegistroFerias = 91060; DELETE FROM RegistroFerias WHERE id_RegistroFerias = 91060; DELETE FROM CADUSUARIOS WHERE ID_CODIGO IN ('9190', '9191')");
            // One period with a 30-day balance and situation 0 gives employee 9106 days available
            // to request.
            HrSite.Sql("INSERT INTO RegistroFerias (id_RegistroFerias, dt_PeriodoDe, dt_PeriodoAte, qtd_MaxDias, qtd_DiasConcedidos, qtd_SaldoDias, qtd_Ausencias, id_Matricula, ds_Observacao, cd_Situacao) VALUES (91060, '2025-01-01', '2025-12-31', 30, 0, 30, 0, 9106, 'PERIODO AQUISITIVO 2025', 0)");
            // the HR and manager logins, password 12 as 014 stores it
            HrSite.Sql("INSERT INTO CADUSUARIOS VALUES ('9190', '00000000000', 'RH', '][', 'RECURSOS HUMANOS', '1980-01-01', ''), ('9191', '00000000001', 'GESTOR', '][', 'GESTOR', '1980-01-01', '')");
            var funcionario = Registrado(9106);
            var ferias = funcionario.Get("asp/CadSolicitacaoFerias.aspx");
            Assert.Contains("Disponível", System.Net.WebUtility.HtmlDecode(ferias.Body));
            // A period of 30 days is asked for against hdIdSolicitacaoFerias 91060.
            funcionario.Post("asp/CadSolicitacaoFerias.aspx", ferias, new Dictionary<string, string> { { "hdIdSolicitacaoFerias", "91060" }, { "txtPeriodoDe", "01/07/2026" }, { "txtPeriodoAte", "30/07/2026" } }, "btnConfirmar");
            // Sql returns the column's value, so the saved start date is compared as a DateTime.
            Assert.Equal(new System.DateTime(2026, 7, 1), HrSite.Sql("SELECT dt_PeriodoSolicitadoDe FROM SolicitacaoFerias WHERE id_RegistroFerias = 91060"));

            // HR approves first and the manager second, each in a new session signed in with its
            // own login.
            foreach (var login in new[] { "RH", "GESTOR" })
            {
                var aprovador = new SiteSession(_hr.Site);
                Assert.Equal(302, Entrar(aprovador, login, "12").Status);
                var pedidos = aprovador.Get("asp/AutorizacaoFerias.aspx");
                // The employee's login appears in upper case in the list of requests awaiting
                // approval.
                Assert.Contains("HR.TESTE9106", pedidos.Body);
                // btAutorizar is posted with no fields set, which approves the request the page
                // lists.
                aprovador.Post("asp/AutorizacaoFerias.aspx", pedidos, new Dictionary<string, string>(), "btAutorizar");
            }
            // After both approvals the period's situation reads 2.
            Assert.Equal(2, HrSite.Sql("SELECT cd_Situacao FROM RegistroFerias WHERE id_RegistroFerias = 91060"));
            // the request and the approvals change the situation only: the observation stays
            Assert.Equal("PERIODO AQUISITIVO 2025", HrSite.Sql("SELECT ds_Observacao FROM RegistroFerias WHERE id_RegistroFerias = 91060"));
        }

        [Fact]
        public void AnEmployeePrintsTheTimeSheet()
        {
            // e wraps a value in an element of the given name, for example e("NOME", "X") gives
            // <NOME>X</NOME>.
            System.Func<string, string, string> e = (nome, valor) => "<" + nome + ">" + valor + "</" + nome + ">";
            // The personal-data block carries the employee's number as its chave attribute, and
            // every total is set to "08:00".
            System.Func<int, string> dados = n => "<DADOSPESSOAIS chave=\"" + n + "\">" + e("MATRICULA", n.ToString()) + e("NOME", "FUNCIONARIO " + n) + e("DATANASC", "15/03/1980") + e("CPF", HrSite.Cpf(n)) + e("CARGO", "ANALISTA") + e("TURNO", "DIURNO")
                + e("dtPeriodoDe", "01/07/2026") + e("dtPeriodoAte", "31/08/2026") + string.Concat(new[] { "vlTotalHN", "vlTotalHE", "vlTotalFaltas", "vlTotalAdNoturno", "vlTotalDSR", "vlTotalHENA", "vlTotalBHC", "vlTotalBHD", "vlTotalDiferencaBHD", "vlTotalBHorasAnterior", "vlTotalBHoras" }.Select(x => e(x, "08:00"))) + "</DADOSPESSOAIS>";
            // Each punch record names its employee through a chave element and holds one day's
            // entry, lunch and exit times.
            System.Func<int, string, string> registro = (n, dia) => "<REGISTROS>" + e("chave", n.ToString()) + e("dtRegistro", dia) + e("hrEntrada", "08:00") + e("hrInicioAlmoco", "12:00") + e("hrFimAlmoco", "13:00") + e("hrSaida", "17:00")
                + e("hrNormais", "08:00") + e("hrExtras", "00:00") + e("qtdFaltas", "0") + "</REGISTROS>";
            // 9102 has one day in the period, while 9103 has one day inside the period and one
            // outside it, so the report must show only 9103's in-period day. The file is written
            // into the site's App_Data folder, replacing any earlier one.
            System.IO.File.WriteAllText(System.IO.Path.Combine(_hr.Site.PhysicalPath, "App_Data", "014888.xml"), "<PONTO>" + dados(9102) + registro(9102, "02/07/2026") + dados(9103) + registro(9103, "01/07/2026") + registro(9103, "03/08/2026") + "</PONTO>");
            // The period covers a single month, and the same values are posted for both employees.
            var periodo = new Dictionary<string, string> { { "txtPeriodoDe", "01/07/2026" }, { "txtPeriodoAte", "31/07/2026" } };
            var visitor = Registrado(9103);
            var ponto = visitor.Post("asp/RelatorioDePonto.aspx", visitor.Get("asp/RelatorioDePonto.aspx"), periodo, "ImageButton1").Body;

            Assert.Contains("FUNCIONARIO 9103", ponto);
            // The report lays out a day's date and its four times separated by tabs.
            Assert.Contains("01/07/2026\t08:00\t12:00\t13:00\t17:00", ponto);
            Assert.DoesNotContain("FUNCIONARIO 9102", ponto);
            Assert.DoesNotContain("02/07/2026", ponto);
            Assert.DoesNotContain("03/08/2026", ponto);
            // 9104 has no block in the file, so the page must answer with its no-report message.
            var semPonto = Registrado(9104);
            Assert.Contains("Não há relatório de ponto para o seu cadastro.", System.Net.WebUtility.HtmlDecode(semPonto.Post("asp/RelatorioDePonto.aspx", semPonto.Get("asp/RelatorioDePonto.aspx"), periodo, "ImageButton1").Body));
        }

        [Fact]
        public void ThePensionCalculationAndUnderConstructionPagesOpen()
        {
            // A registered employee is needed because the pages are reached after login.
            var visitor = Registrado(9103);
            foreach (var pagina in new[] { "asp/CalculoPrevidenciario.aspx", "EmConstrucao.aspx" })
            {
                var resposta = visitor.Get(pagina);
                // The page's status is put in the failure message so a redirect or error shows
                // which page failed and how.
                Assert.True(resposta.Status == 200 && resposta.Body.Contains("<form"), pagina + " " + resposta.Status);
            }
        }
    }
}
