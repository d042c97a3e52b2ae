/*
 * Months numbered 1 to 12, the same numbers as DateTime.Month, so a month number casts directly to
 * its member. Each member has an uppercase Description label, and 0 matches no member.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumMes
    {
        [Description("JANEIRO")]
        Janeiro = 1,
        [Description("FEVEREIRO")]
        Fevereiro = 2,
        /// <summary>
        /// The identifier has no cedilla, but the label keeps it.
        /// </summary>
        [Description("MARÇO")]
        Marco = 3,
        [Description("ABRIL")]
        Abril = 4,
        [Description("MAIO")]
        Maio = 5,
        [Description("JUNHO")]
        Junho = 6,
        [Description("JULHO")]
        Julho = 7,
        [Description("AGOSTO")]
        Agosto = 8,
        [Description("SETEMBRO")]
        Setembro = 9,
        [Description("OUTUBRO")]
        Outubro = 10,
        [Description("NOVEMBRO")]
        Novembro = 11,
        [Description("DEZEMBRO")]
        Dezembro = 12
    }
}
