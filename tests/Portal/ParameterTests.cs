/*
 * Checks parameter lookup by type through the registered parameter repository, and how
 * ParametroBusiness and ParametroContabilidadeBusiness hand their calls to their repositories.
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
    /// <summary>
    /// Shares PortalRegistry.Parametros with PayrollTests, and xUnit runs the tests of one
    /// collection one at a time.
    /// </summary>
    [Collection("Portal parameters")]
    public class ParameterTests
    {
        [Fact]
        public void ParametersAreLookedUpByTheirType()
        {
            // Writing to the shared dictionary changes what the registered repository answers for
            // that type.
            PortalRegistry.Parametros[EnumTipoParametro.URLCliente] = "http://prefeitura.local";
            PortalRegistry.Parametros.Remove(EnumTipoParametro.MensagemPadrao);

            Assert.Equal("http://prefeitura.local", ParametroHelper.Obter(EnumTipoParametro.URLCliente).Valor);
            Assert.Equal(EnumTipoParametro.URLCliente, PortalRegistry.ParametroRepository.Calls.Last().Item2[0]);
            // A type missing from the dictionary comes back as null.
            Assert.Null(ParametroHelper.Obter(EnumTipoParametro.MensagemPadrao));

            var rep = new Fake().On("ObterPorTipo", a => new Parametro { Tipo = (EnumTipoParametro)a[0], Valor = "1" });
            var business = new ParametroBusiness(rep.As<IParametroRepository>());
            Assert.Equal(EnumTipoParametro.ExibeAdiantamento, business.ObterPorTipo(EnumTipoParametro.ExibeAdiantamento).Tipo);

            business.Salvar(new List<Parametro> { new Parametro { Id = 1 }, new Parametro { Id = 2 } });
            // Salvar saves each item in list order, with one repository call per item.
            Assert.Equal(new[] { 1, 2 }, rep.Calls.Where(x => x.Item1 == "Salvar").Select(x => ((Parametro)x.Item2[0]).Id));

            var contabilidade = new Fake();
            new ParametroContabilidadeBusiness(contabilidade.As<IParametroContabilidadeRepository>()).ObterPorParam(2019, "DATAPARAPUBLICACAOBR");
            // The year and the name pass to the repository unchanged.
            Assert.Equal(new object[] { 2019, "DATAPARAPUBLICACAOBR" }, contabilidade.Calls.Single().Item2);
        }
    }
}
