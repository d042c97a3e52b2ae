/*
 * Advance status filter: all, with accounts rendered (ComBaixa), or without (SemBaixa). Values
 * start at 1.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumStatusAdiantamento
    {
        [Description("TODOS")]
        Todos = 1,
        [Description("COM PRESTAÇÃO DE CONTAS")]
        ComBaixa = 2,
        [Description("SEM PRESTAÇÃO DE CONTAS")]
        SemBaixa = 3
    }
}
