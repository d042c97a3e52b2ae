/*
 * Exercises attribute-driven aspects. [AutoResult] on facade methods records the outcome in
 * Resultado and turns exceptions into messages. [CheckNull] keeps a list property from reading as
 * null. [LazyLoad] fills navigation properties through the ILazyLoad<T> registered in the
 * container. The lazy-load test adds rows to static lists, so those rows stay for the life of the
 * test process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using Xunit;

namespace Pridemex.Tests.Foundation
{
    public class AspectTests
    {
        /// <summary>
        /// The methods hold only plain logic. Results and messages come from the [AutoResult]
        /// aspect around them.
        /// </summary>
        public class ContaFacade : BaseFacade
        {
            [AutoResult]
            public int Somar(int a, int b)
            {
                return a + b;
            }

            [AutoResult]
            public IList<string> Falhar(Exception ex)
            {
                // The caller passes in the exception, so one method can test each kind of failure.
                throw ex;
            }

            [AutoResult(MessageSuccess = "Conta gravada.", MessageFailure = "Falha ao gravar a conta.")]
            public void Gravar(bool falhar)
            {
                if (falhar)
                {
                    throw new InvalidOperationException("detalhe interno");
                }
            }
        }

        [Fact]
        public void AutoResultRecordsSuccessWithTheResourceText()
        {
            var facade = new ContaFacade();

            Assert.Equal(5, facade.Somar(2, 3));
            Assert.Equal(EnumTipoResultado.Sucesso, facade.Resultado.Tipo);
            // Somar sets no MessageSuccess, so the default success text is recorded.
            Assert.Equal("Operação realizada com sucesso.", facade.Resultado.GetMensagem());
        }

        [Fact]
        public void AutoResultSwallowsFailuresAsMessagesByKind()
        {
            var facade = new ContaFacade();

            var lista = facade.Falhar(new BusinessException("CPF já cadastrado."));

            // On failure the aspect does not rethrow. The method returns its type's default, which
            // is null for an IList.
            Assert.Null(lista);
            // A BusinessException becomes an Alerta carrying its own message, while the
            // InvalidOperationException below becomes an Erro.
            Assert.Equal(EnumTipoResultado.Alerta, facade.Resultado.Tipo);
            Assert.Contains("CPF já cadastrado.", facade.Resultado.GetMensagem());

            facade.Falhar(new InvalidOperationException("falha"));
            Assert.Equal(EnumTipoResultado.Erro, facade.Resultado.Tipo);
        }

        [Fact]
        public void AutoResultUsesTheGivenMessages()
        {
            var ok = new ContaFacade();
            ok.Gravar(false);
            Assert.Equal("Conta gravada.", ok.Resultado.GetMensagem());

            var falha = new ContaFacade();
            falha.Gravar(true);
            Assert.Equal(EnumTipoResultado.Erro, falha.Resultado.Tipo);
            // MessageFailure replaces the exception text, so "detalhe interno" does not reach the
            // message.
            Assert.Equal("Falha ao gravar a conta.", falha.Resultado.GetMensagem());
        }

        public class Filtro
        {
            /// <summary>
            /// On a new object the getter already returns a usable list. After the property is set
            /// to null it reads back as an empty list.
            /// </summary>
            [CheckNull]
            public List<int> Anos { get; set; }
        }

        [Fact]
        public void CheckNullCreatesAndKeepsAnEmptyList()
        {
            var filtro = new Filtro();

            filtro.Anos.Add(2024);

            Assert.Equal(new[] { 2024 }, filtro.Anos);
            filtro.Anos = null;
            Assert.Empty(filtro.Anos);
        }

        public class Grupo : IEntity
        {
            public int Id { get; set; }

            public int? IdPai { get; set; }

            /// <summary>
            /// Pai is tied to IdPai by the foreign key. The test shows Filhos found through IdPai
            /// and Membros through IdGrupo, though neither collection names a key.
            /// </summary>
            [ForeignKey("IdPai")]
            [LazyLoad]
            public Grupo Pai { get; set; }

            [LazyLoad]
            public ICollection<Grupo> Filhos { get; set; }

            [LazyLoad]
            public ICollection<Membro> Membros { get; set; }
        }

        public class Membro : IEntity
        {
            public int Id { get; set; }

            public int IdGrupo { get; set; }
        }

        /// <summary>
        /// Because Rows is static on a generic class, MemoryLazyLoad&lt;Grupo&gt; and
        /// MemoryLazyLoad&lt;Membro&gt; each keep a separate list. The version argument is ignored.
        /// </summary>
        public class MemoryLazyLoad<T> : ILazyLoad<T> where T : IEntity
        {
            public static readonly List<T> Rows = new List<T>();

            public T Find(int id)
            {
                return Rows.FirstOrDefault(x => x.Id == id);
            }

            public IList<T> FindAll(Expression<Func<T, bool>> predicate)
            {
                return Rows.Where(predicate.Compile()).ToList();
            }

            public IList<T> FindAll(Expression<Func<T, bool>> predicate, int? version)
            {
                return FindAll(predicate);
            }
        }

        [Fact]
        public void LazyLoadFindsParentsAndChildrenByTheirForeignKeys()
        {
            // Both loaders are registered before any lazy property is read, because loading
            // resolves ILazyLoad<T> from the container.
            WindsorRegister.RegisterSingleton(typeof(ILazyLoad<Grupo>), typeof(MemoryLazyLoad<Grupo>));
            WindsorRegister.RegisterSingleton(typeof(ILazyLoad<Membro>), typeof(MemoryLazyLoad<Membro>));
            MemoryLazyLoad<Grupo>.Rows.AddRange(new[]
            {
                new Grupo { Id = 1 }, new Grupo { Id = 2, IdPai = 1 }, new Grupo { Id = 3, IdPai = 1 }
            });
            MemoryLazyLoad<Membro>.Rows.AddRange(new[]
            {
                new Membro { Id = 10, IdGrupo = 2 }, new Membro { Id = 11, IdGrupo = 1 }
            });

            // These are new instances, not the rows in the list. Loading goes only by their Id and
            // IdPai values.
            var filho = new Grupo { Id = 2, IdPai = 1 };
            var raiz = new Grupo { Id = 1 };

            Assert.Equal(1, filho.Pai.Id);
            Assert.Equal(new[] { 10 }, filho.Membros.Select(x => x.Id));
            // Groups 2 and 3 both have IdPai 1. They are sorted before comparing because FindAll
            // keeps list order, not a set order.
            Assert.Equal(new[] { 2, 3 }, raiz.Filhos.Select(x => x.Id).OrderBy(x => x));
            Assert.Null(raiz.IdPai);
        }
    }
}
