/*
 * Drives the older transparency portal through its pages with OldPortalVisitor sessions and checks
 * what they show, seeding the accounting databases with inserts guarded by IF NOT EXISTS, so
 * reruns add nothing twice. The static constructor adds the publication parameters and the main
 * entity once. Dia, Despesas, Administrador and Conta replay the home-page choices and the logins,
 * while Ultima and Linha read dropdowns and grid rows out of the returned HTML. The switch and
 * rename tests restore what they change in finally blocks, and the documents, types and users the
 * admin pages create get GUID-derived names that keep one run apart from another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Pridemex.Tests.Data;
using Xunit;

namespace Pridemex.Tests.OldPortal
{
    /// <summary>
    /// The older portal (036) driven through its own pages in SiteHost.OldPortal, on its database
    /// (PortalTransparenciaTrans: the seed's client spans 2025-2026, administrator cecamportal/admin)
    /// and the ERP's accounting database of 2026, where each test adds the rows it needs.
    /// </summary>
    public class OldPortalTests
    {
        private const string Erp = "Contabilidade2026";
        private const string Trans = "PortalTransparenciaTrans";

        /// <summary>
        /// A static constructor runs once, before the first test of the class, so the parameters
        /// exist before any page is asked for the publication date.
        /// </summary>
        static OldPortalTests()
        {
            // published up to the end of 2026; the main entity is 36
            foreach (var parametro in new[] { "DATAPARAPUBLICACAOBD", "DATAPARAPUBLICACAOBR" })
                DataSite.Execute(Erp, "IF NOT EXISTS (SELECT 1 FROM CONTPARAMETROS WHERE CD_PARAMETRO = @parametro AND CD_EXERCICIO = 2026) INSERT INTO CONTPARAMETROS (CD_EXERCICIO, CD_PARAMETRO, CD_PRIDEMEX, DS_VALOR) VALUES (2026, @parametro, 1, '31/12/2026')", new { parametro });
            // An entity is inserted only when none is flagged as main, so an existing main entity
            // is left as it is.
            DataSite.Execute(Erp, "IF NOT EXISTS (SELECT 1 FROM CONTEntidades WHERE fl_EntidadePrincipal = 1) INSERT INTO CONTEntidades (cd_Entidade, nm_Entidade, fl_EntidadePrincipal) VALUES (36, 'PREFEITURA', 1)");
        }

        [Fact]
        public void RevenueOfADayListsTheMainEntitysAccountsWithTheirTotal()
        {
            // Two revenue accounts are added, one for entity 36 and one for entity 99, so the page
            // can be seen to filter by entity.
            DataSite.Execute(Erp, @"IF NOT EXISTS (SELECT 1 FROM CONTFICHARECEITA WHERE CD_FICHAREC = 3610) INSERT INTO CONTFICHARECEITA (CD_ENTIDADE, CD_EXERCICIO, CD_FICHAREC, CD_PRIDEMEX, CD_RECEITA, DS_RECEITA, VL_ORCADO)
                VALUES (36, 2026, 3610, 1, '1.1.1.2', 'IPTU 036', 5000), (99, 2026, 3699, 1, '1.9.9.9', 'OUTRA ENTIDADE 036', 0)");
            // For account 3610 a 'D' movement of 300 and an 'R' movement of 50 fall on the same
            // day, while entity 99 gets 10.
            DataSite.Execute(Erp, @"IF NOT EXISTS (SELECT 1 FROM CONT_MOVIMENTACAO WHERE CD_FICHAREC = 3610) INSERT INTO CONT_MOVIMENTACAO (CD_CODIGO, CD_EXERCICIO, CD_FICHAREC, CD_PRIDEMEX, DT_MOVTO, FL_DEPRET, FL_TIPO, VL_MOVIMENTO)
                VALUES (3610, 2026, 3610, 1, '2026-03-12', 'D', 'R', 300), (3611, 2026, 3610, 1, '2026-03-12', 'R', 'R', 50), (3699, 2026, 3699, 1, '2026-03-12', 'D', 'R', 10)");

            var visitor = Dia("Receita", "12", null);
            // Sending the day redirects to the result page, which is then fetched.
            Assert.Equal("/resultadoReceita.aspx", visitor.Page.Location);
            visitor.Get("resultadoReceita.aspx");
            // The row shows the 'D' total, the 'R' total and their difference: 300 − 50 = 250.
            Assert.Contains("IPTU 036 300,00 50,00 250,00", visitor.Text);
            // The account of entity 99 is left out, even though it has a movement on the same day.
            Assert.DoesNotContain("OUTRA ENTIDADE 036", visitor.Text);

            // opened with no day chosen, the page says the query failed
            var semDia = new OldPortalVisitor();
            semDia.Get("resultadoReceita.aspx");
            Assert.Contains("Erro ao carregar os dados.", semDia.Text);
        }

        [Fact]
        public void CommittedExpensesOfADayPrintTheCommitmentNoteOfARow()
        {
            Empenho();
            var visitor = Despesas();
            Assert.Contains("FORNECEDOR 3617 LTDA 11.111.111/0001-17 PROC 3617 700,50", visitor.Text);

            // The post raises the grid's custom "Nota" button on row 0, the only row of that day
            // when only 3617 is present, which opens the commitment note.
            visitor.Post("resultadoDespesa.aspx", new Dictionary<string, string>(), "ctl00$ContentPlaceHolder1$gv1", "CUSTOMBUTTON|Nota|0");
            Assert.Contains("Fornecedor: 3617 - FORNECEDOR 3617 LTDA", visitor.Text);
            Assert.Contains("Descrição do vínculo: TESOURO 3617 Valor do vínculo: 700,50", visitor.Text);
            // The item row is sequence 1, quantity 2 at 350,25, which gives 700,50.
            Assert.Contains("1 2,0000 UN CADEIRA 3617 350,25 700,50", visitor.Text);
            Assert.Contains("Descrição do centro de custo: SAUDE 3617 Valor do centro de custo: 700,50", visitor.Text);
            // The report toolbar sends the note back as a document whose body starts with the PDF
            // signature.
            visitor.Post("resultadoDespesa.aspx", new Dictionary<string, string>(), "ReportToolbar1");
            Assert.StartsWith("%PDF", visitor.Page.Body);

            // the note of a commitment with no resource link and no cost centre shows none of the first one's
            DataSite.Execute(Erp, @"IF NOT EXISTS (SELECT 1 FROM CONTEMPENHOS WHERE CD_EMPENHO = 3672) INSERT INTO CONTEMPENHOS (CD_PRIDEMEX, CD_EXERCICIO, CD_ENTIDADE, CD_EMPENHO, CD_EMPENHOB, CD_FICHADESP, CD_FORNECEDOR, DT_EMISSAO, FL_TIPO, VL_EMPENHO, DS_PROCESSO, NR_LICITACAO)
                VALUES (1, 2026, 36, 3672, 0, 36, 3617, '2026-03-17', 1, 80, 'PROC 3672', '015')");
            // The result page is fetched again so the grid includes 3672 before its row is looked
            // up.
            visitor.Get("resultadoDespesa.aspx");
            // Linha finds 3672's row by its text, since its position among the day's rows is not
            // fixed.
            visitor.Post("resultadoDespesa.aspx", new Dictionary<string, string>(), "ctl00$ContentPlaceHolder1$gv1", "CUSTOMBUTTON|Nota|" + Linha(visitor, "3672"));
            Assert.Contains("Empenho: 3672", visitor.Text);
            Assert.DoesNotContain("TESOURO 3617", visitor.Text);
            Assert.DoesNotContain("SAUDE 3617", visitor.Text);
        }

        [Fact]
        public void AdminSwitchesHideTheCommitmentNoteAndTheOtherInformationFromVisitors()
        {
            Empenho();
            var admin = Administrador();
            admin.Get("Admin/Principal.aspx");
            // A null value for each box and "on" in the finally block switch the note and the
            // other-information sections off and back on; each post names its box as the event
            // target.
            admin.Post("Admin/Principal.aspx", new Dictionary<string, string> { { "chkNota", null } }, "chkNota");
            admin.Post("Admin/Principal.aspx", new Dictionary<string, string> { { "chk", null } }, "chk");
            // The switches apply to the whole site, so finally turns them back on even when an
            // assertion fails and later tests still find the note.
            try
            {
                Assert.DoesNotContain("checked", admin.Get("Admin/Principal.aspx").Body);
                // Despesas opens a fresh visitor session, so the hidden note is checked as the
                // public sees it.
                Assert.DoesNotContain("Nota de Empenho", Despesas().Text);
                Assert.DoesNotContain("Outras informações", new OldPortalVisitor().Get("Default.aspx").Body);
            }
            finally
            {
                admin.Post("Admin/Principal.aspx", new Dictionary<string, string> { { "chkNota", "on" } }, "chkNota");
                admin.Post("Admin/Principal.aspx", new Dictionary<string, string> { { "chk", "on" } }, "chk");
            }
            Assert.Contains("Nota de Empenho", Despesas().Text);
            Assert.Contains("Outras informações", new OldPortalVisitor().Get("Default.aspx").Body);
        }

        [Fact]
        public void SettledAndPaidExpensesOfADayFillTheirGrids()
        {
            Empenho();
            // A settlement of 400,25 is recorded against 3617 on the same day.
            DataSite.Execute(Erp, @"IF NOT EXISTS (SELECT 1 FROM CONTEMPENHOLIQUIDACAO WHERE CD_EMPENHO = 3617) INSERT INTO CONTEMPENHOLIQUIDACAO (CD_EMPENHO, CD_EMPENHOB, CD_EXERCICIO, CD_LIQUIDACAO, CD_PRIDEMEX, DS_LIQUIDACAO, DT_LIQUIDA, FL_TIPO, VL_EMPENHO)
                VALUES (3617, 0, 2026, 1, 1, 'NF 3617', '2026-03-17', 'L', 400.25)");
            // One withdrawal of 300,75 and one return of 50 are recorded against 3617.
            DataSite.Execute(Erp, @"IF NOT EXISTS (SELECT 1 FROM CONT_MOVIMENTACAO WHERE CD_EMPENHO = 3617) INSERT INTO CONT_MOVIMENTACAO (CD_CODIGO, CD_EMPENHO, CD_EMPENHOB, CD_EXERCICIO, CD_PRIDEMEX, DT_MOVTO, FL_DEPRET, FL_TIPO, VL_MOVIMENTO)
                VALUES (3617, 3617, 0, 2026, 1, '2026-03-17', 'R', 'E', 300.75), (3618, 3617, 0, 2026, 1, '2026-03-17', 'D', 'E', 50)");
            // The settled row shows the commitment, the settlement number, the supplier, the
            // description and the amount.
            Assert.Contains("3617 1 FORNECEDOR 3617 LTDA NF 3617 400,25", Despesas("Liquidadas").Text);
            // a payment is a withdrawal ('R'); a return ('D') counts against it
            var pagas = Despesas("Pagas").Text;
            Assert.Contains("3617 FORNECEDOR 3617 LTDA 11.111.111/0001-17 300,75", pagas);
            Assert.Contains("3617 FORNECEDOR 3617 LTDA 11.111.111/0001-17 -50,00", pagas);
        }

        [Fact]
        public void HomePageOffersDaysUpToThePublicationDate()
        {
            // The 2025 database gets its own publication date, and it bounds the home page's lists
            // for that year.
            DataSite.Execute("Contabilidade2025", "IF NOT EXISTS (SELECT 1 FROM CONTPARAMETROS WHERE CD_PARAMETRO = 'DATAPARAPUBLICACAOBD') INSERT INTO CONTPARAMETROS (CD_EXERCICIO, CD_PARAMETRO, CD_PRIDEMEX, DS_VALOR) VALUES (2025, 'DATAPARAPUBLICACAOBD', 1, '15/03/2025')");
            var visitor = new OldPortalVisitor();
            visitor.Get("Default.aspx");
            // Choosing the year posts back and refills the months; choosing the month posts back
            // and refills the days.
            visitor.Post("Default.aspx", new Dictionary<string, string> { { "ddlExercicio", "2025" } }, "ddlExercicio");
            // The last month offered is the month of the stored date.
            Assert.Equal("Março", Ultima(visitor, "ddlMes"));
            visitor.Post("Default.aspx", new Dictionary<string, string> { { "ddlMes", "Março" } }, "ddlMes");
            // The last day offered is the day of the stored date.
            Assert.Equal("15", Ultima(visitor, "ddlDia"));
        }

        [Fact]
        public void AdminRenamesTheClientKeepingItsYears()
        {
            // The name is saved before the change so that finally can write it back directly.
            var cliente = DataSite.Scalar<string>(Trans, "SELECT nm_Cliente FROM TransBanco");
            var admin = Administrador();
            admin.Get("Admin/Banco.aspx");
            // "Editar$0" edits the first row of the client grid.
            admin.Post("Admin/Banco.aspx", new Dictionary<string, string>(), "ctl00$ContentPlaceHolder1$gridView", "Editar$0");
            admin.Get("Admin/BancoCad.aspx");
            try
            {
                admin.Post("Admin/BancoCad.aspx", new Dictionary<string, string> { { "txtNomeCliente", "Cliente 036" } }, "btnSalvar");
                Assert.Contains("Dados salvos com sucesso", admin.Text);
                admin.Get("Admin/Banco.aspx");
                // The grid row shows both years of the client next to its new name, so renaming
                // left the years in place.
                Assert.Contains("2025 2026 Cliente 036", admin.Text);
            }
            finally
            {
                // The old name is restored through SQL, so the restore does not depend on the
                // pages working.
                DataSite.Execute(Trans, "UPDATE TransBanco SET nm_Cliente = @cliente", new { cliente });
            }
        }

        [Fact]
        public void AdminFormsLeaveTheirRequiredFieldsToTheBrowsersValidation()
        {
            // the save handlers do not ask Page.IsValid: the validators check in the browser
            var admin = Administrador();
            foreach (var pagina in new[] { "UsuarioCad", "TipoDocumentoCad", "BancoCad", "DocumentoCad" })
            {
                var body = admin.Get("Admin/" + pagina + ".aspx").Body;
                // Each form is checked for the browser-side validation hooks: the WebForm_OnSubmit
                // handler, the required-field evaluation function and the validator list.
                Assert.Contains("onsubmit=\"javascript:return window.WebForm_OnSubmit();\"", body);
                Assert.Contains("RequiredFieldValidator1.evaluationfunction = \"RequiredFieldValidatorEvaluateIsValid\"", body);
                Assert.Contains("var Page_Validators", body);
            }
        }

        [Fact]
        public void AdminLoginRefusesAWrongPasswordAndLogoffEndsTheSession()
        {
            var visitor = new OldPortalVisitor();
            visitor.Get("Admin/Default.aspx");
            // Button3 submits the login form, first with a wrong password.
            visitor.Post("Admin/Default.aspx", new Dictionary<string, string> { { "txtLogin", "cecamportal" }, { "txtSenha", "errada" } }, "Button3");
            Assert.Contains("Login / Senha Inválidos", visitor.Text);
            visitor.Post("Admin/Default.aspx", new Dictionary<string, string> { { "txtLogin", "cecamportal" }, { "txtSenha", "admin" } }, "Button3");
            // The correct password redirects to the admin home page.
            Assert.Equal("/Admin/Principal.aspx", visitor.Page.Location);

            visitor.Get("Admin/Logoff.aspx");
            // After logoff, the admin home page redirects back to the login page.
            Assert.Equal("/Admin/Default.aspx", visitor.Get("Admin/Principal.aspx").Location);
        }

        [Fact]
        public void AdminPublishesAPdfUpToThePublicationDateAndVisitorsDownloadIt()
        {
            // Eight hex digits of a new GUID give each run its own type name.
            var tipo = "Tipo " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var admin = Administrador();
            admin.Get("Admin/TipoDocumentoCad.aspx");
            admin.Post("Admin/TipoDocumentoCad.aspx", new Dictionary<string, string> { { "txtTipo", tipo } }, "btnSalvar");
            admin.Get("Admin/DocumentoCad.aspx");
            // The upload sends a small file that starts with the PDF signature.
            admin.Upload("Admin/DocumentoCad.aspx", "uplImage", tipo + ".pdf", Encoding.ASCII.GetBytes("%PDF-1.4 036"), "ASPxButton1");
            Assert.Contains("Upload realizado com Sucesso", admin.Text);
            var documento = new Dictionary<string, string> { { "ddlTipoDocumento", tipo }, { "txtNmDoc", "Edital " + tipo }, { "ddlDataDoc", "01/01/2027" } };
            admin.Post("Admin/DocumentoCad.aspx", documento, "btnSalvar");
            // A document date after the publication date is refused, and the message shows the
            // limit.
            Assert.Contains("Data Documento é maior que a permitida: 31/12/2026", admin.Text);
            documento["ddlDataDoc"] = "10/03/2026";
            admin.Post("Admin/DocumentoCad.aspx", documento, "btnSalvar");
            Assert.Contains("Dados Cadastrados com sucesso", admin.Text);

            var visitor = new OldPortalVisitor();
            visitor.Get("Default.aspx");
            // Type, year and month are each posted on their own, in this order, each naming its
            // dropdown as the event target.
            foreach (var escolha in new[] { new[] { "ddlTipoDocumento", tipo }, new[] { "ddlExercicioTipo", "2026" }, new[] { "ddlMesTipo", "Março" } })
                visitor.Post("Default.aspx", new Dictionary<string, string> { { escolha[0], escolha[1] } }, escolha[0]);
            // The day is then sent with Button1, and the list is fetched from Download.aspx.
            visitor.Post("Default.aspx", new Dictionary<string, string> { { "ddlDiaTipo", "10" } }, "Button1");
            visitor.Get("Download.aspx");
            Assert.Contains("Edital " + tipo + " 10/03/2026", visitor.Text);
            // the link leads to the uploaded file in ~/Admin/PDF/ of the site
            var link = Regex.Match(visitor.Page.Body, "href=\"(Admin/PDF/[^\"]+)\"").Groups[1].Value;
            Assert.Equal("%PDF-1.4 036", System.IO.File.ReadAllText(System.IO.Path.Combine(Site.SiteHost.OldPortal.PhysicalPath, link)));

            // renamed without a new file, the document keeps its file; the visitor's list shows it again
            admin.Get("Admin/Documento.aspx");
            // The document row is found by its name, and its Editar command opens the edit form.
            admin.Post("Admin/Documento.aspx", new Dictionary<string, string>(), "ctl00$ContentPlaceHolder1$gridView", "Editar$" + Linha(admin, "Edital " + tipo));
            admin.Get("Admin/DocumentoCad.aspx");
            // Only the name and the date are posted, with no file, and the assertions below check
            // that the link is unchanged.
            admin.Post("Admin/DocumentoCad.aspx", new Dictionary<string, string> { { "txtNmDoc", "Aviso " + tipo }, { "ddlDataDoc", "10/03/2026" } }, "btnSalvar");
            Assert.Contains("Dados Cadastrados com sucesso", admin.Text);
            visitor.Get("Download.aspx");
            Assert.Contains("Aviso " + tipo + " 10/03/2026", visitor.Text);
            Assert.Contains("href=\"" + link + "\"", visitor.Page.Body);

            // a type in use stays; once its document is gone it can be deleted
            admin.Get("Admin/TipoDocumento.aspx");
            // Deleting the type while a document still uses it is refused.
            admin.Post("Admin/TipoDocumento.aspx", new Dictionary<string, string>(), "ctl00$ContentPlaceHolder1$gridView", "Excluir$" + Linha(admin, tipo));
            Assert.Contains("Este item não pode ser excluído", admin.Text);
            admin.Get("Admin/Documento.aspx");
            // In the document grid, the row whose cell matches the type name is the document's
            // row, and it is deleted first.
            admin.Post("Admin/Documento.aspx", new Dictionary<string, string>(), "ctl00$ContentPlaceHolder1$gridView", "Excluir$" + Linha(admin, tipo));
            admin.Get("Admin/TipoDocumento.aspx");
            // With no document left, the type's deletion succeeds and its name disappears from the
            // grid.
            admin.Post("Admin/TipoDocumento.aspx", new Dictionary<string, string>(), "ctl00$ContentPlaceHolder1$gridView", "Excluir$" + Linha(admin, tipo));
            Assert.DoesNotContain(tipo, admin.Text);
        }

        [Fact]
        public void AdminAddsAUserWhoSignsInWithTheSha1StoredPassword()
        {
            // A GUID-derived login keeps each run's user distinct.
            var login = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var admin = Administrador();
            admin.Get("Admin/UsuarioCad.aspx");
            admin.Post("Admin/UsuarioCad.aspx", new Dictionary<string, string> { { "txtLoginCad", login }, { "txtSenhaCad", "s3nha036" } }, "btnSalvar");
            // The expected value is the SHA-1 of the UTF-8 bytes, written as upper-case hex with
            // two digits per byte.
            var sha1 = string.Concat(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes("s3nha036")).Select(b => b.ToString("X2")));
            Assert.Equal(sha1, DataSite.Scalar<string>(Trans, "SELECT pw_Senha FROM TRANSUsuario WHERE nm_Usuario = @login", new { login }));
            // The new user signs in through the same admin login and reaches the admin home page.
            Assert.Equal("/Admin/Principal.aspx", Administrador(login, "s3nha036").Page.Location);

            admin.Get("Admin/Usuario.aspx");
            // The user is deleted through the grid, and the count then confirms that no row is
            // left.
            admin.Post("Admin/Usuario.aspx", new Dictionary<string, string>(), "ctl00$ContentPlaceHolder1$gridView", "Excluir$" + Linha(admin, login));
            Assert.Equal(0, DataSite.Scalar<int>(Trans, "SELECT COUNT(*) FROM TRANSUsuario WHERE nm_Usuario = @login", new { login }));
        }

        [Fact]
        public void AccountPagesRegisterSignInAndChangeThePassword()
        {
            var usuario = "c" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var visitor = new OldPortalVisitor();
            visitor.Get("Account/Register.aspx");
            // Registering answers with a redirect (302).
            visitor.Post("Account/Register.aspx", new Dictionary<string, string> { { "UserName", usuario }, { "$Password", "segredo1" }, { "ConfirmPassword", "segredo1" }, { "Email", usuario + "@localhost" } }, "StepNextButtonButton");
            Assert.Equal(302, visitor.Page.Status);

            visitor = Conta(usuario, "errada1");
            Assert.Contains("Login ou senha inválidos", visitor.Text);
            visitor = Conta(usuario, "segredo1");
            // A correct sign-in redirects to the site's home page.
            Assert.Equal("/Default.aspx", visitor.Page.Location);
            visitor.Get("Account/ChangePassword.aspx");
            visitor.Post("Account/ChangePassword.aspx", new Dictionary<string, string> { { "CurrentPassword", "segredo1" }, { "$NewPassword", "segredo2" }, { "ConfirmNewPassword", "segredo2" } }, "ChangePasswordPushButton");
            // Only the new password now signs in.
            Assert.Equal("/Default.aspx", Conta(usuario, "segredo2").Page.Location);
        }

        [Fact]
        public void AboutListsThe2013PaymentsAndTheScratchPagesDrawTheirGroups()
        {
            // Supplier, commitment and payment are seeded in the 2013 accounting database, which
            // About.aspx reads.
            DataSite.Execute("Contabilidade2013", @"IF NOT EXISTS (SELECT 1 FROM CONTEMPENHOS WHERE CD_EMPENHO = 1301) INSERT INTO CONTEMPENHOS (CD_PRIDEMEX, CD_EXERCICIO, CD_ENTIDADE, CD_EMPENHO, CD_EMPENHOB, CD_FORNECEDOR, DT_EMISSAO, FL_TIPO, VL_EMPENHO)
                VALUES (1, 2013, 3, 1301, 0, 1301, '2013-01-05', 1, 123.45)");
            DataSite.Execute("Contabilidade2013", "IF NOT EXISTS (SELECT 1 FROM CONTFORNECEDORES WHERE CD_FORNECEDOR = 1301) INSERT INTO CONTFORNECEDORES (CD_PRIDEMEX, CD_EXERCICIO, CD_FORNECEDOR, DS_NOME, DS_CGC) VALUES (1, 2013, 1301, 'FORNECEDOR 2013', '1')");
            DataSite.Execute("Contabilidade2013", @"IF NOT EXISTS (SELECT 1 FROM CONT_MOVIMENTACAO WHERE CD_EMPENHO = 1301) INSERT INTO CONT_MOVIMENTACAO (CD_CODIGO, CD_EMPENHO, CD_EMPENHOB, CD_EXERCICIO, CD_PRIDEMEX, DT_MOVTO, FL_DEPRET, FL_TIPO, VL_MOVIMENTO)
                VALUES (1301, 1301, 0, 2013, 1, '2013-01-10', 'R', 'E', 123.45)");
            var visitor = new OldPortalVisitor();
            Assert.Contains("FORNECEDOR 2013", visitor.Get("About.aspx").Body);
            // The WebForm pages are checked only for opening, one by its content and one by its
            // status.
            Assert.Contains("Brasil", visitor.Get("WebForm1.aspx").Body);
            Assert.Equal(200, visitor.Get("WebForm2.aspx").Status);
        }

        /// <summary>Committed expense 3617 of entity 36 on 17/03/2026, with its item, resource link and cost centre.</summary>
        private static void Empenho()
        {
            // Every insert is guarded, so this can be called by several tests and on every run.
            // All amounts agree: 2 × 350,25 = 700,50 for the item, the resource link and the cost
            // centre alike.
            DataSite.Execute(Erp, @"IF NOT EXISTS (SELECT 1 FROM CONTEMPENHOS WHERE CD_EMPENHO = 3617) INSERT INTO CONTEMPENHOS (CD_PRIDEMEX, CD_EXERCICIO, CD_ENTIDADE, CD_EMPENHO, CD_EMPENHOB, CD_FICHADESP, CD_FORNECEDOR, DT_EMISSAO, FL_TIPO, VL_EMPENHO, DS_PROCESSO, NR_LICITACAO)
                VALUES (1, 2026, 36, 3617, 0, 36, 3617, '2026-03-17', 1, 700.5, 'PROC 3617', '015')");
            DataSite.Execute(Erp, "IF NOT EXISTS (SELECT 1 FROM CONTFORNECEDORES WHERE CD_FORNECEDOR = 3617) INSERT INTO CONTFORNECEDORES (CD_PRIDEMEX, CD_EXERCICIO, CD_FORNECEDOR, DS_NOME, DS_CGC) VALUES (1, 2026, 3617, 'FORNECEDOR 3617 LTDA', '11.111.111/0001-17')");
            DataSite.Execute(Erp, @"IF NOT EXISTS (SELECT 1 FROM CONTITENSEMPENHO WHERE CD_EMPENHO = 3617) INSERT INTO CONTITENSEMPENHO (CD_PRIDEMEX, CD_EXERCICIO, CD_EMPENHO, CD_EMPENHOB, CD_SEQUENCIA, QT_QUANTIDADE, DS_UNIDADE, DS_DESCRICAO, VL_UNITARIO, VL_TOTAL)
                VALUES (1, 2026, 3617, 0, '1', 2, 'UN', 'CADEIRA 3617', 350.25, 700.5)");
            DataSite.Execute(Erp, "IF NOT EXISTS (SELECT 1 FROM CONTVINCULOS WHERE CD_VINCULO = 3617) INSERT INTO CONTVINCULOS (CD_VINCULO, DS_VINCULO, CD_ENTIDADE) VALUES (3617, 'TESOURO 3617', 36)");
            DataSite.Execute(Erp, "IF NOT EXISTS (SELECT 1 FROM CONTVINCULOSEMPENHO WHERE CD_EMPENHO = 3617) INSERT INTO CONTVINCULOSEMPENHO (CD_PRIDEMEX, CD_EXERCICIO, CD_EMPENHO, CD_EMPENHOB, CD_VINCULO, VL_VINCULADO) VALUES (1, 2026, 3617, 0, 3617, 700.5)");
            DataSite.Execute(Erp, "IF NOT EXISTS (SELECT 1 FROM CONTCENTROCUSTO WHERE CD_CCUSTO = 3617) INSERT INTO CONTCENTROCUSTO (CD_CCUSTO, DS_CCUSTO) VALUES (3617, 'SAUDE 3617')");
            DataSite.Execute(Erp, "IF NOT EXISTS (SELECT 1 FROM CONTCCUSTOEMPENHO WHERE CD_EMPENHO = 3617) INSERT INTO CONTCCUSTOEMPENHO (CD_CCUSTO, CD_EMPENHO, CD_EMPENHOB, VL_CCUSTOEMP) VALUES (3617, 3617, 0, 700.5)");
        }

        private static OldPortalVisitor Despesas(string tipo = "Empenhadas")
        {
            // The expense section's controls carry no suffix, and tipo picks the grid shown
            // (Empenhadas, Liquidadas or Pagas).
            var visitor = Dia("", "17", tipo);
            Assert.Equal("/resultadoDespesa.aspx", visitor.Page.Location);
            visitor.Get("resultadoDespesa.aspx");
            return visitor;
        }

        /// <summary>A new visitor on the home page who picks 2026, March and the day in the expense
        /// ("") or revenue ("Receita") section and sends it.</summary>
        private static OldPortalVisitor Dia(string secao, string dia, string tipo)
        {
            var visitor = new OldPortalVisitor();
            visitor.Get("Default.aspx");
            // The section string is appended to each control name, for example
            // "ddlExercicioReceita" for revenue.
            visitor.Post("Default.aspx", new Dictionary<string, string> { { "ddlExercicio" + secao, "2026" } }, "ddlExercicio" + secao);
            visitor.Post("Default.aspx", new Dictionary<string, string> { { "ddlMes" + secao, "Março" } }, "ddlMes" + secao);
            var escolha = new Dictionary<string, string> { { "ddlDia" + secao, dia } };
            // Revenue passes null, so no expense type is sent.
            if (tipo != null) escolha["ddlTipoDespesa"] = tipo;
            // The expense section submits with btnEnviar and the revenue section with btnEnviarR.
            visitor.Post("Default.aspx", escolha, secao == "" ? "btnEnviar" : "btnEnviarR");
            return visitor;
        }

        /// <summary>
        /// With no arguments, this signs in as the seed's administrator.
        /// </summary>
        private static OldPortalVisitor Administrador(string login = "cecamportal", string senha = "admin")
        {
            var visitor = new OldPortalVisitor();
            visitor.Get("Admin/Default.aspx");
            visitor.Post("Admin/Default.aspx", new Dictionary<string, string> { { "txtLogin", login }, { "txtSenha", senha } }, "Button3");
            return visitor;
        }

        private static OldPortalVisitor Conta(string usuario, string senha)
        {
            var visitor = new OldPortalVisitor();
            visitor.Get("Account/Login.aspx");
            visitor.Post("Account/Login.aspx", new Dictionary<string, string> { { "UserName", usuario }, { "$Password", senha } }, "LoginButton");
            return visitor;
        }

        /// <summary>The last option of the list whose name ends with the given one.</summary>
        private static string Ultima(OldPortalVisitor visitor, string nome)
        {
            // The match starts at the first place the name is followed by a quote and, with
            // Singleline, runs to the first closing select tag after it; the quote keeps "ddlMes"
            // from matching "ddlMesTipo".
            var lista = Regex.Match(visitor.Page.Body, nome + "\"[^>]*>.*?</select>", RegexOptions.Singleline).Value;
            // The options carry their values in data-v attributes, and the last one is returned.
            return Regex.Matches(lista, "data-v=\"([^\"]*)\"").Cast<Match>().Last().Groups[1].Value;
        }

        /// <summary>The index of the grid row that shows the text (the header row not counted).</summary>
        private static int Linha(OldPortalVisitor visitor, string texto)
        {
            // Rows before the first one containing "<th" are skipped, and the header row itself is
            // skipped after them, so 0 is the first data row.
            var rows = Regex.Matches(visitor.Page.Body, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().Select(x => x.Value)
                .SkipWhile(x => !x.Contains("<th")).Skip(1).ToList();
            // The text must fill a whole cell, between ">" and "<"; FindIndex gives -1 when no row
            // has it.
            return rows.FindIndex(x => x.Contains(">" + texto + "<"));
        }
    }
}
