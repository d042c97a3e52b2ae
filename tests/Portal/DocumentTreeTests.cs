/*
 * Covers the portal's document tree. It checks the validator's rules for names, duplicates and
 * folders holding files, and how PTArquivoBusiness saves a changed tree, fills contents and logs
 * each action. It also checks how a screen listing orders and hides nodes, filters and moves them,
 * and which stored files get PDF text. Repositories are Fake proxies, so each test asserts on
 * their recorded calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Validation;
using Pridemex.PortalTransparencia.Business;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Core.Validator;
using Pridemex.PortalTransparencia.Entities;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace Pridemex.Tests.Portal
{
    public class DocumentTreeTests
    {
        /// <summary>
        /// Nodes start visible with an empty Filhos list, so a test can hang children on them
        /// before validating.
        /// </summary>
        private static PTArquivo No(int id, string nome, int? idPai, EnumTipoAcao acao = EnumTipoAcao.Nenhuma, bool isDados = false)
        {
            return new PTArquivo { Id = id, Nome = nome, IdPai = idPai, Acao = acao, IsDados = isDados, IsExibir = true, Filhos = new List<PTArquivo>() };
        }

        /// <summary>
        /// An empty message means the whole list passed, and any broken rule shows up as text in
        /// it.
        /// </summary>
        private static string Validar(params PTArquivo[] arquivos)
        {
            return new PTArquivoValidator().Validate(arquivos.ToList(), "INSERIR").GetMensagem();
        }

        [Fact]
        public void TheValidatorChecksNamesDuplicatesAndAttachedFiles()
        {
            // A name may repeat under another parent (node 3 under 2) or beside a node being
            // excluded (node 4), so none of these four clash.
            Assert.Empty(Validar(No(1, "Leis", null), No(2, "Decretos", null), No(3, "Leis", 2), No(4, "Leis", null, EnumTipoAcao.Excluido)));

            Assert.Contains(PortalTransparenciaMessages.RegistroInvalido, Validar(No(1, "", null, EnumTipoAcao.Adicionado)));
            // string.Contains is true for an empty substring, so the check above only means
            // something if the message constant has text.
            Assert.NotEmpty(PortalTransparenciaMessages.RegistroInvalido);
            // An excluded node skips the name check, even with a null name.
            Assert.Empty(Validar(No(1, null, null, EnumTipoAcao.Excluido)));

            // Two nodes named Leis under the same parent 7 clash once one of them is being added.
            Assert.NotEmpty(Validar(No(1, "Leis", 7), No(2, "Leis", 7, EnumTipoAcao.Adicionado)));

            var pasta = No(5, "Contratos", null, EnumTipoAcao.Excluido);
            pasta.Filhos.Add(No(6, "contrato.pdf", 5, isDados: true));
            // Excluding a folder is refused while a child holds data, and the same folder passes
            // once the child carries none.
            Assert.Contains("arquivos anexados", Validar(pasta));
            pasta.Filhos.Single().IsDados = false;
            Assert.Empty(Validar(pasta));
        }

        [Fact]
        public void SavingTheTreeKeepsFileContentsRemovesOrphansAndLogsEachChange()
        {
            // Touching PortalRegistry runs its static constructor, which registers the validator
            // and parameters in IoC before the business is used.
            PortalRegistry.Ensure();
            var guardado = new PTArquivo { Id = 3, Nome = "Leis", Dados = new byte[] { 1, 2 }, Texto = "LEI 1" };
            var rep = new Fake()
                .On("Obter", a => (int)a[0] == 3 ? guardado : null)
                .On("ObterPorIdPai", a => (int)a[0] == 5 ? new List<PTArquivo> { No(8, "Sub", 5) } : new List<PTArquivo>());
            var logs = new Fake();
            var business = new PTArquivoBusiness(rep.As<IPTArquivoRepository>(), new LogBusiness(logs.As<ILogRepository>()));

            var alterado = No(3, "Leis municipais", null, EnumTipoAcao.Alterado);
            var lista = new List<PTArquivo> { alterado, No(4, "Novos", 3, EnumTipoAcao.Adicionado), No(5, "Antigos", null, EnumTipoAcao.Excluido), No(6, "Outros", null) };
            business.Salvar(lista);

            // The altered node arrives without contents, so Salvar copies Dados and Texto from the
            // stored row 3 that Obter returns.
            Assert.Equal(guardado.Dados, alterado.Dados);
            Assert.Equal("LEI 1", alterado.Texto);
            Assert.Same(lista, rep.Calls.Single(x => x.Item1 == "Salvar").Item2[0]);
            // Excluding folder 5 deletes its stored child 8, found through ObterPorIdPai, by id.
            Assert.Equal(new object[] { 8 }, rep.Calls.Single(x => x.Item1 == "Excluir").Item2);
            var eventos = logs.Calls.Select(x => (Log)x.Item2[0]).ToList();
            // Node 6 has no action and logs nothing, which leaves three events in list order, all
            // against the PTArqu table.
            Assert.Equal(new[] { "Alterado", "Adicionado", "Excluido" }, eventos.Select(x => x.DesEvento));
            Assert.All(eventos, x => Assert.Equal("PTArqu", x.NomTabela));

            var invalido = new List<PTArquivo> { No(9, " ", null, EnumTipoAcao.Adicionado) };
            invalido[0].Nome = "";
            // An added node with an empty name fails validation, and the single Salvar still
            // counted afterwards shows that nothing more reached the repository.
            Assert.ThrowsAny<Exception>(() => business.Salvar(invalido));
            Assert.Single(rep.Calls, x => x.Item1 == "Salvar");
        }

        [Fact]
        public void ListingByScreenHidesTheChildrenOfHiddenFoldersAndTransfersMoveAndLog()
        {
            var oculta = No(1, "Oculta", null);
            oculta.IsExibir = false;
            oculta.Ordem = 2;
            oculta.Filhos.Add(No(2, "b.pdf", 1, isDados: true));
            var lista = new List<PTArquivo> { oculta, No(2, "b.pdf", 1, isDados: true), No(3, "a.pdf", null, isDados: true) };
            var rep = new Fake()
                .On("ListarPorTela", a => lista)
                .On("Obter", a => No((int)a[0], "x.pdf", 1, isDados: true))
                .On("ListarSimples", a => new List<PTArquivo> { new PTArquivo { Id = 1, Nome = "Balanço 2020.pdf" }, new PTArquivo { Id = 2, Nome = "Outro", Resumo = "balanço anual" }, new PTArquivo { Id = 3, Nome = "Ata" } });
            var logs = new Fake();
            var business = new PTArquivoBusiness(rep.As<IPTArquivoRepository>(), new LogBusiness(logs.As<ILogRepository>()));

            var tela = business.ListarPorTela(EnumTela.LegislacaoMunicipal);
            // Oculta has Ordem 2 and the files have 0, and the expected order puts it after a.pdf
            // and b.pdf.
            Assert.Equal(new[] { "a.pdf", "b.pdf", "Oculta" }, tela.Select(x => x.Nome));
            // A file under a hidden folder comes back hidden too.
            Assert.False(tela.Single(x => x.Id == 2).IsExibir);
            Assert.Equal(new object[] { (int)EnumTela.LegislacaoMunicipal }, rep.Calls.First().Item2);

            // BALANCO matches Balanço 2020.pdf by name and balanço anual by Resumo, so the match
            // ignores case and accents and reads both fields; Ata is left out.
            Assert.Equal(new[] { 1, 2 }, business.ListarIdPorFiltro(EnumTela.LegislacaoMunicipal, "BALANCO"));

            business.Transferir(9, new List<PTArquivo> { new PTArquivo { Id = 4 } });
            // Transferir saves item 4 with parent 9 and action Alterado, then logs one Transferido
            // event.
            var movido = (PTArquivo)rep.Calls.Last(x => x.Item1 == "Salvar").Item2[0];
            Assert.Equal(4, movido.Id);
            Assert.Equal(9, movido.IdPai);
            Assert.Equal(EnumTipoAcao.Alterado, movido.Acao);
            Assert.Equal("Transferido", ((Log)logs.Calls.Single().Item2[0]).DesEvento);
        }

        [Fact]
        public void OnlyPdfsWithContentsGetTheirTextExtracted()
        {
            var builder = new PdfDocumentBuilder();
            var fonte = builder.AddStandard14Font(Standard14Font.Helvetica);
            builder.AddPage(PageSize.A4).AddText("Relatorio de gestao 2020", 12, new PdfPoint(50, 700), fonte);
            var semTexto = new List<PTArquivo>
            {
                new PTArquivo { Id = 1, Nome = "gestao.pdf", IsDados = true, Dados = builder.Build() },
                new PTArquivo { Id = 2, Nome = "planilha.xls", IsDados = true, Dados = new byte[] { 1 } },
                new PTArquivo { Id = 3, Nome = "vazio.pdf", IsDados = true }
            };
            var rep = new Fake().On("ListarArquivosSemTexto", a => semTexto);
            var business = new PTArquivoBusiness(rep.As<IPTArquivoRepository>(), new LogBusiness(new Fake().As<ILogRepository>()));

            business.VerificarArquivosSemTexto();

            Assert.Equal("RELATORIO DE GESTAO 2020", semTexto[0].Texto);
            Assert.Null(semTexto[1].Texto);
            // The spreadsheet and vazio.pdf, which has no Dados, are left alone, and only the PDF
            // whose text was extracted is saved.
            Assert.Same(semTexto[0], rep.Calls.Single(x => x.Item1 == "Salvar").Item2[0]);
        }
    }
}
