/*
 * Lays out the commitment note in three steps, each adding to the same report. The first is a
 * heading with a fixed title. The second is a caption-and-value form of the note's own fields. The
 * third is a table of its items with the total of ValorTotal at the foot. The form runs from
 * identification, supplier and bank data through the budget classification to the money balances
 * and twelve instalments (Cota1 to Cota12).
 */
using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace PortalTransparencia
{
    /// <summary>
    /// Commitment note (NotaEmpenhoModel): the commitment's fields and instalments, then its items with their total.
    /// </summary>
    public class rptNotaEmpenho : XtraReport
    {
        public rptNotaEmpenho()
        {
            // Only the title goes to Header, with no parameter name, unlike the payroll and tender
            // layouts that pass pSubtitulo.
            ReportLayout.Header(this, "NOTA DE EMPENHO");
            // The arguments run in groups of three (caption, field, format), 47 groups in all, so
            // adding or dropping one item on its own shifts every later group. Dotted fields such
            // as Vinculo.Descricao read a property of a related object. Null stands where no
            // format string is given, and n2 gives two decimals with group separators.
            ReportLayout.Form(this,
                "Instituição*", "Instituicao", null,
                "Documento*", "Empenho", null,
                "Data", "Data", "{0:dd/MM/yyyy}",
                "Ficha", "CodigoFicha", null,
                "Processo*", "DescricaoProcesso", null,
                "Credor/Fornecedor*", "CredorFornecedor", null,
                "CPF/CNPJ", "CPFCNPJ", null,
                "Banco", "Banco", null,
                "Agência", "Agencia", null,
                "Conta", "Conta", null,
                "Endereço*", "EnderecoCompleto", null,
                "CEP", "CEP", null,
                "Local de Entrega", "LocalEntrega", null,
                "Licitação*", "LicitacaoModalidade", null,
                "Cond. Pagamento", "CondicaoPagamento", null,
                "Prazo de Entrega", "PrazoEntrega", null,
                "Validade", "Validade", null,
                "Função", "Funcao", null,
                "Subfunção", "SubFuncao", null,
                "Programa", "Programa", null,
                "Órgão*", "Orgao", null,
                "Unid. Orçamentária*", "UnidadeOrcamentaria", null,
                "Unid. Executora*", "UnidadeExecutora", null,
                "Ação*", "Acao", null,
                "Categoria*", "Categoria", null,
                "Destinação Recurso*", "DestinacaoRecurso", null,
                "Ativo Não Financeiro*", "AtivoNaoFinanceiroReduzido", null,
                "Passivo Não Financeiro*", "PassivoNaoFinanceiroReduzido", null,
                "Vínculo*", "Vinculo.Descricao", null,
                "Centro de Custo*", "CentroCusto.Descricao", null,
                "Dotação Atual", "DotacaoAtual", "{0:n2}",
                "Empenho Anterior", "ValorEmpenhoAnterior", "{0:n2}",
                "Valor Empenhado", "ValorEmpenhado", "{0:n2}",
                "Empenhado Global", "ValorEmpenhadoGlobal", "{0:n2}",
                "Saldo", "Saldo", "{0:n2}",
                "Cota 1", "Cota1", "{0:n2}",
                "Cota 2", "Cota2", "{0:n2}",
                "Cota 3", "Cota3", "{0:n2}",
                "Cota 4", "Cota4", "{0:n2}",
                "Cota 5", "Cota5", "{0:n2}",
                "Cota 6", "Cota6", "{0:n2}",
                "Cota 7", "Cota7", "{0:n2}",
                "Cota 8", "Cota8", "{0:n2}",
                "Cota 9", "Cota9", "{0:n2}",
                "Cota 10", "Cota10", "{0:n2}",
                "Cota 11", "Cota11", "{0:n2}",
                "Cota 12", "Cota12", "{0:n2}");
            // Itens names the collection the rows come from. Widths total 650
            // (40+60+60+50+280+75+85), and only ValorTotal is summed, while ValorUnitario keeps n2
            // with no summary.
            ReportLayout.List(this, "Itens",
                new LayoutColumn("Item", "Item", 40),
                new LayoutColumn("Código", "Codigo", 60),
                new LayoutColumn("Quantidade", "Quantidade", 60),
                new LayoutColumn("Unidade", "Unidade", 50),
                new LayoutColumn("Descrição", "Descricao", 280),
                new LayoutColumn("Valor Unitário", "ValorUnitario", 75, "{0:n2}"),
                new LayoutColumn("Valor Total", "ValorTotal", 85, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
