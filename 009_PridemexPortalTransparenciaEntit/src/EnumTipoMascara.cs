/*
 * Lists fifteen mask kinds numbered 1 to 15, each tagged with an upper-case Portuguese label
 * through DescriptionAttribute, which code can read by reflection to show text instead of the
 * member name.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de máscara.
    /// </summary>
    public enum EnumTipoMascara
    {
        /// <summary>
        /// No member has the value 0, so a default or unset value of this type matches none of the
        /// names below.
        /// </summary>
        [Description("INSTITUCIONAL")]
        Institucional = 1,
        [Description("FUNCIONAL")]
        Funcional = 2,
        [Description("PROGRAMA")]
        Programa = 3,
        [Description("AÇÃO")]
        Acao = 4,
        [Description("CATEGORIA ECONÔMICA DE DESPESA")]
        CategoriaEconomicaDespesa = 5,
        [Description("CATEGORIA ECONÔMICA DE RECEITA")]
        CategoriaEconomicaReceita = 6,
        [Description("DESTINAÇÃO DE RECURSOS")]
        DestinacaoRecursos = 7,
        [Description("LICITAÇÃO")]
        Licitacao = 8,
        [Description("CONTRATO")]
        Contrato = 9,
        [Description("CONVÊNIO")]
        Convenio = 10,
        [Description("RESERVA")]
        Reserva = 11,
        [Description("EMPENHO")]
        Empenho = 12,
        [Description("LIQUIDAÇÃO")]
        Liquidacao = 13,
        [Description("CONTA CONTÁBIL")]
        ContaContabil = 14,
        [Description("CONTA FISCAL")]
        ContaFiscal = 15
    }
}
