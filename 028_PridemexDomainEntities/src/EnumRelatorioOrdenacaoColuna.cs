/*
 * Sort direction of a report column: unset (0), ascending (1) or descending (2).
 */
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumRelatorioOrdenacaoColuna
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,

        [Description("CRESCENTE")]
        Crescente = 1,

        [Description("DECRESCENTE")]
        Decrescente = 2
    }
}
