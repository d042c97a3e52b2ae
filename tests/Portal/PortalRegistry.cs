using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Pridemex.Foundation.Core.Validation;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Core.Validator;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Xunit;

namespace Pridemex.Tests.Portal
{
    /// <summary>
    /// What the portal helpers resolve through IoC, registered once: the document tree validator,
    /// the system parameters answered from <see cref="Parametros" />, and the payroll sources by
    /// fixed rows. Tests that change the parameters share this collection, so they never run at once.
    /// </summary>
    internal static class PortalRegistry
    {
        public static readonly Dictionary<EnumTipoParametro, string> Parametros = new Dictionary<EnumTipoParametro, string>();
        public static readonly Fake ParametroRepository = new Fake()
            .On("ObterPorTipo", a => Parametros.ContainsKey((EnumTipoParametro)a[0])
                ? new Parametro { Tipo = (EnumTipoParametro)a[0], Valor = Parametros[(EnumTipoParametro)a[0]] }
                : null);

        static PortalRegistry()
        {
            IoC.Container.Register(
                Component.For<IParametroRepository>().Instance(ParametroRepository.As<IParametroRepository>()).Named("Portal.Parametro"),
                Component.For<ICargoFuncaoRepository>().Named("Portal.CargoFuncao").Instance(new Fake()
                    .On("Listar", a => new List<CargoFuncao> { new CargoFuncao { Codigo = 1, Descricao = " professora de educação básica " } })
                    .As<ICargoFuncaoRepository>()),
                Component.For<ICargoFuncaoWebRepository>().Named("Portal.CargoFuncaoWeb").Instance(new Fake()
                    .On("Listar", a => new List<CargoFuncao> { new CargoFuncao { Codigo = 9, Descricao = "Médico" } })
                    .As<ICargoFuncaoWebRepository>()),
                Component.For<IValidation<IList<PTArquivo>>>().ImplementedBy<PTArquivoValidator>().Named("Portal.PTArquivoValidator").LifestyleTransient());
        }

        /// <summary>
        /// Touching this class registers the components.
        /// </summary>
        public static void Ensure()
        {
        }

        public static void SistemaFolha(EnumTipoSistemaFolha sistema)
        {
            Parametros[EnumTipoParametro.TipoSistemaFolha] = ((int)sistema).ToString();
        }
    }

    [CollectionDefinition("Portal parameters")]
    public class PortalParametersCollection
    {
    }
}
