/*
 * Checks license validation through the param builder. A missing file, a plain-text file and a
 * file encrypted with another key are each refused, and so is an unknown system code. The static
 * constructor registers Authorization as the IAuthorization singleton before any test in the class
 * runs.
 */
using System.IO;
using Pridemex.Domain.Security;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Xunit;

namespace Pridemex.Tests.Domain
{
    public class LicenceTests
    {
        static LicenceTests()
        {
            WindsorRegister.RegisterSingleton(typeof(IAuthorization), typeof(Authorization));
        }

        [Fact]
        public void AnAbsentOrForeignLicenceFileIsRefused()
        {
            var caminho = Path.Combine(Path.GetTempPath(), "pridemex-licenca-teste.dat");
            // The file is deleted first so that it is absent even if an earlier run left it
            // behind.
            File.Delete(caminho);

            var ausente = new PridemexParamBuilder(caminho);
            Assert.False(ausente.ValidarSistema("PORT"));
            Assert.Contains("Arquivo não encontrado", ausente.Resultado.GetMensagem());

            // Well-formed XML that is not encrypted is still refused.
            File.WriteAllText(caminho, "<Parametro><Situacao>VALIDO</Situacao></Parametro>");
            Assert.False(new PridemexParamBuilder(caminho).ValidarSistema("PORT"));

            File.WriteAllText(caminho, SymmetricCrypto.EncryptTo("<Parametro><Situacao>VALIDO</Situacao></Parametro>", "outra chave"));
            var estrangeiro = new PridemexParamBuilder(caminho);
            Assert.False(estrangeiro.ValidarSistema("PORT"));
            // A file encrypted under another key ends as an Erro result rather than a warning.
            Assert.Equal(EnumTipoResultado.Erro, estrangeiro.Resultado.Tipo);
        }

        [Fact]
        public void OnlyKnownSystemsAreChecked()
        {
            var builder = new PridemexParamBuilder(Path.Combine(Path.GetTempPath(), "pridemex-sem-arquivo.dat"));

            // An unknown code gets its own message, not the missing-file one, even though this
            // path does not exist either.
            Assert.False(builder.ValidarSistema("XPTO"));
            Assert.Contains("Inexistente ou inativado", builder.Resultado.GetMensagem());
        }
    }
}
