/*
 * Portal sections, each with an uppercase Description label. The values 0 to 14 each appear
 * exactly once, but declaration order does not follow numeric order. Sorting by value therefore
 * gives a different sequence from the listing below.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Tipo de tela para procurar informação.
    /// </summary>
    public enum EnumTela
    {
        Indefinido = 0,
        [Description("RECEITA")]
        Receita = 1,
        [Description("DESPESA")]
        Despesa = 2,
        [Description("PLANEJAMENTO")]
        Planejamento = 3,
        [Description("PRESTAÇÃO DE CONTAS")]
        PrestacaoContas = 4,
        /// <summary>
        /// Numbered 6 although it is declared before 5, so keep the explicit values when reordering
        /// members.
        /// </summary>
        [Description("FOLHA DE PAGAMENTO")]
        FolhaPagamento = 6,
        [Description("LICITAÇÕES E CONTRATOS")]
        Licitacoes = 5,
        /// <summary>
        /// Values 13 and 14 are declared here, ahead of the members numbered 7 to 12.
        /// </summary>
        [Description("CONVÊNIOS")]
        Convenio = 13,
        [Description("DIÁRIAS, VIAGENS E ADIANTAMENTOS")]
        DiariaViagemAdiantamento = 14,
        [Description("OUTRAS INFORMAÇÕES")]
        OutrasInformacoes = 7,
        [Description("TERCEIRO SETOR")]
        TerceiroSetor = 8,
        [Description("ESTRUTURA ADMINISTRATIVA")]
        EstruturaAdministrativa = 9,
        [Description("LEGISLAÇÃO MUNICIPAL")]
        LegislacaoMunicipal = 11,
        [Description("RESTOS A PAGAR")]
        RestosAPagar = 12,
        [Description("PRECATÓRIOS")]
        Precatorios = 10
    }
}
