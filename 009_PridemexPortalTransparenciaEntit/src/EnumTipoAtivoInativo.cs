/*
 * Active or inactive status, with Indefinido at 0 as the unset default.
 */
using System.ComponentModel;


namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumTipoAtivoInativo
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,
        [Description("ATIVO")]
        Ativo = 1,
        [Description("INATIVO")]
        Inativo = 2
    }
}
