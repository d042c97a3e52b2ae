/*
 * Kinds of attribute a document can carry: number, digit, series, issue date and expiry date, with
 * 0 as undefined.
 */
using Pridemex.Foundation.Core;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumTipoAtributoDocumento
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,

        [Description("NUMERO")]
        Numero = 1,

        [Description("DIGITO")]
        Digito = 2,

        [Description("SERIE")]
        Serie = 3,

        [Description("DATA EMISSAO")]
        DataEmissao = 4,

        [Description("DATA VALIDADE")]
        DataValidade = 5
    }
}
