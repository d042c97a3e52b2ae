using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de publicação.
    /// </summary>
    public enum EnumTipoPublicacao
    {
        /// <summary>
        /// Indefinido carries no Description, unlike the other members, so Description lookups on
        /// it find none.
        /// </summary>
        Indefinido = 0,
        [Description("RECEITA")]
        Receita = 1,
        [Description("DESPESA")]
        Despesa = 2,
    }
}
