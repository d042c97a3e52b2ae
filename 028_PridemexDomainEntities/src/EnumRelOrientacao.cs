/*
 * Report page orientation: portrait (Retrato, 0) or landscape (Paisagem, 1).
 */
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumRelOrientacao
    {
        [Description("RETRATO")]
        Retrato = 0,

        [Description("PAISAGEM")]
        Paisagem = 1
    }
}
