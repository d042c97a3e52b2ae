/*
 * Date-time column for the tree list whose date editor shows validation errors dynamically with a
 * fixed invalid-state color and whose header text wraps. IsRequired forwards to
 * PropertiesDateEdit.ValidationSettings and HorizontalAlign to CellStyle, so neither keeps state
 * of its own.
 */
using DevExpress.Web.ASPxTreeList;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeDataDateColumn : TreeListDateTimeColumn
    {
        public TreeDataDateColumn()
        {
            if (!IsDesignMode())
            {
                this.PropertiesDateEdit.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.PropertiesDateEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        public bool IsRequired
        {
            get { return this.PropertiesDateEdit.ValidationSettings.RequiredField.IsRequired; }
            set { this.PropertiesDateEdit.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public System.Web.UI.WebControls.HorizontalAlign HorizontalAlign
        {
            get { return this.CellStyle.HorizontalAlign; }
            set { this.CellStyle.HorizontalAlign = value; }
        }
    }
}
