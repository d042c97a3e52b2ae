/*
 * Check-box column for the tree list with wrapping headers, dynamic validation display and a fixed
 * invalid-state color on its check editor. Its properties are thin views over base settings:
 * IsRequired and DisplayFormatString go to PropertiesCheckEdit, HorizontalAlign to CellStyle, and
 * AllowEdit to EditFormSettings.Visible.
 */
using DevExpress.Web.ASPxTreeList;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeDataCheckColumn : TreeListCheckColumn
    {
        public TreeDataCheckColumn()
        {
            if (!IsDesignMode())
            {
                this.HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
                this.PropertiesCheckEdit.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.PropertiesCheckEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
            }
        }


        public bool IsRequired
        {
            get { return this.PropertiesCheckEdit.ValidationSettings.RequiredField.IsRequired; }
            set { this.PropertiesCheckEdit.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public System.Web.UI.WebControls.HorizontalAlign HorizontalAlign
        {
            get { return this.CellStyle.HorizontalAlign; }
            set { this.CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            // Only DefaultBoolean.True reads as true; Default and False both read false, so
            // reading and writing back an untouched column turns Default into False.
            get { return this.EditFormSettings.Visible == DevExpress.Utils.DefaultBoolean.True; }
            set { this.EditFormSettings.Visible = value ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False; }
        }

        public string DisplayFormatString
        {
            get { return this.PropertiesCheckEdit.DisplayFormatString; }
            set { this.PropertiesCheckEdit.DisplayFormatString = value; }
        }
    }
}
