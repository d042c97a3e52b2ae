/*
 * Checks the mask helpers and linked masked properties. Setting one property of a linked pair
 * updates the other: raw digits are formatted through the CPF mask in one direction, and
 * punctuation is stripped in the other.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Xunit;

namespace Pridemex.Tests.Foundation
{
    public class MaskTests
    {
        private const string MascaraCpf = "999.999.999-99";

        public class Pessoa
        {
            /// <summary>
            /// Cpf and CpfFormatado link to each other through the same mask, so a write to either
            /// one updates the other.
            /// </summary>
            [LinkedProperty("CpfFormatado", MascaraCpf)]
            public string Cpf { get; set; }

            [MaskFormat(MascaraCpf)]
            [LinkedProperty("Cpf", MascaraCpf)]
            public string CpfFormatado { get; set; }

            /// <summary>
            /// The test shows that Numero receives only the digits of the formatted CEP.
            /// </summary>
            [MaskFormat(@"\d{5}-\d{3,5}")]
            [LinkedProperty("Numero", true)]
            public string CepFormatado { get; set; }

            public string Numero { get; set; }
        }

        [Fact]
        public void MasksFormatAndUnformat()
        {
            // Each 9 in the mask takes the next digit, so "52998224725" becomes "529.982.247-25".
            // GetValue removes the dots and the dash again.
            Assert.Equal("529.982.247-25", MaskHelper.Format(MascaraCpf, "52998224725"));
            Assert.Equal("52998224725", MaskHelper.GetValue("529.982.247-25"));
        }

        [Fact]
        public void LinkedMaskedPropertiesKeepTheRawValueInStep()
        {
            var pessoa = new Pessoa { Cpf = "52998224725" };
            Assert.Equal("529.982.247-25", pessoa.CpfFormatado);

            pessoa.CpfFormatado = "111.444.777-35";
            Assert.Equal("11144477735", pessoa.Cpf);

            pessoa.CepFormatado = "01310-100";
            Assert.Equal("01310100", pessoa.Numero);
        }
    }
}
