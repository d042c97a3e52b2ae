/*
 * Checks that payroll listings go to the local or the web repository as the TipoSistemaFolha
 * parameter chooses, and that a department code narrows servant rows. It also checks that names
 * and position descriptions come back trimmed, in upper case and without accents.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.PortalTransparencia.Business;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Xunit;

namespace Pridemex.Tests.Portal
{
    [Collection("Portal parameters")]
    public class PayrollTests
    {
        /// <summary>
        /// Three rows, two of them in department 2, each name tagged with its source so the
        /// assertions show which repository answered.
        /// </summary>
        private static List<FolhaPagamento> Folha(string origem)
        {
            return new List<FolhaPagamento>
            {
                new FolhaPagamento { NomeServidor = "MARIA " + origem, CodigoDepartamento = 2 },
                new FolhaPagamento { NomeServidor = "ANA " + origem, CodigoDepartamento = 3 },
                new FolhaPagamento { NomeServidor = "BRUNO " + origem, CodigoDepartamento = 2 }
            };
        }

        [Fact]
        public void ThePayrollSystemParameterChoosesTheSourceAndTheDepartmentNarrowsIt()
        {
            var local = new Fake().On("ListarServidor", a => Folha("VB")).On("ListarCargoFuncao", a => Folha("VB"));
            var web = new Fake().On("ListarServidor", a => Folha("WEB")).On("ListarCargoFuncao", a => Folha("WEB"));
            var business = new FolhaPagamentoBusiness(local.As<IFolhaPagamentoRepository>(), web.As<IFolhaPagamentoWebRepository>());

            // Sets the parameter the business reads, so the source can change between two calls.
            PortalRegistry.SistemaFolha(EnumTipoSistemaFolha.Vb);
            var porDepartamento = business.ListarServidor(2020, 5, 2, 0);
            Assert.Equal(new[] { "BRUNO VB", "MARIA VB" }, porDepartamento.Select(x => x.NomeServidor));
            // The repository gets year, month and the last argument but not the department, so
            // department 2 is filtered after the rows arrive, leaving BRUNO and MARIA sorted by
            // name.
            Assert.Equal(new object[] { 2020, 5, 0 }, local.Calls.Last().Item2);
            Assert.Equal(3, business.ListarServidor(2020, 5, 0, 0).Count);

            PortalRegistry.SistemaFolha(EnumTipoSistemaFolha.Web);
            // Department 0 and department -1 both keep all three rows.
            Assert.Equal(new[] { "ANA WEB", "BRUNO WEB", "MARIA WEB" }, business.ListarServidor(2020, 5, -1, 44).Select(x => x.NomeServidor));
            Assert.Equal(new object[] { 2020, 5, 44 }, web.Calls.Last().Item2);
            business.ListarCargoFuncao(2020, 5, 12);
            Assert.Equal(new object[] { 2020, 5, 12 }, web.Calls.Last().Item2);
            // Only the two Vb listings reached the local source.
            Assert.Equal(2, local.Calls.Count);
        }

        [Fact]
        public void PositionsAndServantsComeNormalizedFromTheChosenSource()
        {
            var local = new Fake().On("Listar", a => new List<ServidorFolhaPagamento>
            {
                new ServidorFolhaPagamento { Codigo = 20, Nome = " joão da silva" },
                new ServidorFolhaPagamento { Codigo = 10, Nome = "Élida Souza " }
            });
            var web = new Fake().On("Listar", a => new List<ServidorFolhaPagamento>());
            var servidores = new ServidorFolhaPagamentoBusiness(local.As<IServidorFolhaPagamentoRepository>(), web.As<IServidorFolhaPagamentoWebRepository>());

            PortalRegistry.SistemaFolha(EnumTipoSistemaFolha.Vb);
            // The name ' joão da silva' becomes JOAO DA SILVA and 'Élida Souza ' becomes ELIDA
            // SOUZA; their Codigo values 10 and 20 give the same order as their names.
            Assert.Equal(new[] { "ELIDA SOUZA", "JOAO DA SILVA" }, servidores.Listar().Select(x => x.Nome));
            // The helper resolves the position repositories that PortalRegistry registers, and '
            // professora de educação básica ' is normalized the same way.
            Assert.Equal("PROFESSORA DE EDUCACAO BASICA", CargoFuncaoHelper.Listar().Single().Descricao);

            PortalRegistry.SistemaFolha(EnumTipoSistemaFolha.Web);
            Assert.Empty(servidores.Listar());
            Assert.Equal("MEDICO", CargoFuncaoHelper.Listar().Single().Descricao);
        }
    }
}
