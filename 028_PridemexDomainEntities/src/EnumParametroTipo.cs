/*
 * Parameter kinds; Padrao and Automatico carry Codigo values equal to their numbers, while
 * Indefinido has none.
 */
using Pridemex.Foundation.Core;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumParametroTipo
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,
        [Description("PADRAO"), Codigo(1)]
        Padrao = 1,
        [Description("AUTOMATICO"), Codigo(2)]
        Automatico = 2,
    }
}
