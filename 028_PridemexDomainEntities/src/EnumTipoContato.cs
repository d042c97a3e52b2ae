/*
 * Kinds of contact information, each with an upper-case description. Value 8 is not assigned, so
 * Outros is 9 and the numbers are not contiguous.
 */
using Pridemex.Foundation.Core;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumTipoContato
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,

        [Description("TELEFONE")]
        Telefone = 1,

        [Description("E-MAIL")]
        Email = 2,

        [Description("SITE")]
        Site = 3,

        [Description("MENSAGEM INSTANTANEA")]
        IM = 4,

        [Description("CELULAR")]
        Celular = 5,

        [Description("FAX")]
        Fax = 6,

        [Description("NEXTEL")]
        Nextel = 7,

        [Description("OUTROS")]
        Outros = 9
    }
}
