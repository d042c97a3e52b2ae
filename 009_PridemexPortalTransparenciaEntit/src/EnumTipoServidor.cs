using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de servidor da mascara.
    /// </summary>
    public enum EnumTipoServidor
    {
        /// <summary>
        /// With no zero member, a default value of this type is not one of these kinds.
        /// </summary>
        [Description("CONTABILIDADE")]
        Contabilidade = 1,
        [Description("FOLHA")]
        Folha = 2,
        [Description("COMPRAS")]
        Compras = 3,
    }
}
