/*
 * Classifies revenue types, with Indefinido as the zero default and labels only on the four real
 * types.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de receita
    /// </summary>
    public enum EnumTipoReceita
    {
        /// <summary>
        /// Carries no DescriptionAttribute, unlike every other member.
        /// </summary>
        Indefinido = 0,
        [Description("OUTRAS RECEITAS ORÇAMENTÁRIAS")]
        Orcamentaria = 1,
        [Description("EXTRA-ORÇAMENTÁRIAS")]
        ExtraOrcamentaria = 2,
        [Description("TRIBUTÁRIAS")]
        CreditoTributario = 3,
        [Description("DÍVIDA ATIVA")]
        DividaAtiva = 4,
    }
}
