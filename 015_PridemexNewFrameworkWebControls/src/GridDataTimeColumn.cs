using System.Drawing;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma coluna do GridViewDataTimeEditColumn alterada para o padrão do sistema.
    /// </summary>
    public class GridDataTimeColumn : GridViewDataTimeEditColumn
    {
        #region Construtores

        /// <summary>
        /// Construtor da classe GridDataTimeColumn.
        /// </summary>
        public GridDataTimeColumn()
        {
            if (!IsDesignMode())
            {
                // Equals filtering on time values; the default contains-style filter does not suit
                // times.
                Settings.AutoFilterCondition = AutoFilterCondition.Equals;
                PropertiesTimeEdit.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Static;
                PropertiesTimeEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Especifica se o controle é requerido.
        /// </summary>
        public bool IsRequired
        {
            get { return PropertiesTimeEdit.ValidationSettings.RequiredField.IsRequired; }
            set { PropertiesTimeEdit.ValidationSettings.RequiredField.IsRequired = value; }
        }

        /// <summary>
        /// Especifica o alinhamento do controle.
        /// </summary>
        public HorizontalAlign HorizontalAlign
        {
            get { return CellStyle.HorizontalAlign; }
            set { CellStyle.HorizontalAlign = value; }
        }

        /// <summary>
        /// Especifica se o controle tem permição para edição.
        /// </summary>
        public bool AllowEdit
        {
            // True only when Visible is explicitly True; the default value reads as false.
            get { return EditFormSettings.Visible == DevExpress.Utils.DefaultBoolean.True; }
            set
            {
                EditFormSettings.Visible = value ?
                    DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Determina o tipo do dado.
        /// </summary>
        public string DisplayFormatString
        {
            get { return PropertiesTimeEdit.DisplayFormatString; }
            set { PropertiesTimeEdit.DisplayFormatString = value; }
        }

        #endregion
    }
}
