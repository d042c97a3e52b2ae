using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Tipo do empenho.
    /// </summary>
    public enum EnumTipoEmpenho
    {
        /// <summary>
        /// Zero is unset and carries no Description.
        /// </summary>
        Indefinido = 0,
        /// <summary>
        /// Nota de Empenho
        /// </summary>
        [Description("NOTA DE EMPENHO")]
        NotaEmpenho = 1,
        /// <summary>
        /// Ordem de Pagamento
        /// </summary>
        [Description("ORDEM DE PAGEMENTO")]
        OrdemPagamento = 2,
        /// <summary>
        /// Anulação parcial ou total.
        /// </summary>
        [Description("ANULAÇÃO PARCIAL/TOTAL")]
        Anulacao = 3
    }
}
