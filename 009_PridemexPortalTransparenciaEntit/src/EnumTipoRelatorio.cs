using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de relatório.
    /// </summary>
    public enum EnumTipoRelatorio
    {
        /// <summary>
        /// Unlike some sibling enums, zero here has its own Description label.
        /// </summary>
        [Description("INDEFINIDO")]
        Indefinido = 0,
        [Description("NOTA")]
        Nota = 1,
        [Description("EXPORTAÇÃO")]
        Exportacao = 2,
    }
}
