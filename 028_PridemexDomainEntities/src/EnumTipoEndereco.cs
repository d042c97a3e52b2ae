/*
 * Kinds of address: residential, commercial, delivery or correspondence, and location, with 0
 * undefined.
 */
using Pridemex.Foundation.Core;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    #region Tipo de Endereco

    public enum EnumTipoEndereco
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,

        [Description("RESIDENCIAL")]
        Residencial = 1,

        [Description("COMERCIAL")]
        Comercial = 2,

        /// <summary>
        /// The description ends with a whitespace character after CORRESPONDENCIA, and text
        /// comparisons against it include that character.
        /// </summary>
        [Description("ENTREGA/CORRESPONDENCIA	")]
        EntregaCorrespondencia = 3,

        [Description("LOCALIZACAO")]
        Localizacao = 4,
    }

    #endregion Tipo de Endereco
}
