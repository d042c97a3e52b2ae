/*
 * Report column alignment: Indefinido (0) means unset, then centre 1, left 2 and right 3.
 */
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumRelatorioAlinhamentoColuna
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,

        [Description("CENTRO")]
        Centro = 1,

        [Description("ESQUERDA")]
        Esquerda = 2,

        [Description("DIREITA")]
        Direita = 3
    }
}
