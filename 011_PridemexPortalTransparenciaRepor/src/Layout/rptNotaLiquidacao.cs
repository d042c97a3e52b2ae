/*
 * Lays out the settlement note: a fixed title, a 19-item form of the settlement's fields ending
 * with ValorLiquidado, then a table of its documents with the sum of Valor at the foot.
 */
using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace PortalTransparencia
{
    /// <summary>
    /// Settlement note (NotaLiquidacaoModel): the settlement's fields, then its documents with their total.
    /// </summary>
    public class rptNotaLiquidacao : XtraReport
    {
        public rptNotaLiquidacao()
        {
            // Only the title reaches Header; no parameter name is passed.
            ReportLayout.Header(this, "NOTA DE LIQUIDAÇÃO");
            // Groups run caption, field, format. The budget rows bind bracketed expressions such
            // as [CodigoOrgao] - [DescricaoOrgao] instead of a single field, so each shows a code
            // and its description joined by " - ". Both dates use dd/MM/yyyy.
            ReportLayout.Form(this,
                "Empenho", "Empenho", null,
                "Liquidação", "CodigoLiquidacao", null,
                "Data", "DataLiquidacao", "{0:dd/MM/yyyy}",
                "Vencimento", "DataVencimento", "{0:dd/MM/yyyy}",
                "Processo", "Processo", null,
                "Ficha", "Ficha", null,
                "Interessado*", "Interessado", null,
                "Órgão*", "[CodigoOrgao] - [DescricaoOrgao]", null,
                "Unid. Orçamentária*", "[CodigoUnidadeOrcamentaria] - [DescricaoUnidadeOrcamentaria]", null,
                "Unid. Despesa*", "[CodigoUnidadeDespesa] - [DescricaoUnidadeDespesa]", null,
                "Func. Programática*", "[CodigoFuncionalProgramatica] - [DescricaoFuncionalProgramatica]", null,
                "Proj./Ativ./Oper.*", "[CodigoProjAtivOper] - [DescricaoProjAtivOper]", null,
                "Classif. Econômica*", "[CodigoClassificacaoEconomica] - [DescricaoClassificacaoEconomica]", null,
                "Destinação Recurso*", "[CodigoDestinacaoRecurso] - [DescricaoDestinacaoRecurso]", null,
                "Especificação*", "EspecificacaoDespesa", null,
                "Validade", "Validade", null,
                "Responsável", "Responsavel", null,
                "Nota", "Nota", null,
                "Valor Liquidado", "ValorLiquidado", "{0:n2}");
            // Documentos names the collection the rows come from. Widths total 650
            // (80+50+60+380+80), and only Valor is summed.
            ReportLayout.List(this, "Documentos",
                new LayoutColumn("Documento", "LiquidaDocto", 80),
                new LayoutColumn("Série", "LiquidaDoctoSerie", 50),
                new LayoutColumn("Data", "Data", 60, "{0:dd/MM/yyyy}"),
                new LayoutColumn("Descrição", "Descricao", 380),
                new LayoutColumn("Valor", "Valor", 80, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
