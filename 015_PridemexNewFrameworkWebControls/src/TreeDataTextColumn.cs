/*
 * Text column for the tree list with dynamic validation display, a fixed invalid-state color and
 * wrapping headers. Every property is a pass-through: IsRequired, DisplayFormatString and
 * MaxLength go to PropertiesTextEdit, HorizontalAlign to CellStyle, and AllowEdit to
 * EditFormSettings.Visible, so the column keeps no state of its own.
 */
using DevExpress.Web.ASPxTreeList;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeDataTextColumn : TreeListTextColumn
    {
        public TreeDataTextColumn()
        {
            if (!IsDesignMode())
            {
                this.PropertiesTextEdit.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.PropertiesTextEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        public bool IsRequired
        {
            get { return this.PropertiesTextEdit.ValidationSettings.RequiredField.IsRequired; }
            set { this.PropertiesTextEdit.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public System.Web.UI.WebControls.HorizontalAlign HorizontalAlign
        {
            get { return this.CellStyle.HorizontalAlign; }
            set { this.CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            // Only an explicit DefaultBoolean.True counts as editable; the base Default value
            // reads as false, and writing false stores False rather than restoring Default.
            get { return this.EditFormSettings.Visible == DevExpress.Utils.DefaultBoolean.True; }
            set { this.EditFormSettings.Visible = value ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False; }
        }

        public string DisplayFormatString
        {
            get { return this.PropertiesTextEdit.DisplayFormatString; }
            set { this.PropertiesTextEdit.DisplayFormatString = value; }
        }

        public int MaxLength
        {
            get { return this.PropertiesTextEdit.MaxLength; }
            set { this.PropertiesTextEdit.MaxLength = value; }
        }
    }
}
