/*
 * Date column for a DevExpress grid that, outside design mode, sets substring filtering, dynamic
 * validation display, a fixed invalid-cell background and header wrapping. It also exposes flat
 * properties that forward to the date editor, the cell style and the edit form settings.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridDataDateColumn : GridViewDataDateColumn
    {
        public GridDataDateColumn()
        {
            if (!IsDesignMode())
            {
                this.Settings.AutoFilterCondition = AutoFilterCondition.Contains;
                this.PropertiesDateEdit.ValidationSettings.Display = Display.Dynamic;
                this.PropertiesDateEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.HeaderStyle.Wrap = DefaultBoolean.True;
            }
        }

        #region [ Properties ]
        /// <summary>
        /// Forwards to the date editor's required-field rule, so an empty date fails validation
        /// when this is true.
        /// </summary>
        public bool IsRequired
        {
            get { return this.PropertiesDateEdit.ValidationSettings.RequiredField.IsRequired; }
            set { this.PropertiesDateEdit.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public HorizontalAlign HorizontalAlign
        {
            get { return CellStyle.HorizontalAlign; }
            set { CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            // Only an explicit DefaultBoolean.True reads as true; the setter never writes Default.
            get { return (EditFormSettings.Visible == DefaultBoolean.True); }
            set { EditFormSettings.Visible = value ? DefaultBoolean.True : DefaultBoolean.False; }
        }

        public string DisplayFormatString
        {
            get { return this.PropertiesDateEdit.DisplayFormatString; }
            set { this.PropertiesDateEdit.DisplayFormatString = value; }
        }
        #endregion
    }
}
