/*
 * Checks the two PTArquivo tree helpers. BuildTreeList links a flat list into parents and
 * children, and SalvarHierarchical orders deletes and saves and passes generated ids down to
 * children.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Xunit;

namespace Pridemex.Tests.Portal
{
    public class HierarchicalTests
    {
        private static PTArquivo No(int id, string nome, int? idPai, EnumTipoAcao acao = EnumTipoAcao.Nenhuma)
        {
            return new PTArquivo { Id = id, Nome = nome, IdPai = idPai, Acao = acao };
        }

        [Fact]
        public void BuildTreeListHangsEachItemUnderItsParent()
        {
            var raiz = No(1, "Raiz", null);
            // The grandchild comes before its parents in the list, so the linking cannot depend on
            // list order.
            var lista = new List<PTArquivo> { No(3, "Neto", 2), raiz, No(2, "Filho", 1), No(4, "Outra raiz", null) };

            var arvore = lista.BuildTreeList().ToList();

            // Only roots are returned, in list order, and each child has Pai set.
            Assert.Equal(new[] { "Raiz", "Outra raiz" }, arvore.Select(x => x.Nome));
            var filho = raiz.Filhos.Single();
            Assert.Equal("Filho", filho.Nome);
            Assert.Same(raiz, filho.Pai);
            Assert.Equal("Neto", filho.Filhos.Single().Nome);
            Assert.Empty(arvore[1].Filhos);
        }

        [Fact]
        public void SalvarHierarchicalSavesParentsFirstAndFollowsEachAction()
        {
            // This Salvar returns a positive incoming id unchanged and otherwise hands out 101,
            // 102 and so on.
            var proximoId = 100;
            var rep = new Fake().On("Salvar", a =>
            {
                var e = (PTArquivo)a[0];
                return e.Id > 0 ? e.Id : ++proximoId;
            });
            var nova = No(50, "Nova pasta", null, EnumTipoAcao.Adicionado);
            var neta = No(51, "Nova subpasta", 50, EnumTipoAcao.Adicionado);
            var movida = No(7, "Renomeada", 50, EnumTipoAcao.Alterado);
            var lista = new List<PTArquivo>
            {
                neta, movida, nova,
                No(8, "Sem mudança", null),
                No(9, "Excluída", null, EnumTipoAcao.Excluido),
                No(52, "Criada e removida", null, EnumTipoAcao.Adicionado | EnumTipoAcao.Excluido)
            };

            rep.As<IRepository<PTArquivo>>().SalvarHierarchical(lista);

            // The deletion comes first, then Nova pasta before its children; node 8, with no
            // action, and node 52, both added and excluded, never reach the repository.
            Assert.Equal(new[] { "Excluir:Excluída", "Salvar:Nova pasta", "Salvar:Renomeada", "Salvar:Nova subpasta" },
                rep.Calls.Select(x => x.Item1 + ":" + (x.Item1 == "Excluir" ? lista.Single(y => y.Id == (int)x.Item2[0]).Nome : ((PTArquivo)x.Item2[0]).Nome)));
            // Added nodes carry temporary ids 50 and 51 yet end with 101 and 102, so they reach
            // Salvar without a positive id, while Renomeada keeps 7; both children then point at
            // 101.
            Assert.Equal(101, nova.Id);
            Assert.Null(nova.IdPai);
            Assert.Equal(101, movida.IdPai);
            Assert.Equal(7, movida.Id);
            Assert.Equal(102, neta.Id);
            Assert.Equal(101, neta.IdPai);
        }
    }
}
