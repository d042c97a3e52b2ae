/*
 * Institution kind. Indefinido holds 0, which is the default value of an unset field of this type.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumInstituicaoTipo
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,
        [Description("PREFEITURA")]
        Prefeitura = 1,
        [Description("CÂMARA")]
        Camara = 2
    }
}
