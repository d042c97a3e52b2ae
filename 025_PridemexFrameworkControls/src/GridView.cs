/*
 * Sets up DevExpress grid controls with this project's defaults and builds grid columns from text
 * settings. The grid replaces each column's auto-filter criterion with an OR of the typed text in
 * upper case and an accent-stripped copy of it. Its client script asks confirmaRemocao2() before
 * posting back a custom button whose ID contains "Excluir", which is the ID CommandColumnExcluir
 * gives its button. The command column classes each add one custom image button and preset its
 * image, tooltip, ID and Permissoes. AuxiliarPesquisaPopup splits pipe-separated header, field,
 * width and format strings and adds one text column per position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.Framework.Controls
{
    using DevExpress.Data.Filtering;
    using Pridemex.Framework.Util;

    public class GridView : DevExpress.Web.ASPxGridView.ASPxGridView, IPermissao
    {
        /// <summary>
        /// The defaults apply only at run time. With EnableCallBacks off, grid actions go through
        /// ordinary postbacks.
        /// </summary>
        public GridView()
        {
            if (!DesignMode)
            {
                this.Width = Unit.Percentage(100);
                this.SkinID = "GridPridemex";
                this.CssClass = "left";
                this.Settings.ShowFilterRow = true;
                this.Settings.ShowHorizontalScrollBar = false;
                this.Settings.ShowVerticalScrollBar = false;
                this.Settings.ShowGroupPanel = true;
                this.Settings.ShowFilterRowMenu = true;
                this.EnableCallBacks = false;
                // The pager fills {0}, {1} and {2} with its page and item numbers.
                this.SettingsPager.Summary.AllPagesText = "Páginas: {0} - {1} ({2} itens)";
                this.SettingsPager.Summary.Text = "Página {0} de {1} ({2} itens)";
                // Going through the property installs the delete-confirmation client script in
                // CustomButtonClick.
                GerarScriptExcluir = true;
                this.ProcessColumnAutoFilter += GridViewAutoFiltro;
            }
        }

        /// <summary>
        /// Adds an accent-insensitive match to the built-in filter. For typed "ação" it builds
        /// Or(op(Field,"AÇÃO"), op(Field,"ACAO")), where op is the original function, such as
        /// Contains.
        /// </summary>
        public void GridViewAutoFiltro(object sender, ASPxGridViewAutoFilterEventArgs e)
        {
            // Only the criteria-creation pass is rewritten. Other event kinds keep the grid's own
            // handling.
            if (e.Kind != GridViewAutoFilterEventKind.CreateCriteria) return;
            if (object.ReferenceEquals(e.Criteria, null)) return;
            // An exact type check, so subclasses and other operator kinds such as binary
            // comparisons pass through unchanged.
            if (e.Criteria.GetType() != typeof(FunctionOperator)) return;
            // The clone is read only for its operator type. The field and value operands are
            // rebuilt below.
            var operatorCopy = ((FunctionOperator)e.Criteria).Clone();
            var operatorType = operatorCopy.OperatorType;
            var thisvalue = e.Value.ToUpper();
            var str = e.Value.ToUpper();
            // The two arrays pair by index, so normal[i] becomes repl[i]. Entries must be added to
            // both at the same position.
            var normal = new[]{"Á", "Ã", "Â", "Ó", "Õ", "É", "Ê", "Í", "Ó", "Õ", "Ô", "Ú", "Ç"};
            var repl = new[] { "A", "A", "A", "O", "O", "E", "E", "I", "O", "O", "O", "U", "C" };

            for (int i = 0; i < normal.Length; i++)
                str = str.Replace(normal[i], repl[i]);

            OperandProperty left = new OperandProperty(e.Column.FieldName);
            OperandValue right1 = new OperandValue(thisvalue);
            OperandValue right2 = new OperandValue(str);
            List<FunctionOperator> functionOperatorList = new List<FunctionOperator>();
            functionOperatorList.Add(new FunctionOperator(operatorType, left, right1));
            functionOperatorList.Add(new FunctionOperator(operatorType, left, right2));
            // Replacing e.Criteria makes the grid filter with the OR of both variants instead of
            // the original single criterion.
            e.Criteria = CriteriaOperator.Or((IEnumerable<CriteriaOperator>)functionOperatorList);
        }

        private string permissoes;
        public string Permissoes
        {
            get { return permissoes; }
            set { permissoes = value; }
        }

        private bool isVarreComponente;
        public bool IsVarreComponente
        {
            get { return isVarreComponente; }
            set { isVarreComponente = value; }
        }

        /// <summary>
        /// The getter is true only when CustomButtonClick equals this exact script text, so any
        /// other handler reads as false. Setting false clears the handler.
        /// </summary>
        public bool GerarScriptExcluir
        {
            get
            {
                return this.ClientSideEvents.CustomButtonClick == "function(s,e){e.processOnServer=e.buttonID.indexOf('Excluir')>=0?confirmaRemocao2():true;}";
            }
            set
            {
                if (value)
                {
                    // For button IDs containing 'Excluir', processOnServer takes the result of the
                    // page function confirmaRemocao2(). Every other button always posts to the
                    // server.
                    this.ClientSideEvents.CustomButtonClick = "function(s,e){e.processOnServer=e.buttonID.indexOf('Excluir')>=0?confirmaRemocao2():true;}";
                }
                else
                {
                    this.ClientSideEvents.CustomButtonClick = string.Empty;
                }
            }
        }
    }

    public class GridViewCommand : DevExpress.Web.ASPxGridView.GridViewCommandColumn, IPermissao
    {
        /// <summary>
        /// The run-time defaults put image buttons in a captionless, narrow first column.
        /// </summary>
        public GridViewCommand()
        {
            if (!this.IsDesignMode())
            {
                Caption = " ";
                Width = Unit.Percentage(1);
                VisibleIndex = 0;
                ButtonType = ButtonType.Image;
            }
        }
        
        private string permissoes;
        public string Permissoes
        {
            get
            {
                return permissoes;
            }
            set
            {
                permissoes = value;
            }
        }

        private bool isVarreComponente;
        public bool IsVarreComponente
        {
            get { return isVarreComponente; }
            set { isVarreComponente = value; }
        }
    }

    /// <summary>
    /// A command column with exactly one custom button, added in the constructor. The three
    /// properties index CustomButtons[0], so they work only after that button exists, which happens
    /// only outside design mode.
    /// </summary>
    public class CommandColumn : GridViewCommand
    {
        public string ImageUrl
        {
            get { return this.CustomButtons[0].Image.Url; }
            set { this.CustomButtons[0].Image.Url = value; }
        }

        public string Legenda
        {
            get { return this.CustomButtons[0].Image.ToolTip; }
            set { this.CustomButtons[0].Image.ToolTip = value; }
        }

        public string ButtonId
        {
            get { return this.CustomButtons[0].ID; }
            set { this.CustomButtons[0].ID = value; }
        }

        public CommandColumn()
        {
            if (!this.IsDesignMode())
            {
                GridViewCommandColumnCustomButton customButton = new GridViewCommandColumnCustomButton();
                CustomButtons.Add(customButton);
            }
        }
    }

    public class CommandColumnEditar : CommandColumn
    {
        public CommandColumnEditar()
        {
            if (!this.IsDesignMode())
            {
                // A new HyperLink resolves the app-relative "~" path into a URL for the image.
                ImageUrl = new HyperLink().ResolveUrl("~/UI/img/ico-edit.png");
                Legenda = "Editar";
                ButtonId = "Editar";
                Permissoes = "Gravar";
            }
        }
    }

    public class CommandColumnExcluir : CommandColumn
    {
        public CommandColumnExcluir()
        {
            if (!this.IsDesignMode())
            {
                ImageUrl = new HyperLink().ResolveUrl("~/UI/img/ico-excluir.png");
                Legenda = "Excluir";
                // The ID "Excluir" is what makes the grid's client script ask for confirmation
                // before posting back.
                ButtonId = "Excluir";
                Permissoes = "Excluir";
            }
        }
    }

    public class CommandColumnVerDetalhes : CommandColumn
    {
        /// <summary>
        /// Header template that renders an image button and a script block. The script toggles the
        /// customization window of the grid whose client instance name is given.
        /// </summary>
        public class CaixaColunasTemplate : ITemplate
        {
            private string ClientInstanceName;

            public CaixaColunasTemplate(string clientInstanceName)
            {
                this.ClientInstanceName = clientInstanceName;
            }

            public void InstantiateIn(System.Web.UI.Control container)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine("<script type=\"text/javascript\">");
                // The lines go through string.Format at the literal below, so {0} becomes the
                // instance name and doubled braces become literal braces. Name "grid1" yields
                // btnCaixaColunas_grid1_Click calling grid1.ShowCustomizationWindow().
                sb.AppendLine("function btnCaixaColunas_{0}_Click(s, e) {{");
                sb.AppendLine("    if ({0}.IsCustomizationWindowVisible())");
                sb.AppendLine("        {0}.HideCustomizationWindow();");
                sb.AppendLine("    else");
                sb.AppendLine("        {0}.ShowCustomizationWindow();");
                sb.AppendLine("}}");
                // This function's name carries no instance suffix; it only hides the window when
                // it is open.
                sb.AppendLine("function FecharCustWindows() {{");
                sb.AppendLine("    if ({0}.IsCustomizationWindowVisible())");
                sb.AppendLine("        {0}.HideCustomizationWindow();");
                sb.AppendLine("}}");
                sb.AppendLine("</script>");

                var editor = new DevExpress.Web.ASPxEditors.ASPxImage();
                editor.AlternateText = "Caixa de Colunas";
                editor.SkinID = "BotaoNovo";
                editor.ImageUrl = "~/UI/img/ico-calendario.png";
                editor.ToolTip = "Caixa de Colunas";
                // The click handler calls the suffixed function written into the literal, tying
                // button and script to the same instance name.
                editor.ClientSideEvents.Click = string.Format("function(s,e){{btnCaixaColunas_{0}_Click(s,e);}}", ClientInstanceName);

                Literal literal = new Literal();
                literal.Text = string.Format(sb.ToString(), ClientInstanceName);

                container.Controls.Add(editor);
                container.Controls.Add(literal);
            }
        }

        /// <summary>
        /// Set this before ExibirCaixaColunas, because the template captures the name when
        /// ExibirCaixaColunas is set to true.
        /// </summary>
        public string ClientInstanceName { get; set; }

        private bool exibirCaixaColunas = false;
        public bool ExibirCaixaColunas 
        {
            get
            {
                return this.exibirCaixaColunas;
            }
            set
            {
                this.exibirCaixaColunas = value;
                if (this.exibirCaixaColunas)
                {
                    // A later change to ClientInstanceName has no effect on this template; setting
                    // ExibirCaixaColunas again builds a new one.
                    this.HeaderTemplate = new CaixaColunasTemplate(ClientInstanceName);
                }
                else
                {
                    this.HeaderTemplate = null;
                }
            }
        }

        public CommandColumnVerDetalhes()
        {
            if (!this.IsDesignMode())
            {
                ImageUrl = new HyperLink().ResolveUrl("~/UI/img/ico-pesquisar.png");
                Legenda = "Ver Detalhes";
                ButtonId = "VerDetalhes";
                Permissoes = "VerDetalhes";
            }
        }

    }

    public class DataTextColumn : GridViewDataTextColumn, IPermissao
    {
        /// <summary>
        /// The Contains default makes the grid build a function criterion for this column, which
        /// the grid's accent handler rewrites.
        /// </summary>
        public DataTextColumn()
        {
            if (!this.IsDesignMode())
            {
                Settings.AutoFilterCondition = DevExpress.Web.ASPxGridView.AutoFilterCondition.Contains;
                this.HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        private string permissoes;
        public string Permissoes
        {
            get
            {
                // Null or empty reads as "PERMITIR", and that value is stored, so later reads
                // return it too.
                if (string.IsNullOrEmpty(permissoes))
                {
                    permissoes = "PERMITIR";
                }

                return permissoes;
            }
            set
            {
                permissoes = value;
            }
        }

        private bool isVarreComponente;
        public bool IsVarreComponente
        {
            get { return isVarreComponente; }
            set { isVarreComponente = value; }
        }
    }

    public static class AuxiliarPesquisaPopup
    {
        /// <summary>
        /// Width text decides size and visibility: "20%" gives 20 percent, "150" gives 150 pixels,
        /// and "0" or a negative number hides the column. Non-numeric width text makes
        /// Convert.ToInt32 throw. An empty format keeps the default display.
        /// </summary>
        public static GridViewDataTextColumn Criar(string cabecalho, string campo, string tamanho, string formato)
        {
            GridViewDataTextColumn column = new GridViewDataTextColumn();
            column.Settings.AutoFilterCondition = DevExpress.Web.ASPxGridView.AutoFilterCondition.Contains;
            column.Caption = cabecalho;
            column.FieldName = campo;
            column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            column.CellStyle.VerticalAlign = VerticalAlign.Top;
            // Alignment comes from the field-name prefix, not from the data type.
            column.CellStyle.HorizontalAlign = ObterHorizontalAlign(campo);

            string varTamanho = tamanho;

            if (varTamanho.EndsWith("%"))
            {
                varTamanho = varTamanho.Substring(0, varTamanho.Length - 1);
            }

            if (Convert.ToInt32(varTamanho) > 0)
            {
                if (tamanho.ToString().EndsWith("%"))
                    column.Width = Unit.Percentage(Convert.ToInt32(tamanho.Substring(0, tamanho.Length - 1)));
                else
                    column.Width = Unit.Pixel(Convert.ToInt32(tamanho));
            }
            else
                column.Visible = false;

            if (!string.IsNullOrEmpty(formato))
                column.PropertiesTextEdit.DisplayFormatString = formato;

            return column;
        }

        /// <summary>
        /// Montar Colunas Grid pelas strings passados do controle
        /// </summary>
        public static void MontarColunasGrid(ASPxGridView gridPopUpSearchControl, string GridCabecalho, string GridCampos, string GridTamanhoColunas, string GridFormatos)
        {
            // Remove as colunas do grid... Limpa
            gridPopUpSearchControl.Columns.Clear();

            // Formats are optional; headers, fields and widths are required. If any is missing,
            // the grid stays with no columns after the clear above.
            bool err = string.IsNullOrEmpty(GridCabecalho) || string.IsNullOrEmpty(GridCampos) ||
                string.IsNullOrEmpty(GridTamanhoColunas);

            string[] cabecalho = new string[] { };
            string[] campos = new string[] { };
            string[] tamanho = new string[] { };
            string[] formato = new string[] { };

            if (!err)
            {
                cabecalho = GridCabecalho.Split('|');
                campos = GridCampos.Split('|');
                tamanho = GridTamanhoColunas.Split('|');
                // Formats are matched by position; columns beyond a shorter list get no
                // format in the loop below.
                formato = GetFormatoColuna(GridFormatos, GridCabecalho);


                // All three lists must have the same count. If they differ, no column is added and
                // the grid stays empty.
                err = (!((cabecalho.Length == campos.Length) && (cabecalho.Length == tamanho.Length)) || (campos.Length != tamanho.Length));
            }

            if (formato == null)
            {
                formato = new string[cabecalho.Length];
            }

            if (!err)
            {
                for (int i = 0; i < cabecalho.Length; i++)
                {
                    GridViewDataTextColumn column = AuxiliarPesquisaPopup.Criar(cabecalho[i], campos[i], tamanho[i], i < formato.Length ? formato[i] : null);
                    gridPopUpSearchControl.Columns.Add(column);
                }
            }
        }

        #region Metodos Privados

        /// <summary>
        /// Obter Formato Colunas
        /// </summary>
        private static string[] GetFormatoColuna(string formatos, string headers)
        {
            string texto = formatos;

            // Formats are split only when the text contains a '|'. A single format such as "{0:c}"
            // without a separator is dropped, and an all-null array sized to the header count is
            // returned.
            if (string.IsNullOrEmpty(texto) || texto.IndexOf('|') == -1)
            {
                return new string[headers.Split('|').Length];
            }
            else
            {
                return texto.Split('|');
            }
        }

        private static HorizontalAlign ObterHorizontalAlign(string campo)
        {
            // Only the first two characters count, compared case-sensitively: "vlTotal" and
            // "idCliente" align right, while "VlTotal" or an empty field name give NotSet.
            string parte = (string.IsNullOrEmpty(campo) ? "" : campo.Substring(0, 2));
            var lstTipo = new List<string> { "vl", "cd", "id" };
            if (lstTipo.Contains(parte))
            {
                return HorizontalAlign.Right;
            }
            return HorizontalAlign.NotSet;
        }

        #endregion

    }
}
