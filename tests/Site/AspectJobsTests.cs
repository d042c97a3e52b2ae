using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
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
        private const string Grade = "ctl00$cphConteudo$";

        /// <summary>
        /// Runs the steps behind the licence check as a signed-in administrator.
        /// </summary>
        private static void ComoAdministrador(Action<SiteSession> passos)
        {
            var site = SiteHost.Current;
            site.Send("Shared/Error/wfError.aspx", null, null, null);
            site.BehindLicenceCheck(true);
            try
            {
                site.Run(typeof(PagesTests).FullName, nameof(PagesTests.Preparar));
                var visitor = new SiteSession(site);
                var login = visitor.Get("Shared/Identity/wfLogin.aspx");
                visitor.Post("Shared/Identity/wfLogin.aspx", login, new Dictionary<string, string> { { "txtLogin", "teste.admin" }, { "txtSenha", "senha123" } }, "btnEntrar");
                passos(visitor);
            }
            finally
            {
                site.BehindLicenceCheck(false);
            }
        }

        private static Dictionary<string, string> Argumento(string argumento)
        {
            return new Dictionary<string, string> { { "__EVENTARGUMENT", argumento } };
        }

        /// <summary>
        /// A fresh view of the page with the grid sorted by the column.
        /// </summary>
        private static SiteResponse Ordenada(SiteSession visitor, string pagina, string grade, int coluna)
        {
            return visitor.Post(pagina, visitor.Get(pagina), Argumento("SORT|" + coluna), Grade + grade);
        }

        /// <summary>
        /// Deletes the grid row that shows the name (the grid sorted by that column) and confirms.
        /// </summary>
        private static SiteResponse ExcluirConfirmando(SiteSession visitor, string pagina, string grade, int coluna, string nome)
        {
            var page = Ordenada(visitor, pagina, grade, coluna);
            var linha = Regex.Match(page.Body, "DELETEROW\\|(\\d+)[^<]*</a> </td>(<td>[^<]*</td>)*<td>" + nome + "<").Groups[1].Value;
            page = visitor.Post(pagina, page, Argumento("DELETEROW|" + linha), Grade + grade);
            Assert.Contains("btnMsgConfirm", page.Body);
            return visitor.Post(pagina, page, new Dictionary<string, string>(), "btnMsgConfirm");
        }

        [Fact]
        public void TipoArquivoDeleteRunsOnConfirm()
        {
            ComoAdministrador(visitor =>
            {
                const string pagina = "Pages/Arquivo/wfTipoArquivo.aspx";
                var nome = "0 tipo aspecto " + Guid.NewGuid().ToString("N");
                visitor.Post(pagina, visitor.Get(pagina), new Dictionary<string, string> { { "txtTipoArquivo", nome } }, "btnSalvarTipoArquivo");

                var page = ExcluirConfirmando(visitor, pagina, "grvTipoArquivo", 2, nome);

                Assert.Equal(200, page.Status);
                Assert.DoesNotContain(nome, Ordenada(visitor, pagina, "grvTipoArquivo", 2).Body);
            });
        }
    
        private const int Empresa = 999973, Fiscal = 97302, Auditor = 97303, Ana = 973021, Rui = 973031;

        private static void Folha(string sql)
        {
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
            LimparFolha();
            try
            {
                // the payroll is open at April 2030: March 2030 is closed
                Folha("INSERT INTO FOLHPARAMETROS (CD_PARAMETRO, CD_PRIDEMEX, DS_VALOR) VALUES ('ANOEXERCICIO', @Empresa, '2030'), ('MESEXERCICIO', @Empresa, '4')");
                Folha("INSERT INTO FOLHCARGOFUNCAO (CD_CARGOFUNCAO, DS_CARGOFUNCAO) VALUES (@Fiscal, 'FISCAL ASPECTO'), (@Auditor, 'AUDITOR ASPECTO')");
                Folha("INSERT INTO FOLHFUNCIONARIO (CD_FUNCIONARIO, NM_FUNCIONARIO, CD_VINCEMPR) VALUES (@Ana, 'Ana', 1), (@Rui, 'Rui', 1)");
                Folha(@"INSERT INTO FOLHFUNCMOVTOCONSOLIDADO (CD_PRIDEMEX, AA_REFERENCIA, MM_REFERENCIA, CD_FUNCIONARIO, CD_CARGOFUNCAO, FL_ORIGEMCALCULO, VL_SALARIO, VL_PROVENTOS, VL_LIQUIDO)
                        VALUES (@Empresa, 2030, 3, @Ana, @Fiscal, 'CFOLH', 3000, 3500, 2800), (@Empresa, 2030, 3, @Rui, @Auditor, 'CFOLH', 4000, 4500, 3800)");

                ComoAdministrador(visitor =>
                {
                    const string pagina = "Pages/wfFolhaPagamentoCargoFuncao.aspx";
                    var page = visitor.Get(pagina);
                    var ano = Regex.Match(page.Body, "<option value=\"(\\d+)\" data-v=\"2030\"").Groups[1].Value;
                    page = visitor.Post(pagina, page, new Dictionary<string, string> { { "cbxExercicio", ano }, { "cbxMes", "2" }, { "txtValueField", Fiscal.ToString() } }, "btnPesquisar");
                    Assert.Contains("FISCAL ASPECTO", page.Body);
                    Assert.DoesNotContain("AUDITOR ASPECTO", page.Body);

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
            site.Run(typeof(AspectJobsTests).FullName, nameof(ReceitaQueryThatFailsInSite));
        }

        public static void ReceitaQueryThatFailsInSite()
        {
            var facade = Pridemex.PortalTransparencia.Web.FacadeFactory.Current.GetReceita();
            var lista = facade.PesquisarReceitaOrcamentaria(DateTime.Today.Year, Pridemex.PortalTransparencia.Entities.EnumTipoReceita.Orcamentaria, DateTime.MinValue, DateTime.MinValue, 1);
            Assert.Null(lista);
            Assert.Contains(facade.Resultado.GetMensagens(), m => m.Erro is System.Data.SqlTypes.SqlTypeException);
        }
    }
}
