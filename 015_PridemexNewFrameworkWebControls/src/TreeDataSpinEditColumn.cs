/*
 * Spin-edit column for the tree list with dynamic validation display, a fixed invalid-state color
 * and wrapping headers. IsRequired, DisplayFormatString, HorizontalAlign and AllowEdit forward to
 * PropertiesSpinEdit, CellStyle and EditFormSettings. AllowNegative and Precision are kept in
 * ViewState, so they persist across postbacks, and are read back through ConvertHelper.
 */
using DevExpress.Web.ASPxTreeList;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeDataSpinEditColumn : TreeListSpinEditColumn
    {
        public TreeDataSpinEditColumn()
        {
            if (!IsDesignMode())
            {
                this.PropertiesSpinEdit.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.PropertiesSpinEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        /// <summary>
        /// The raw ViewState entry is null until first set; ConvertHelper.ToBoolean turns whatever
        /// is stored into a bool.
        /// </summary>
        public bool AllowNegative
        {
            get { return ConvertHelper.ToBoolean(ViewState["AllowNegative"]); }
            set { ViewState["AllowNegative"] = value; }
        }

        public string Precision
        {
            get { return ConvertHelper.ToString(ViewState["Precision"]); }
            set { ViewState["Precision"] = value; }
        }

        public bool IsRequired
        {
            get { return this.PropertiesSpinEdit.ValidationSettings.RequiredField.IsRequired; }
            set { this.PropertiesSpinEdit.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public System.Web.UI.WebControls.HorizontalAlign HorizontalAlign
        {
            get { return this.CellStyle.HorizontalAlign; }
            set { this.CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            get { return this.EditFormSettings.Visible == DevExpress.Utils.DefaultBoolean.True; }
            // Setting false stores DefaultBoolean.False explicitly, which differs from leaving the
            // base Default value.
            set { this.EditFormSettings.Visible = value ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False; }
        }

        public string DisplayFormatString
        {
            get { return this.PropertiesSpinEdit.DisplayFormatString; }
            set { this.PropertiesSpinEdit.DisplayFormatString = value; }
        }
    }
}
