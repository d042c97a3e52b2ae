/*
 * Tests that drive portal pages as a browser would and check the work done by aspects: a grid's
 * delete runs only once its confirm prompt is accepted, values set through [Persist] accessors
 * survive postbacks, and a failing woven query is recorded rather than thrown. Each page test
 * starts a signed-in SiteSession, reads a page, then posts it back with field values and a target;
 * each post starts from the page the previous one returned. The public static "InSite" methods run
 * inside the site through NoSite and return plain strings, sometimes joined with '|', which the
 * tests split. The payroll test writes its own rows to the "Folha" database and removes them
 * before and after.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web;
using Xunit;

namespace Pridemex.Tests.Site
{
    /// <summary>
    /// Jobs that rest on the aspects: values kept by aspects on accessors and fields, dialog
    /// callbacks kept across the confirm, a logged failure of a woven method with an optional
    /// parameter.
    /// </summary>
    public class AspectJobsTests
    {
        /// <summary>
        /// The naming-container prefix put in front of a control id to make its postback name, e.g.
        /// Grade + "grvArquivo" gives "ctl00$cphConteudo$grvArquivo".
        /// </summary>
        private const string Grade = "ctl00$cphConteudo$";

        /// <summary>
        /// Runs the steps behind the licence check as a signed-in administrator.
        /// </summary>
        private static void ComoAdministrador(Action<SiteSession> passos)
        {
            // The session is made from the site that SiteHost.Behind hands over, so every step
            // runs against that site as the administrator.
            SiteHost.Behind(site => passos(SiteSession.Admin(site)));
        }

        private static Dictionary<string, string> Argumento(string argumento)
        {
            // The grid commands read their command from the postback argument, e.g.
            // Argumento("SORT|2") posts __EVENTARGUMENT as "SORT|2".
            return new Dictionary<string, string> { { "__EVENTARGUMENT", argumento } };
        }

        /// <summary>
        /// A fresh view of the page with the grid sorted by the column.
        /// </summary>
        private static SiteResponse Ordenada(SiteSession visitor, string pagina, string grade, int coluna)
        {
            // Makes two requests: a fresh Get, then a postback to the grid with "SORT|" and the
            // column, e.g. column 2 gives "SORT|2".
            return visitor.Post(pagina, visitor.Get(pagina), Argumento("SORT|" + coluna), Grade + grade);
        }

        /// <summary>
        /// The visible index of the grid row that shows the text.
        /// </summary>
        private static string Linha(string body, string texto)
        {
            // Matches a data-vi index, then text that never crosses a closing </tr>, up to an
            // element whose whole content is the text, so the index belongs to the same row. When
            // nothing matches, the result is an empty string and the command is posted with no
            // index.
            return Regex.Match(body, "data-vi=\"(\\d+)\">(?:(?!</tr>).)*?>" + Regex.Escape(texto) + "<", RegexOptions.Singleline).Groups[1].Value;
        }

        /// <summary>
        /// Picks the option of a list (an auto-postback list posts back on its own).
        /// </summary>
        private static SiteResponse Escolher(SiteSession visitor, string pagina, SiteResponse page, string lista, string valor)
        {
            // Finds the list whose name ends with "$" and the list id, then the first option
            // before its </select> whose data-v equals the given value, and takes that option's
            // numeric value. The posted value and the data-v key can differ, so tests pass keys
            // such as a screen or record id.
            var opcao = Regex.Match(page.Body, "\\$" + lista + "\"(?:(?!</select>).)*?<option value=\"(\\d+)\" data-v=\"" + valor + "\"", RegexOptions.Singleline).Groups[1].Value;
            // The list itself is the target, so its own postback runs and the page comes back
            // refilled.
            return visitor.Post(pagina, page, new Dictionary<string, string> { { lista, opcao } }, Grade + lista);
        }

        /// <summary>
        /// Runs the grid command on the row that shows the text, and confirms the prompt it opens.
        /// </summary>
        private static SiteResponse Confirmar(SiteSession visitor, string pagina, SiteResponse page, string grade, string comando, string texto)
        {
            // The row index is appended to the command, e.g. "DELETEROW|" and row 3 give
            // "DELETEROW|3".
            page = visitor.Post(pagina, page, Argumento(comando + Linha(page.Body, texto)), Grade + grade);
            // The command must not have run yet. The page has to carry the dialog's field at 1 and
            // a message starting with "Confirma" before anything is confirmed.
            Assert.Contains("name=\"ctl00$msdDialog$ppuMessage\" value=\"1\"", page.Body);
            Assert.StartsWith("Confirma", Mensagem(page));
            // The confirm is posted with no values of its own. The command runs only through the
            // callback kept from the earlier post.
            return visitor.Post(pagina, page, new Dictionary<string, string>(), "btnMsgConfirm");
        }

        /// <summary>
        /// The text of the message dialog.
        /// </summary>
        private static string Mensagem(SiteResponse page)
        {
            // Takes the label's inner HTML up to the first </span> and decodes it. The result is
            // an empty string when the label is absent.
            return System.Net.WebUtility.HtmlDecode(Regex.Match(page.Body, "<span id=\"ctl00_msdDialog_lblMessage\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);
        }

        private static string NoSite(string metodo)
        {
            // Runs the named public static method of this class inside the site and returns its
            // result as a string. Callers pass nameof, so a rename keeps the name in step.
            return SiteHost.Current.Run(typeof(AspectJobsTests).FullName, metodo);
        }

        [Fact]
        public void TipoArquivoDeleteRunsOnConfirm()
        {
            ComoAdministrador(visitor =>
            {
                const string pagina = "Pages/Arquivo/wfTipoArquivo.aspx";
                // The Guid makes the name unique to this run, so the row found and the absence
                // checked later belong only to this record.
                var nome = "0 tipo aspecto " + Guid.NewGuid().ToString("N");
                visitor.Post(pagina, visitor.Get(pagina), new Dictionary<string, string> { { "txtTipoArquivo", nome } }, "btnSalvarTipoArquivo");

                // The row is looked up in a fresh sorted view, not in the page returned by the
                // save.
                var page = Confirmar(visitor, pagina, Ordenada(visitor, pagina, "grvTipoArquivo", 2), "grvTipoArquivo", "DELETEROW|", nome);

                Assert.Equal(200, page.Status);
                // Absence is checked on a new sorted view, so it reflects what is stored, not only
                // the confirm response.
                Assert.DoesNotContain(nome, Ordenada(visitor, pagina, "grvTipoArquivo", 2).Body);
            });
        }
    
        /// <summary>
        /// A file type of the screen "Outras Informações" (made once).
        /// </summary>
        private static TipoArquivo TipoDeArquivo(string nome)
        {
            var tipos = FacadeFactory.Current.GetTipoArquivo();
            // Looks the type up by name among the types of this screen and makes it only when none
            // exists, so repeated runs reuse one record.
            var tipo = tipos.ListarPorTela((int)EnumTela.OutrasInformacoes).FirstOrDefault(x => x.DesTipoArquivo == nome);
            if (tipo == null)
            {
                tipo = new TipoArquivo { DesTipoArquivo = nome, IdTela = (int)EnumTela.OutrasInformacoes };
                tipos.Salvar(tipo);
            }
            return tipo;
        }

        public static int TipoInSite()
        {
            // Runs inside the site; NoSite hands the id back as text, which the test uses as a
            // list option's data-v.
            return TipoDeArquivo("0 tipo aspecto cadastro").Id;
        }

        /// <summary>
        /// A file of a type of its own with one uploaded item: "type id|file id|item name".
        /// </summary>
        public static string ArquivoComItemInSite()
        {
            var tipo = TipoDeArquivo("0 tipo aspecto itens");
            var arquivos = FacadeFactory.Current.GetArquivo();
            // the files of earlier runs go, so the public grid of the screen keeps room on its one page
            arquivos.ListarPorTipoArquivo(tipo.Id).ToList().ForEach(x => arquivos.Excluir(x.Id));
            // IsExibir is set so the file shows on the screen's public grid.
            var arquivo = new Arquivo { DesArquivo = "0 arquivo aspecto " + Guid.NewGuid().ToString("N"), IdTipoArquivo = tipo.Id, IsExibir = true };
            arquivos.Salvar(arquivo);
            // The item file name is unique under the application's Arquivos folder. The full path
            // is what the test later looks for in the page.
            var item = new ArquivoItem { IdArquivo = arquivo.Id, NomArquivoItem = System.Web.HttpRuntime.AppDomainAppPath + "Arquivos/item-" + Guid.NewGuid().ToString("N") + ".txt" };
            // The stored content is a single byte.
            arquivos.SalvarItem(item, new MemoryStream(new byte[] { 65 }));
            // Fails inside the site with the facade's own message when saving the item went wrong.
            Assert.True(arquivos.Resultado.IsSucesso, arquivos.Resultado.GetMensagem());
            // Returned as "type id|file id|item name"; the test splits it in that order.
            return tipo.Id + "|" + arquivo.Id + "|" + item.NomArquivoItem;
        }

        [Fact]
        public void ArquivoDeleteRunsOnConfirm()
        {
            ComoAdministrador(visitor =>
            {
                const string pagina = "Pages/wfArquivo.aspx";
                var tipo = NoSite(nameof(TipoInSite));
                var nome = "0 arquivo aspecto " + Guid.NewGuid().ToString("N");
                // The screen is chosen first and the type second. Each choice posts back, and the
                // next one starts from the page it returned.
                var page = Escolher(visitor, pagina, visitor.Get(pagina), "cbxTela", ((int)EnumTela.OutrasInformacoes).ToString());
                page = Escolher(visitor, pagina, page, "cbxTipoArquivo", tipo);
                page = visitor.Post(pagina, page, new Dictionary<string, string> { { "txtArquivo", nome } }, "btnSalvarArquivo");
                // On failure, the dialog text is shown as the assertion message.
                Assert.True(page.Body.Contains(nome), Mensagem(page));

                page = Confirmar(visitor, pagina, page, "grvArquivo", "DELETEROW|", nome);

                Assert.Equal(200, page.Status);
                // Here the confirm response itself is checked, since the grid shows on the same
                // page.
                Assert.DoesNotContain(nome, page.Body);
            });
        }

        [Fact]
        public void UploadArquivoItemDeleteRunsOnConfirm()
        {
            ComoAdministrador(visitor =>
            {
                const string pagina = "Pages/wfUploadArquivo.aspx";
                // ids[0] is the type, ids[1] the file and ids[2] the item's full name.
                var ids = NoSite(nameof(ArquivoComItemInSite)).Split('|');
                // Starts again from a fresh Get each time it is called, choosing screen, type and
                // file in order. The same listing is therefore read before and after the delete.
                Func<SiteResponse> itens = () =>
                {
                    var lista = Escolher(visitor, pagina, visitor.Get(pagina), "cbxTela", ((int)EnumTela.OutrasInformacoes).ToString());
                    lista = Escolher(visitor, pagina, lista, "cbxTipoArquivo", ids[0]);
                    return Escolher(visitor, pagina, lista, "cbxArquivo", ids[1]);
                };
                var page = itens();
                Assert.Contains(ids[2], page.Body);

                // The item grid deletes through a custom button, so its command carries EXCLUIR
                // before the row index.
                page = Confirmar(visitor, pagina, page, "grvArquivo", "CUSTOMBUTTON|EXCLUIR|", ids[2]);

                Assert.Equal(200, page.Status);
                Assert.DoesNotContain(ids[2], itens().Body);
            });
        }

        [Fact]
        public void EdicaoTextoPutsBackTheStandardTextOnConfirm()
        {
            ComoAdministrador(visitor =>
            {
                const string pagina = "Pages/wfEdicaoTexto.aspx";
                // Asking for the standard text only opens the prompt; the text is put back by the
                // confirm that follows.
                var page = visitor.Post(pagina, visitor.Get(pagina), new Dictionary<string, string>(), "btnPadraoApresentacao");
                Assert.Contains("name=\"ctl00$msdDialog$ppuMessage\" value=\"1\"", page.Body);

                page = visitor.Post(pagina, page, new Dictionary<string, string>(), "btnMsgConfirm");

                Assert.Equal(200, page.Status);
                // After the confirm, the body holds the opening words of the standard text.
                Assert.Contains("Com objetivo de demonstrar", page.Body);
            });
        }

        public static string GrupoInSite()
        {
            // A unique name keeps this group apart from groups made by other runs.
            var grupo = new Pridemex.Domain.Entities.GrupoUsuario { Nome = "0 grupo aspecto " + Guid.NewGuid().ToString("N"), Descricao = "aspecto", Email = "grupo@localhost", IsAtivo = true };
            var facade = Pridemex.Domain.Facade.DomainFactory.Current.GetUsuario();
            facade.SalvarGrupo(grupo);
            Assert.True(facade.Resultado.IsSucesso, facade.Resultado.GetMensagem());
            return grupo.Nome;
        }

        /// <summary>Inside the site: how many of two new groups and the others a paged listing of
        /// one group per page gives.</summary>
        public static string GrupoPaginadoInSite()
        {
            var facade = Pridemex.Domain.Facade.DomainFactory.Current.GetUsuario();
            // Two groups are made so that at least two exist when the one-per-page listing is
            // asked for.
            var grupos = new[] { 1, 2 }.Select(x => new Pridemex.Domain.Entities.GrupoUsuario { Nome = "grupo pagina " + Guid.NewGuid().ToString("N"), Descricao = "pagina", Email = "grupo@localhost", IsAtivo = true }).ToList();
            grupos.ForEach(facade.SalvarGrupo);
            try
            {
                // Asks for page 1 with a size of 1; with two or more groups present, a listing
                // that keeps to the size returns a count of 1.
                var lista = (Pridemex.Foundation.Core.IObjectDataList<Pridemex.Domain.Entities.GrupoContract>)facade.ListarGrupoPaginado(
                    new Pridemex.Foundation.Core.ObjectDataList { Pagination = new Pridemex.Foundation.Core.DataPagination { Page = 1, Size = 1 } });
                return lista.DataList.Count.ToString();
            }
            finally
            {
                // Both groups are deleted even when the listing throws.
                grupos.ForEach(x => facade.ExcluirGrupo(x.Id));
            }
        }

        [Fact]
        public void UserGroupDeleteRunsOnConfirm()
        {
            ComoAdministrador(visitor =>
            {
                const string pagina = "Shared/Identity/wfUserGroup.aspx";
                var nome = NoSite(nameof(GrupoInSite));

                var page = Confirmar(visitor, pagina, Ordenada(visitor, pagina, "grvConsulta", 2), "grvConsulta", "DELETEROW|", nome);

                Assert.Equal(200, page.Status);
                Assert.DoesNotContain(nome, Ordenada(visitor, pagina, "grvConsulta", 2).Body);
                // the paged listing keeps to the page size it is given
                Assert.Equal("1", NoSite(nameof(GrupoPaginadoInSite)));
            });
        }

        /// <summary>
        /// A user with a recovery key, as the mailed link carries them: "id|key".
        /// </summary>
        public static string RecuperacaoInSite()
        {
            var facade = Pridemex.Domain.Facade.DomainFactory.Current.GetUsuario();
            // An Id of 0 is taken as "no such user", and the user is made only then. The id is
            // read again afterwards.
            if (facade.Obter("teste.recupera").Id == 0)
            {
                facade.Salvar(new Pridemex.Domain.Entities.Usuario { Login = "teste.recupera", Senha = "senha123", ConfirmaSenha = "senha123", Nome = "Teste", Sobrenome = "Recupera", Email = "teste.recupera@localhost" });
            }
            var id = facade.Obter("teste.recupera").Id;
            // Returns "id|key". A new key is made on every call.
            return id + "|" + facade.GerarChaveRecuperacaoSenha(id);
        }

        [Fact]
        public void RecoverPasswordLinkSavesTheNewPassword()
        {
            ComoAdministrador(_ =>
            {
                var link = NoSite(nameof(RecuperacaoInSite)).Split('|');
                var senha = "Nova" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // A session that is not signed in, like someone opening the mailed link.
                var visitor = new SiteSession(SiteHost.Current);
                const string pagina = "Shared/Identity/wfRecoverPassword.aspx";
                // The key goes in the query string, so it is escaped.
                var page = visitor.Get(pagina, "uid=" + link[0] + "&token=" + Uri.EscapeDataString(link[1]));
                page = visitor.Post(pagina, page, new Dictionary<string, string> { { "txtNovaSenha", senha }, { "txtConfirmarSenha", senha } }, "btnSalvar");
                Assert.Equal(200, page.Status);
                Assert.Contains("Operação realizada com sucesso", Mensagem(page));

                // A new session, so the login starts without the cookies of the recovery visit.
                visitor = new SiteSession(SiteHost.Current);
                var login = visitor.Get("Shared/Identity/wfLogin.aspx");
                var entrar = visitor.Post("Shared/Identity/wfLogin.aspx", login, new Dictionary<string, string> { { "txtLogin", "teste.recupera" }, { "txtSenha", senha } }, "btnEntrar");
                // A 302 redirect from the login page is taken as a successful sign-in with the new
                // password.
                Assert.Equal(302, entrar.Status);
            });
        }

        /// <summary>
        /// Fixed codes for the company, the two positions and the two employees. They are passed as
        /// SQL parameters, and the cleanup deletes by them.
        /// </summary>
        private const int Empresa = 999973, Fiscal = 97302, Auditor = 97303, Ana = 973021, Rui = 973031;

        private static void Folha(string sql)
        {
            // Every statement receives all five values as named parameters and uses only the ones
            // it needs.
            Pridemex.Tests.Data.DataSite.Execute("Folha", sql, new { Empresa, Fiscal, Auditor, Ana, Rui });
        }

        private static void LimparFolha()
        {
            Folha("DELETE FROM FOLHPARAMETROS WHERE CD_PRIDEMEX = @Empresa");
            Folha("DELETE FROM FOLHCARGOFUNCAO WHERE CD_CARGOFUNCAO IN (@Fiscal, @Auditor)");
            Folha("DELETE FROM FOLHFUNCIONARIO WHERE CD_FUNCIONARIO IN (@Ana, @Rui)");
            Folha("DELETE FROM FOLHFUNCMOVTOCONSOLIDADO WHERE CD_PRIDEMEX = @Empresa");
        }

        /// <summary>
        /// The page keeps its lists and the search state in properties whose accessors carry
        /// [Persist]: the typed position filters the search, and Detalhes finds the row.
        /// </summary>
        [Fact]
        public void FolhaPorCargoKeepsTheTypedPositionAndShowsItsDetails()
        {
            // Runs first to clear rows a failed earlier run may have left, and again in the
            // finally block.
            LimparFolha();
            try
            {
                // the payroll is open at April 2030: March 2030 is closed
                Folha("INSERT INTO FOLHPARAMETROS (CD_PARAMETRO, CD_PRIDEMEX, DS_VALOR) VALUES ('ANOEXERCICIO', @Empresa, '2030'), ('MESEXERCICIO', @Empresa, '4')");
                Folha("INSERT INTO FOLHCARGOFUNCAO (CD_CARGOFUNCAO, DS_CARGOFUNCAO) VALUES (@Fiscal, 'FISCAL ASPECTO'), (@Auditor, 'AUDITOR ASPECTO')");
                Folha("INSERT INTO FOLHFUNCIONARIO (CD_FUNCIONARIO, NM_FUNCIONARIO, CD_VINCEMPR) VALUES (@Ana, 'Ana', 1), (@Rui, 'Rui', 1)");
                // Two March 2030 rows, one for each position, so the search can show that the
                // typed position keeps one row and drops the other.
                Folha(@"INSERT INTO FOLHFUNCMOVTOCONSOLIDADO (CD_PRIDEMEX, AA_REFERENCIA, MM_REFERENCIA, CD_FUNCIONARIO, CD_CARGOFUNCAO, FL_ORIGEMCALCULO, VL_SALARIO, VL_PROVENTOS, VL_LIQUIDO)
                        VALUES (@Empresa, 2030, 3, @Ana, @Fiscal, 'CFOLH', 3000, 3500, 2800), (@Empresa, 2030, 3, @Rui, @Auditor, 'CFOLH', 4000, 4500, 3800)");

                ComoAdministrador(visitor =>
                {
                    const string pagina = "Pages/wfFolhaPagamentoCargoFuncao.aspx";
                    var page = visitor.Get(pagina);
                    // The year list is posted by its option value; the option is found by its
                    // data-v of 2030.
                    var ano = Regex.Match(page.Body, "<option value=\"(\\d+)\" data-v=\"2030\"").Groups[1].Value;
                    // The typed position code filters the search. Its row must appear and the
                    // other position's row must not.
                    page = visitor.Post(pagina, page, new Dictionary<string, string> { { "cbxExercicio", ano }, { "cbxMes", "2" }, { "txtValueField", Fiscal.ToString() } }, "btnPesquisar");
                    Assert.Contains("FISCAL ASPECTO", page.Body);
                    Assert.DoesNotContain("AUDITOR ASPECTO", page.Body);

                    // DETALHES on row 0, the one row the filtered search left.
                    page = visitor.Post(pagina, page, Argumento("CUSTOMBUTTON|DETALHES|0"), Grade + "gvwFolhaPagamentoCargoFuncao");
                    Assert.Equal(200, page.Status);
                    Assert.Contains("Quantidade:", page.Body);
                });
            }
            finally
            {
                LimparFolha();
            }
        }

        /// <summary>
        /// A revenue query that fails (a date SQL Server cannot hold) through the woven facade
        /// method with an optional parameter: the failure is recorded and logged with its stack
        /// trace, where Mono ended the whole process.
        /// </summary>
        [Fact]
        public void ReceitaQueryThatFailsIsRecordedInsteadOfEndingTheProcess()
        {
            var site = SiteHost.Current;
            site.Send("Shared/Error/wfError.aspx", null, null, null);
            // The assertions run inside the site, where the woven facade is used.
            site.Run(typeof(AspectJobsTests).FullName, nameof(ReceitaQueryThatFailsInSite));
        }

        public static void ReceitaQueryThatFailsInSite()
        {
            var facade = Pridemex.PortalTransparencia.Web.FacadeFactory.Current.GetReceita();
            // DateTime.MinValue falls before the earliest date the SQL Server datetime type holds,
            // so the query fails with SqlTypeException.
            var lista = facade.PesquisarReceitaOrcamentaria(DateTime.Today.Year, Pridemex.PortalTransparencia.Entities.EnumTipoReceita.Orcamentaria, DateTime.MinValue, DateTime.MinValue, 1);
            // The failure comes back as a null list instead of an exception, and the error is kept
            // among the facade's messages.
            Assert.Null(lista);
            Assert.Contains(facade.Resultado.GetMensagens(), m => m.Erro is System.Data.SqlTypes.SqlTypeException);
        }
    }
}
