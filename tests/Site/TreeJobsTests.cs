/*
 * Exercises the portal's document trees and grids end to end. Each test lifts the licence check
 * with SiteHost.Behind, then posts tree commands as __doPostBack event targets and arguments, the
 * way the rendered links do. Setup and checks that need the site's data layer run inside the
 * site's application domain through SiteHost.Run. Run calls the public static Preparar… and
 * ListarArquivos methods here and returns their text: fields joined with '|' and rows with '\n',
 * which the caller splits again. Every document name starts with "trees-" plus a GUID fragment, so
 * ListarArquivos sees only rows made by these tests and each run's names are distinct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web;
using Xunit;

namespace Pridemex.Tests.Site
{
    /// <summary>
    /// The document trees (admin structure, upload, transfer, public trees), the older public grids
    /// and the screens' tree, driven as a user would.
    /// </summary>
    public class TreeJobsTests
    {
        /// <summary>
        /// NEWNODE| with an empty key adds a root node. UPDATEEDIT puts the name into editor
        /// DXEditor3, and btnSalvar stores the tree.
        /// </summary>
        [Fact]
        public void AnAdministratorCreatesAndRenamesAFolder()
        {
            SiteHost.Behind(site =>
            {
                var admin = SiteSession.Admin(site);
                var nome = "trees-pasta-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Picking RestosAPagar first makes that screen the new folder's IdTela, which is
                // checked just below.
                var page = Tela(admin, "Pages/wfArquivoCadastro.aspx", EnumTela.RestosAPagar);
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "NEWNODE|");
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "UPDATEEDIT", "DXEditor3", nome);
                page = admin.Post("Pages/wfArquivoCadastro.aspx", page, new Dictionary<string, string>(), "btnSalvar");
                // Each row is Id, IdPai, IdTela, Nome, content. Single fails when the name is
                // missing or appears twice.
                var pasta = Linhas(site).Single(x => x[3] == nome);
                // Appending "" turns the enum's number into text, to compare with the split field.
                Assert.Equal((int)EnumTela.RestosAPagar + "", pasta[2]);

                // the row's own edit link, rendered after the save (no stale key)
                var editar = Regex.Match(page.Body, "STARTEDIT\\|(\\d+)&quot;((?!</tr>).)*>" + nome + "</td>", RegexOptions.Singleline).Groups[1].Value;
                // STARTEDIT opens the row whose key was read from the freshly rendered link.
                // UPDATEEDIT then replaces its name.
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "STARTEDIT|" + editar);
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "UPDATEEDIT", "DXEditor3", nome + "-nova");
                page = admin.Post("Pages/wfArquivoCadastro.aspx", page, new Dictionary<string, string>(), "btnSalvar");
                // The row is found by its Id, not by its name, so this shows the rename changed
                // the same row.
                Assert.Equal(nome + "-nova", Linhas(site).Single(x => x[0] == pasta[0])[3]);

                // a subfolder made and renamed there keeps its parent and shows on the public page
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "NEWNODE|" + pasta[0]);
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "UPDATEEDIT", "DXEditor3", nome + "-sub");
                page = admin.Post("Pages/wfArquivoCadastro.aspx", page, new Dictionary<string, string>(), "btnSalvar");
                var sub = Linhas(site).Single(x => x[3] == nome + "-sub");
                // The parent is expanded first, so the subfolder's row is rendered when STARTEDIT
                // names it.
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "EXPAND|" + pasta[0]);
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "STARTEDIT|" + sub[0]);
                page = Arvore(admin, "Pages/wfArquivoCadastro.aspx", page, "tltArquivo", "UPDATEEDIT", "DXEditor3", nome + "-sub2");
                admin.Post("Pages/wfArquivoCadastro.aspx", page, new Dictionary<string, string>(), "btnSalvar");
                // After the rename, IdPai must still be the first folder's Id.
                Assert.Equal(pasta[0], Linhas(site).Single(x => x[0] == sub[0])[1]);
                var visitor = new SiteSession(site);
                // A visitor's public page uses a different tree, tltArquivos. It is expanded by
                // the parent's Id to show the child.
                var publica = Arvore(visitor, "Pages/wfRestosAPagar.aspx", visitor.Get("Pages/wfRestosAPagar.aspx"), "tltArquivos", "EXPAND|" + pasta[0]);
                Assert.Contains(">" + nome + "-sub2<", publica.Body);
            });
        }

        [Fact]
        public void AFileUploadedIntoTheChosenFolderIsStoredThere()
        {
            SiteHost.Behind(site =>
            {
                var admin = SiteSession.Admin(site);
                // PrepararUpload returns "id|name" for a new folder.
                var pasta = site.Run(typeof(TreeJobsTests).FullName, nameof(PrepararUpload)).Split('|');
                var page = Tela(admin, "Pages/wfArquivoUpload.aspx", EnumTela.LegislacaoMunicipal);
                // Before a folder is picked, the search button is rendered disabled.
                Assert.Matches("btnPesquisar\"[^>]*disabled", page.Body);
                // Posting the folder row's selector button picks that folder.
                page = admin.Post("Pages/wfArquivoUpload.aspx", page, new Dictionary<string, string>(), Selecionar(page, "tltTeste", pasta[0]));
                page = admin.Post("Pages/wfArquivoUpload.aspx", page, new Dictionary<string, string>(), "btnPesquisar");
                // The upload control's full rendered name is the event target for the file post.
                var upload = Regex.Match(page.Body, "name=\"([^\"]*uplUpload)\"").Groups[1].Value;
                // Sent as multipart: the file goes to the input whose name ends with uplUpload. It
                // is named after the folder and holds "bytes " plus that name.
                page = admin.Post("Pages/wfArquivoUpload.aspx", page, new Dictionary<string, string>(), upload, "uplUpload", pasta[1] + ".txt", Encoding.ASCII.GetBytes("bytes " + pasta[1]));
                admin.Post("Pages/wfArquivoUpload.aspx", page, new Dictionary<string, string>(), "btnSalvar");

                // The stored file is found by its name. Field 1 must be the chosen folder's Id and
                // field 4 its ASCII content.
                var arquivo = Linhas(site).Single(x => x[3] == pasta[1] + ".txt");
                Assert.Equal(pasta[0], arquivo[1]);
                Assert.Equal("bytes " + pasta[1], arquivo[4]);
            });
        }

        [Fact]
        public void AFileDeletedInTheChosenFolderIsGoneOnConfirm()
        {
            SiteHost.Behind(site =>
            {
                var admin = SiteSession.Admin(site);
                // "folder id|file id|folder name" from PrepararPrecatorio.
                var ids = site.Run(typeof(TreeJobsTests).FullName, nameof(PrepararPrecatorio)).Split('|');
                // Reopens the screen and selects the folder each time it is called. The same steps
                // give a fresh view after the delete.
                Func<SiteResponse> pasta = () =>
                {
                    var tela = Tela(admin, "Pages/wfArquivoUpload.aspx", EnumTela.Precatorios);
                    return admin.Post("Pages/wfArquivoUpload.aspx", tela, new Dictionary<string, string>(), Selecionar(tela, "tltTeste", ids[0]));
                };
                var page = pasta();
                // The grid row index (data-vi) of the first row whose cells contain a "trees-"
                // name.
                var linha = Regex.Match(page.Body, "data-vi=\"(\\d+)\">((?!</tr>).)*>trees-", RegexOptions.Singleline).Groups[1].Value;
                page = Arvore(admin, "Pages/wfArquivoUpload.aspx", page, "gvwArquivo", "CUSTOMBUTTON|EXCLUIR|" + linha);
                // A value of "1" in the message popup's field shows that the delete is waiting for
                // confirmation.
                Assert.Contains("name=\"ctl00$msdDialog$ppuMessage\" value=\"1\"", page.Body);
                admin.Post("Pages/wfArquivoUpload.aspx", page, new Dictionary<string, string>(), "btnMsgConfirm");

                // The file's Id must be gone from the listed rows.
                Assert.DoesNotContain(Linhas(site), x => x[0] == ids[1]);
                // The reopened folder's grid must render no data rows at all.
                Assert.DoesNotMatch("data-vi=\"\\d", pasta().Body);
            });
        }

        [Fact]
        public void ATransferMovesTheFileIntoTheChosenDestination()
        {
            SiteHost.Behind(site =>
            {
                var admin = SiteSession.Admin(site);
                // "origin id|destination id|file id" from PrepararTransferencia.
                var ids = site.Run(typeof(TreeJobsTests).FullName, nameof(PrepararTransferencia)).Split('|');
                var page = Tela(admin, "Pages/wfArquivoTransferencia.aspx", EnumTela.EstruturaAdministrativa);
                // Expands the origin so the file's row, with its selection field, is rendered.
                page = Arvore(admin, "Pages/wfArquivoTransferencia.aspx", page, "tltOrigem", "EXPAND|" + ids[0]);
                page = admin.Post("Pages/wfArquivoTransferencia.aspx", page, new Dictionary<string, string>(), Selecionar(page, "tltDestino", ids[1]));
                // Reads the value of the first tltOrigem$SEL field after the file's data-key.
                // Singleline lets the match cross lines.
                var marca = Regex.Match(page.Body, "data-key=\"" + ids[2] + "\".*?name=\"[^\"]*tltOrigem\\$SEL\" value=\"(\\d+)\"", RegexOptions.Singleline).Groups[1].Value;
                // Post sets the field whose name ends with tltOrigem$SEL, so the posted value
                // marks the file for the move.
                admin.Post("Pages/wfArquivoTransferencia.aspx", page, new Dictionary<string, string> { { "tltOrigem$SEL", marca } }, "btnSalvar");

                // The file's IdPai must now be the destination's Id.
                Assert.Equal(ids[1], Linhas(site).Single(x => x[0] == ids[2])[1]);
            });
        }

        [Fact]
        public void APublicTreeShowsFolderNamesAndAFileRowDownloadsTheFile()
        {
            SiteHost.Behind(site =>
            {
                // the contracts page lists the tender screen's documents (EnumTela has no member of its own for it)
                foreach (var pagina in new[] { "Precatorio", "ContratoAnexo" })
                {
                    // Calls PrepararPrecatorio or PrepararContratoAnexo. Each returns "folder
                    // id|file id|folder name".
                    var ids = site.Run(typeof(TreeJobsTests).FullName, "Preparar" + pagina).Split('|');
                    var visitor = new SiteSession(site);
                    var page = visitor.Get("Pages/wf" + pagina + ".aspx");
                    Assert.Contains(">" + ids[2] + "<", page.Body);
                    // Before the folder is expanded, its file's download link is not rendered.
                    Assert.DoesNotContain("id=Arq" + ids[0] + "\"", page.Body);
                    page = Arvore(visitor, "Pages/wf" + pagina + ".aspx", page, "tltArquivos", "EXPAND|" + ids[0]);
                    var link = Regex.Match(page.Body, "href=\"[^\"]*(wfDownload\\.aspx\\?id=Arq" + ids[1] + ")\"").Groups[1].Value;
                    var arquivo = Regex.Match(visitor.Get("Pages/wfDownload.aspx", link.Substring(link.IndexOf('?') + 1)).Body, "window.open\\('/([^']*)'\\)").Groups[1].Value.Replace("\\u0026", "&").Split('?');
                    // The file holds "bytes " plus the folder name, as PastaComArquivo wrote it.
                    Assert.Equal("bytes " + ids[2], visitor.Get(arquivo[0], arquivo[1]).Body);
                }
            });
        }

        [Fact]
        public void AnOlderPublicGridShowsOneTypeAsOneGroup()
        {
            SiteHost.Behind(site =>
            {
                // The new type's name. Its two documents are already stored.
                var tipo = site.Run(typeof(TreeJobsTests).FullName, nameof(PrepararGrade));
                var page = new SiteSession(site).Get("Pages/wfOutrasInformacoes.aspx");
                // Exactly one group heading for the type, followed by a count of 2, shows both
                // documents fell into the same group.
                Assert.Single(Regex.Matches(page.Body, "Tipo: " + tipo));
                Assert.Contains("Tipo: " + tipo + " (2)", page.Body);
            });
        }

        [Fact]
        public void ThePayrollGridWithACustomSortedTypeShowsOneTypeAsOneGroup()
        {
            SiteHost.Behind(site =>
            {
                // Same check as the previous test, on the payroll grid.
                var tipo = site.Run(typeof(TreeJobsTests).FullName, nameof(PrepararGradeFolha));
                var page = new SiteSession(site).Get("Pages/wfDespesaFolhaPagamento.aspx");
                Assert.Single(Regex.Matches(page.Body, "Tipo: " + tipo));
                Assert.Contains("Tipo: " + tipo + " (2)", page.Body);
            });
        }

        [Fact]
        public void AScreensDisplayIsSavedOnTheScreensTree()
        {
            SiteHost.Behind(site =>
            {
                var admin = SiteSession.Admin(site);
                // Row count before the edits, compared at the end.
                var telas = Pridemex.Tests.Data.DataSite.Scalar<int>("PortalTransparencia", "SELECT COUNT(*) FROM CCTela");
                // Opens the row's editor and checks the options. It then saves the new value
                // through editor DXEditor2 and returns a fresh GET of the page.
                Func<SiteResponse, string, string, string, SiteResponse> exibir = (page, tela, atual, valor) =>
                {
                    page = Arvore(admin, "Pages/wfTela.aspx", page, "trlTela", "STARTEDIT|" + tela);
                    // The option with data-v 0 must be labelled LIBERADO.
                    Assert.Matches("<option [^>]*data-v=\"0\"[^>]*>\\s*LIBERADO\\s*<", page.Body);
                    // The row's current value must be the selected option.
                    Assert.Contains("data-v=\"" + atual + "\" selected=\"selected\"", page.Body);
                    page = Arvore(admin, "Pages/wfTela.aspx", page, "trlTela", "UPDATEEDIT", "ctl00$cphConteudo$trlTela$DXEditForm$DXEditor2", valor);
                    admin.Post("Pages/wfTela.aspx", page, new Dictionary<string, string>(), "btnSalvar");
                    return admin.Get("Pages/wfTela.aspx");
                };
                var inicio = admin.Get("Pages/wfTela.aspx");
                // The key of the first data row in the screens tree.
                var tela = Regex.Match(inicio.Body, "dxtlDataRow\" data-key=\"(\\d+)\"").Groups[1].Value;
                // The text of the last cell in that row, when it is capital letters only.
                Func<SiteResponse, string> exibicao = page => Regex.Match(page.Body, "data-key=\"" + tela + "\"((?!</tr>).)*>\\s*([A-Z]+)\\s*</td>\\s*</tr>", RegexOptions.Singleline).Groups[2].Value;

                // Saving value 2 shows MASTER.
                Assert.Equal("MASTER", exibicao(exibir(inicio, tela, "0", "2")));
                // Saving 0 shows LIBERADO and also puts the row back to that value.
                Assert.Equal("LIBERADO", exibicao(exibir(admin.Get("Pages/wfTela.aspx"), tela, "2", "0")));
                // The count must be unchanged, so the saves edited the row rather than adding
                // rows.
                Assert.Equal(telas, Pridemex.Tests.Data.DataSite.Scalar<int>("PortalTransparencia", "SELECT COUNT(*) FROM CCTela"));
            });
        }

        /// <summary>Inside the site: the portal's document rows, as Id, IdPai, IdTela, Nome, content.</summary>
        public static string ListarArquivos()
        {
            var facade = FacadeFactory.Current.GetPTArquivo();
            // Lists every EnumTela screen and keeps names starting with "trees-". Content is read
            // with Obter only for rows with IsDados; null Dados reads as empty text.
            return string.Join("\n", Enum.GetValues(typeof(EnumTela)).Cast<EnumTela>().SelectMany(facade.ListarPorTela).Where(x => x.Nome != null && x.Nome.StartsWith("trees-"))
                .Select(x => x.Id + "|" + x.IdPai + "|" + x.IdTela + "|" + x.Nome + "|" + (x.IsDados ? Encoding.ASCII.GetString(facade.Obter(x.Id).Dados ?? new byte[0]) : "")));
        }

        /// <summary>Inside the site: a folder of the municipal legislation screen (id, name).</summary>
        public static string PrepararUpload()
        {
            // The folder sits at the root of the screen, with no parent.
            var pasta = Pasta(EnumTela.LegislacaoMunicipal, null);
            return pasta.Id + "|" + pasta.Nome;
        }

        /// <summary>Inside the site: two folders of the administrative structure, a file in the first (ids).</summary>
        public static string PrepararTransferencia()
        {
            var origem = Pasta(EnumTela.EstruturaAdministrativa, null);
            var destino = Pasta(EnumTela.EstruturaAdministrativa, null);
            // The third item is a file in the origin folder, with content "bytes".
            return origem.Id + "|" + destino.Id + "|" + Pasta(EnumTela.EstruturaAdministrativa, origem, "bytes").Id;
        }

        /// <summary>Inside the site: a folder of the precatórios screen with a file in it (ids, folder name).</summary>
        public static string PrepararPrecatorio()
        {
            return PastaComArquivo(EnumTela.Precatorios);
        }

        /// <summary>Inside the site: the same under the tender and contracts screen.</summary>
        public static string PrepararContratoAnexo()
        {
            return PastaComArquivo(EnumTela.Licitacoes);
        }

        /// <summary>
        /// Returns "folder id|file id|folder name". The file's content is "bytes " plus the folder
        /// name, which the download test matches.
        /// </summary>
        private static string PastaComArquivo(EnumTela tela)
        {
            var pasta = Pasta(tela, null);
            return pasta.Id + "|" + Pasta(tela, pasta, "bytes " + pasta.Nome).Id + "|" + pasta.Nome;
        }

        /// <summary>Inside the site: a file type of the other-information screen with two documents (its name).</summary>
        public static string PrepararGrade()
        {
            return Grade(EnumTela.OutrasInformacoes);
        }

        public static string PrepararGradeFolha()
        {
            // Same as PrepararGrade, for the payroll screen.
            return Grade(EnumTela.FolhaPagamento);
        }

        private static string Grade(EnumTela tela)
        {
            // the grid shows one page: the types of earlier runs go, and this one sorts first
            var nome = "0-trees-tipo-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var tipos = FacadeFactory.Current.GetTipoArquivo();
            // Removes the types left by earlier runs, deleting each type's documents before the
            // type itself.
            foreach (var antigo in tipos.Listar().Where(x => x.DesTipoArquivo.Contains("trees-tipo-")))
            {
                // ToList takes the documents before any of them is deleted.
                FacadeFactory.Current.GetArquivo().ListarPorTipoArquivo(antigo.Id).ToList().ForEach(x => FacadeFactory.Current.GetArquivo().Excluir(x.Id));
                tipos.Excluir(antigo.Id);
            }
            tipos.Salvar(new TipoArquivo { DesTipoArquivo = nome, IdTela = (int)tela });
            // The saved type is read back by its unique name to get its Id.
            var tipo = tipos.Listar().Single(x => x.DesTipoArquivo == nome);
            foreach (var documento in new[] { "a", "b" })
            {
                // Two documents, "a" and "b", give the type its count of 2 on the grid.
                FacadeFactory.Current.GetArquivo().Salvar(new Arquivo { IdTipoArquivo = tipo.Id, DesArquivo = nome + documento, IsExibir = true });
            }
            return nome;
        }

        /// <summary>A new folder (or file, with content) at the root or in a folder, saved as the tree pages save (parent first).</summary>
        private static PTArquivo Pasta(EnumTela tela, PTArquivo pai, string dados = null)
        {
            // A GUID fragment keeps the name unique, so the read-back below finds exactly one row.
            var nome = "trees-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var facade = FacadeFactory.Current.GetPTArquivo();
            var lista = pai == null ? new List<PTArquivo>() : new List<PTArquivo> { pai };
            lista.Add(new PTArquivo { Nome = nome, IdTela = (int)tela, IdPai = pai == null ? (int?)null : pai.Id, IsExibir = true, IsDados = dados != null, Dados = dados == null ? null : Encoding.ASCII.GetBytes(dados), Acao = Pridemex.Foundation.Core.EnumTipoAcao.Adicionado });
            facade.Salvar(lista);
            // Fails with the facade's own message when the save was not a success.
            Assert.True(facade.Resultado.IsSucesso, facade.Resultado.GetMensagem());
            // Read back by name, to get the Id the save assigned.
            return facade.ListarPorTela(tela).Single(x => x.Nome == nome);
        }

        private static List<string[]> Linhas(SiteHost site)
        {
            // With no rows, Join gives "", which splits into one row holding a single empty field.
            return site.Run(typeof(TreeJobsTests).FullName, nameof(ListarArquivos)).Split('\n').Select(x => x.Split('|')).ToList();
        }

        /// <summary>Opens a page and picks a screen in its list (a postback of the list).</summary>
        private static SiteResponse Tela(SiteSession session, string path, EnumTela tela)
        {
            var page = session.Get(path);
            // The list option whose data-v is the screen's number. Its value is what the list
            // posts.
            var opcao = Regex.Match(page.Body, "<option value=\"(\\d+)\" data-v=\"" + (int)tela + "\"").Groups[1].Value;
            // The list's full name is used as the event target, so the post acts as the list's own
            // postback.
            return session.Post(path, page, new Dictionary<string, string> { { "cbxTela", opcao } }, Regex.Match(page.Body, "name=\"([^\"]*cbxTela)\"").Groups[1].Value);
        }

        /// <summary>Posts back a tree's command as its links do, with an editor's value.</summary>
        private static SiteResponse Arvore(SiteSession session, string path, SiteResponse page, string tree, string command, string editor = null, string value = null)
        {
            // The tree's event target comes from its first __doPostBack link whose target ends
            // with "$" plus the tree name. Quotes appear as &quot; inside the attribute.
            var target = Regex.Match(page.Body, "__doPostBack\\(&quot;([^&]*\\$" + tree + ")&quot;").Groups[1].Value;
            // Post only fills fields the page renders, so the command travels through the page's
            // own __EVENTARGUMENT field.
            var values = new Dictionary<string, string> { { "__EVENTARGUMENT", command } };
            if (editor != null)
            {
                values[editor] = value;
            }
            return session.Post(path, page, values, target);
        }

        /// <summary>The name of the selector button in a tree's row.</summary>
        private static string Selecionar(SiteResponse page, string tree, string key)
        {
            // The lookahead keeps the match inside the row with that key, so the button name comes
            // from that row. The result is "" when no such button is found.
            return Regex.Match(page.Body, "data-key=\"" + key + "\"((?!</tr>).)*name=\"([^\"]*" + tree + "\\$[^\"]*btnSelecionar)\"", RegexOptions.Singleline).Groups[2].Value;
        }
    }
}
