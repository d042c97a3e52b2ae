/*
 * Checks screen and rule permissions of a logged-in user against fixed repository data. The static
 * constructor registers Castle DynamicProxy proxies without a target in the IoC container. The
 * screen repository answers ListarPorSistema with three screens, and the rule repository answers
 * ListarPorUsuario with the single rule "Folha". Screen 1 has no rule, screen 2 needs "Folha", and
 * screen 3 needs "Parametro", which the user does not hold.
 */
using System.Collections.Generic;
using Castle.DynamicProxy;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;
using Pridemex.NewFramework;
using Xunit;

namespace Pridemex.Tests.Domain
{
    public class PermissionTests
    {
        /// <summary>
        /// Answers one method of a repository interface with fixed rows.
        /// </summary>
        private class Rows : IInterceptor
        {
            private readonly string _method;
            private readonly object _rows;

            public Rows(string method, object rows)
            {
                _method = method;
                _rows = rows;
            }

            public void Intercept(IInvocation invocation)
            {
                // Only the method named in the constructor returns the fixed rows. Every other
                // call on the proxy returns null.
                invocation.ReturnValue = invocation.Method.Name == _method ? _rows : null;
            }
        }

        /// <summary>
        /// A static constructor runs once, before the first test in the class, so both tests see
        /// the same registrations in the shared container.
        /// </summary>
        static PermissionTests()
        {
            var folha = new Regra { Id = 7, Nome = "Folha", IsAplicado = true };
            var telas = new List<Tela>
            {
                new Tela { Id = 1, Caminho = "~/Pages/wfReceita.aspx" },
                new Tela { Id = 2, Caminho = "~/Pages/wfFolhaPagamento.aspx", IdRegra = 7, Regra = folha },
                new Tela { Id = 3, Caminho = "~/Pages/wfParametro.aspx", IdRegra = 8, Regra = new Regra { Id = 8, Nome = "Parametro" } }
            };
            var generator = new ProxyGenerator();
            IoC.Container.Register(
                Castle.MicroKernel.Registration.Component.For<ITelaRepository>()
                    .Instance(generator.CreateInterfaceProxyWithoutTarget<ITelaRepository>(new Rows("ListarPorSistema", telas))),
                Castle.MicroKernel.Registration.Component.For<IRegraRepository>()
                    .Instance(generator.CreateInterfaceProxyWithoutTarget<IRegraRepository>(new Rows("ListarPorUsuario", new List<Regra> { folha }))));
        }

        [Fact]
        public void ScreensWithARuleNeedTheUsersRule()
        {
            var usuario = new UsuarioLogado(new Usuario { Id = 3, Login = "ana" });

            Assert.True(usuario.HasAcessoTela("~/Pages/wfReceita.aspx"));
            // The path here differs only in letter case from the stored one and is still granted.
            // Likewise, "folha" matches the rule named "Folha" below.
            Assert.True(usuario.HasAcessoTela("~/pages/WFFOLHAPAGAMENTO.aspx"));
            Assert.False(usuario.HasAcessoTela("~/Pages/wfParametro.aspx"));
            Assert.True(usuario.HasAcesso("folha"));
            // A path with no registered screen is granted to a logged-in user. An anonymous
            // visitor, by contrast, is refused even screen 1, which has no rule.
            Assert.True(usuario.HasAcessoTela("~/Pages/naoCadastrada.aspx"));
        }

        [Fact]
        public void VisitorsOpenNoRegisteredScreen()
        {
            var visitante = UsuarioLogado.Empty;
            Assert.Equal(EnumUserType.Anonymous, visitante.Tipo);
            Assert.False(visitante.HasAcessoTela("~/Pages/wfFolhaPagamento.aspx"));
            Assert.False(visitante.HasAcessoTela("~/Pages/wfReceita.aspx"));
        }
    }
}
