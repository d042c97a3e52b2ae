/*
 * Prepares the shared fixtures inside the site, then opens every .aspx page of the deployed site
 * as a signed-in administrator. Other test classes also call Preparar through site.Run, and each
 * of its three steps checks for an existing record before adding one, so calls after the first add
 * nothing. Abrir walks the page files under the site's physical path and collects each page that
 * does not answer 200 with a form, so one run reports all broken pages.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web;
using Xunit;

namespace Pridemex.Tests.Site
{
    public class PagesTests
    {
        /// <summary>
        /// Inside the site: an administrator to sign in with, and a published document to download
        /// (its id is given back).
        /// </summary>
        public static int Preparar()
        {
            // a failed lookup leaves an empty user (AutoResult gives the return type's default instance)
            if (DomainFactory.Current.GetUsuario().Obter("teste.admin").Id == 0)
            {
                // Created with IsAdmin, so sign-ins as teste.admin reach the administrator pages.
                var facade = DomainFactory.Current.GetUsuario();
                facade.Salvar(new Usuario { Login = "teste.admin", Senha = "senha123", ConfirmaSenha = "senha123", Nome = "Teste", Sobrenome = "Admin", Email = "teste.admin@localhost", IsAdmin = true });
                Assert.True(facade.Resultado.IsSucesso, facade.Resultado.GetMensagem());
            }

            var arquivos = FacadeFactory.Current.GetPTArquivo();
            var documento = arquivos.ListarPorNome("teste-download.txt").FirstOrDefault();
            if (documento == null)
            {
                // A published two-byte file on the OutrasInformacoes screen. The download tests
                // later assert the exact content they receive for its id.
                arquivos.Salvar(new List<PTArquivo> { new PTArquivo { Nome = "teste-download.txt", IdTela = (int)EnumTela.OutrasInformacoes, IsDados = true, Dados = new byte[] { 65, 66 }, IsExibir = true, Acao = Pridemex.Foundation.Core.EnumTipoAcao.Adicionado } });
                // Read back through a new facade to obtain the Id the save assigned.
                documento = FacadeFactory.Current.GetPTArquivo().ListarPorNome("teste-download.txt").First();
            }
            // the payroll pages list the years of the payroll database (the ERP's, empty here)
            using (var folha = Pridemex.PortalTransparencia.Core.ServidorHelper.ObterConexao(EnumTipoServidor.Folha))
            {
                folha.Open();
                var command = folha.CreateCommand();
                // IF NOT EXISTS keeps a single row for the current year, so reruns add nothing.
                command.CommandText = "IF NOT EXISTS (SELECT 1 FROM FOLHFuncMovtoConsolidado WHERE AA_REFERENCIA = @ano) INSERT INTO FOLHFuncMovtoConsolidado (AA_REFERENCIA, MM_REFERENCIA, CD_FUNCIONARIO, CD_CARGOFUNCAO, VL_SALARIO, VL_PROVENTOS, VL_LIQUIDO) VALUES (@ano, 1, 1, 1, 1000, 1000, 900)";
                command.Parameters.AddWithValue("@ano", System.DateTime.Today.Year);
                command.ExecuteNonQuery();
            }
            // Callers build the download link from this id as "Arq" + id.
            return documento.Id;
        }

        [Fact]
        public void EveryPageOpensBehindTheLicenceCheckForASignedInAdministrator()
        {
            SiteHost.Behind(Abrir);
        }

        private static void Abrir(SiteHost site)
        {
            var documento = site.Run(typeof(PagesTests).FullName, nameof(Preparar));

            var visitor = new SiteSession(site);
            var login = visitor.Get("Shared/Identity/wfLogin.aspx");
            Assert.Equal(200, login.Status);
            var entrar = visitor.Post("Shared/Identity/wfLogin.aspx", login, new Dictionary<string, string> { { "txtLogin", "teste.admin" }, { "txtSenha", "senha123" } }, "btnEntrar");
            Assert.Equal(302, entrar.Status);

            var root = site.PhysicalPath;
            var failures = new List<string>();
            // Sorted so that failures are listed in a stable order.
            foreach (var file in Directory.GetFiles(root, "*.aspx", SearchOption.AllDirectories).OrderBy(x => x))
            {
                // Path relative to the site root, with any leading '/' removed.
                var path = file.Substring(root.Length).TrimStart('/');
                // the download and search pages are reached by links that carry their subject
                var query = path.EndsWith("wfDownload.aspx") ? "id=Arq" + documento : path.EndsWith("wfPesquisa.aspx") ? "id=receita" : null;
                var response = visitor.Get(path, query);
                // A page counts as open only with status 200 and a form in its body. For a
                // redirect, the Location is added to the message.
                if (response.Status != 200 || !response.Body.Contains("<form"))
                {
                    failures.Add(path + " " + response.Status + " " + response.Location);
                }
            }

            // One assertion after the loop, so every failing page appears in a single message.
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
