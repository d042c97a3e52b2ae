/*
 * A yes/no value with a labelled Indefinido at 0 for an unset answer.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumTipoSimNao
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,
        [Description("SIM")]
        Sim = 1,
        [Description("NAO")]
        Nao = 2
    }
}
