/*
 * Check-box column for a DevExpress grid that, outside design mode, applies shared defaults for
 * filtering, header wrapping and validation display. It also exposes flat properties that forward
 * to the check editor, the cell style and the edit form settings.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridDataCheckColumn : GridViewDataCheckColumn
    {
        public GridDataCheckColumn()
        {
            if (!IsDesignMode())
            {
                this.Settings.AutoFilterCondition = AutoFilterCondition.Contains;
                this.HeaderStyle.Wrap = DefaultBoolean.True;
                this.PropertiesCheckEdit.ValidationSettings.Display = Display.Dynamic;
                // Invalid cells get this fixed background color, paired with dynamic display so
                // the error text takes space only when it is shown.
                this.PropertiesCheckEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
            }
        }

        #region [ Properties ]
        public bool IsRequired
        {
            get { return this.PropertiesCheckEdit.ValidationSettings.RequiredField.IsRequired; }
            set { this.PropertiesCheckEdit.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public HorizontalAlign HorizontalAlign
        {
            get { return CellStyle.HorizontalAlign; }
            set { CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            // Reads true only when the edit form setting is exactly DefaultBoolean.True; Default
            // and False both read as false.
            get { return (EditFormSettings.Visible == DefaultBoolean.True); }
            set { EditFormSettings.Visible = value ? DefaultBoolean.True : DefaultBoolean.False; }
        }

        public string DisplayFormatString
        {
            get { return this.PropertiesCheckEdit.DisplayFormatString; }
            set { this.PropertiesCheckEdit.DisplayFormatString = value; }
        }
        #endregion
    }
}
