/*
 * Text column for a DevExpress grid that, outside design mode, filters by substring, shows
 * validation errors dynamically with a fixed invalid background and wraps headers. It also exposes
 * flat properties that forward to the text editor, the cell style and the edit form settings.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridDataTextColumn : GridViewDataTextColumn
    {
        public GridDataTextColumn()
        {
            if (!IsDesignMode())
            {
                this.Settings.AutoFilterCondition = AutoFilterCondition.Contains;
                this.PropertiesTextEdit.ValidationSettings.Display = Display.Dynamic;
                this.PropertiesTextEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.HeaderStyle.Wrap = DefaultBoolean.True;
            }
        }

        #region [ Properties ]
        /// <summary>
        /// When true, an empty text fails the editor's required-field validation.
        /// </summary>
        public bool IsRequired
        {
            get { return this.PropertiesTextEdit.ValidationSettings.RequiredField.IsRequired; }
            set { this.PropertiesTextEdit.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public HorizontalAlign HorizontalAlign
        {
            get { return CellStyle.HorizontalAlign; }
            set { CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            // Reads true only for an explicit DefaultBoolean.True; a column left at Default
            // reports false.
            get { return (this.EditFormSettings.Visible == DefaultBoolean.True); }
            set { EditFormSettings.Visible = value ? DefaultBoolean.True : DefaultBoolean.False; }
        }

        public string DisplayFormatString
        {
            get { return this.PropertiesTextEdit.DisplayFormatString; }
            set { this.PropertiesTextEdit.DisplayFormatString = value; }
        }

        /// <summary>
        /// Forwards to the text editor's MaxLength, which limits how many characters the editor
        /// accepts.
        /// </summary>
        public int MaxLength
        {
            get { return this.PropertiesTextEdit.MaxLength; }
            set { this.PropertiesTextEdit.MaxLength = value; }
        }
        #endregion
    }
}
