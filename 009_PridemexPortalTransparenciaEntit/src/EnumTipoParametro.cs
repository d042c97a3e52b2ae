/*
 * Numbers eight parameter kinds from 1 to 8, each with a Portuguese label in DescriptionAttribute;
 * as with the mask kinds, no member stands for 0.
 */
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// enum para o tipo de parâmetro
    /// </summary>
    public enum EnumTipoParametro
    {
        /// <summary>
        /// Labels do not always match the member names in spelling, so code that matches on label
        /// text must use the label.
        /// </summary>
        [Description("TIPO EXIBIÇÃO SALÁRIO")]
        TipoExibicaoSalario = 1,
        [Description("TIPO SISTEMA FOLHA")]
        TipoSistemaFolha = 2,
        [Description("MENSAGEM PADRÃO")]
        MensagemPadrao = 3,
        [Description("URL CLIENTE")]
        URLCliente = 4,
        [Description("ANEXO RECEITA")]
        AnexoReceita = 5,
        [Description("ANEXO DESPESA")]
        AnexoDespesa = 6,
        [Description("DOCTO PRESTACAO CONTA")]
        DoctoPrestacaoConta = 7,
        [Description("EXIBE ADIANTAMENTO")]
        ExibeAdiantamento = 8,
    }
}
