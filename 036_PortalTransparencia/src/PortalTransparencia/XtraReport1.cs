/*
 * Lays out a printable report entirely in code: a top margin band with an empty picture box and a
 * fixed title, a report header of caption/value label pairs from Campos, a page header of column
 * captions and a detail band whose labels are bound to item fields. The header values stay blank
 * unless a caller finds the value labels by their Campos names and sets their Text. The detail
 * rows come from whatever list is set as the report's data source.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace PortalTransparencia
{
    /// <summary>
    /// The commitment note (Nota de Empenho) that resultadoDespesa prints (its designer-made class was lost;
    /// written again from that caller): the header labels the page finds by name and fills from the
    /// chosen row, each under its caption, the prefecture logo xrPictureBox1, and one detail line per
    /// item of the bound List&lt;NotaEmpenho&gt;.
    /// </summary>
    public class XtraReport1 : XtraReport
    {
        // label name and its caption, in the order they print (two to a line)
        private static readonly string[,] Campos =
        {
            { "xrLabel2", "Entidade" }, { "xrLabel3", "Data" },
            { "xrLabel77", "Empenho" }, { "xrLabel7", "Processo" },
            { "xrLabel8", "Ficha" }, { "xrLabel10", "Fornecedor" },
            { "xrLabel13", "CPF/CNPJ" }, { "xrLabel15", "Banco" },
            { "xrLabel17", "Agência" }, { "xrLabel19", "Conta" },
            { "xrLabel21", "Endereço" }, { "xrLabel23", "CEP" },
            { "xrLabel25", "Local de entrega" }, { "xrLabel30", "Licitação" },
            { "xrLabel31", "Condição de pagamento" }, { "xrLabel32", "Prazo de entrega" },
            { "xrLabel33", "Validade" }, { "xrLabel40", "Órgão" },
            { "xrLabel41", "Unidade orçamentária" }, { "xrLabel42", "Unidade executora" },
            { "xrLabel43", "Função" }, { "xrLabel44", "Subfunção" },
            { "xrLabel45", "Programa" }, { "xrLabel49", "Ação" },
            { "xrLabel50", "Categoria" }, { "xrLabel51", "Atuação" },
            { "xrLabel53", "Fonte de recurso" }, { "xrLabel110", "Ativo não financeiro" },
            { "xrLabel55", "Passivo não financeiro" }, { "xrLabel57", "Dotação atual" },
            { "xrLabel59", "Empenhado anterior" }, { "xrLabel61", "Valor empenhado" },
            { "xrLabel62", "Saldo" }, { "xrLabel126", "Vínculo" },
            { "xrLabel78", "Descrição do vínculo" }, { "xrLabel128", "Valor do vínculo" },
            { "xrLabel129", "Centro de custo" }, { "xrLabel132", "Descrição do centro de custo" },
            { "xrLabel131", "Valor do centro de custo" }, { "xrLabel76", "Cota 1" },
            { "xrLabel84", "Cota 2" }, { "xrLabel86", "Cota 3" },
            { "xrLabel87", "Cota 4" }, { "xrLabel112", "Cota 5" },
            { "xrLabel113", "Cota 6" }, { "xrLabel114", "Cota 7" },
            { "xrLabel115", "Cota 8" }, { "xrLabel116", "Cota 9" },
            { "xrLabel117", "Cota 10" }, { "xrLabel118", "Cota 11" },
            { "xrLabel119", "Cota 12" }
        };

        // item field and its caption
        private static readonly string[,] Itens =
        {
            { "item", "Item" }, { "quantidade", "Qtde" }, { "unidade", "Unid." },
            { "descricao", "Descrição" }, { "valorUnitario", "Valor unitário" }, { "valorTotal", "Valor total" }
        };

        /// <summary>
        /// Column widths, matched to Itens by index, so both arrays must keep the same length and
        /// order; they add up to 650 (3 × 50 + 300 + 100 + 100), the same width as the two 325-wide
        /// header columns.
        /// </summary>
        private static readonly float[] Larguras = { 50F, 50F, 50F, 300F, 100F, 100F };

        public XtraReport1()
        {
            // The picture box sits at the band's top-left, and the title starts at 100 so it
            // clears the 80-wide logo.
            var topo = new TopMarginBand { HeightF = 100F };
            topo.Controls.Add(new XRPictureBox { Name = "xrPictureBox1", WidthF = 80F, HeightF = 60F });
            topo.Controls.Add(new XRLabel { Name = "xrLabel1", Text = "NOTA DE EMPENHO", LeftF = 100F, TopF = 30F, WidthF = 500F, HeightF = 20F, Font = new Font("Arial", 12F, FontStyle.Bold) });
            Bands.Add(topo);

            var cabecalho = new ReportHeaderBand();
            for (var i = 0; i < Campos.GetLength(0); i++)
            {
                // Even entries go to the left column and odd ones to the right, two per 20-high
                // row. Entry 5 gets left = 325 and top = (5 / 2) × 20 = 40, the right half of the
                // third row.
                var left = (i % 2) * 325F;
                var top = (i / 2) * 20F;
                cabecalho.Controls.Add(new XRLabel { Name = "cap_" + Campos[i, 0], Text = Campos[i, 1] + ":", LeftF = left, TopF = top, WidthF = 125F, HeightF = 20F });
                // The value label takes the bare name from Campos and blank text so it can be
                // found by that name; the caption's "cap_" prefix keeps the two names apart. Each
                // half is 125 for the caption plus 200 for the value, filling the 325 step.
                cabecalho.Controls.Add(new XRLabel { Name = Campos[i, 0], Text = "", LeftF = left + 125F, TopF = top, WidthF = 200F, HeightF = 20F });
            }
            Bands.Add(cabecalho);

            // The page header repeats the column captions on every page; the detail band prints
            // once per item.
            var colunas = new PageHeaderBand();
            var detalhe = new DetailBand();
            var x = 0F;
            for (var i = 0; i < Itens.GetLength(0); i++)
            {
                colunas.Controls.Add(new XRLabel { Name = "cap_" + Itens[i, 0], Text = Itens[i, 1], LeftF = x, WidthF = Larguras[i], HeightF = 20F });
                var valor = new XRLabel { Name = "item_" + Itens[i, 0], LeftF = x, WidthF = Larguras[i], HeightF = 20F };
                // The binding has no data source of its own, so the field is read from the data
                // the report is bound to; only index 5 (valorTotal) is formatted with "{0:N2}".
                valor.DataBindings.Add("Text", null, Itens[i, 0], i == 5 ? "{0:N2}" : null);
                detalhe.Controls.Add(valor);
                x += Larguras[i];
            }
            Bands.Add(colunas);
            Bands.Add(detalhe);
        }
    }
}
