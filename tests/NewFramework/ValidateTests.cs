/*
 * Checks Brazilian document numbers with Validate: CPF with and without its mask, CNPJ and PIS.
 * The false cases cover a wrong check digit, a number of repeated digits, too few digits and empty
 * input.
 */
using Pridemex.NewFramework;
using Xunit;

namespace Pridemex.Tests.NewFramework
{
    public class ValidateTests
    {
        [Theory]
        [InlineData("529.982.247-25", true)]
        [InlineData("52998224725", true)]
        [InlineData("529.982.247-26", false)]
        [InlineData("111.111.111-11", false)]
        [InlineData("5299822491", false)]
        [InlineData("", false)]
        public void Cpf(string cpf, bool valid)
        {
            Assert.Equal(valid, Validate.IsValidCpf(cpf));
        }

        [Theory]
        [InlineData("11.222.333/0001-81", true)]
        [InlineData("11.222.333/0001-82", false)]
        [InlineData("00.000.000/0000-00", false)]
        [InlineData("1122233300070", false)]
        public void Cnpj(string cnpj, bool valid)
        {
            Assert.Equal(valid, Validate.IsValidCnpj(cnpj));
        }

        [Theory]
        [InlineData("120.54123.47-3", true)]
        [InlineData("120.54123.47-4", false)]
        public void Pis(string pis, bool valid)
        {
            Assert.Equal(valid, Validate.IsValidPis(pis));
        }
    }
}
