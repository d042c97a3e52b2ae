/*
 * Three-way classification with uppercase Description labels; values start at 1, so zero matches
 * no member.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumDiariaViagemAdiantamento
    {
        [Description("DIÁRIA")]
        Diaria = 1,
        [Description("VIAGEM")]
        Viagem = 2,
        [Description("ADIANTAMENTO")]
        Adiantamento = 3
    }
}
