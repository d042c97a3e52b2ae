using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de sistema folha
    /// </summary>
    public enum EnumTipoSistemaFolha
    {
        /// <summary>
        /// Starts at 1; zero is not a valid folha system.
        /// </summary>
        [Description("VB")]
        Vb = 1,
        [Description("WEB")]
        Web = 2,
    }
}
