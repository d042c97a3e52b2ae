/*
 * Expense stage: committed, liquidated or paid, numbered 1 to 3. Indefinido at 0 has no
 * Description label.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Tipo de Empenho.
    /// </summary>
    public enum EnumTipoDespesa
    {
        Indefinido = 0,
        [Description("EMPENHADA")]
        Empenhada = 1,
        [Description("LIQUIDADA")]
        Liquidada = 2,
        [Description("PAGA")]
        Paga = 3
    }
}
