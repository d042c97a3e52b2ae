/*
 * Numeric spin-edit column for a DevExpress grid that, outside design mode, filters by exact
 * value, shows validation errors dynamically with a fixed invalid background and wraps header
 * text. It adds flat properties that forward to the spin editor, the cell style and the edit form,
 * plus two settings kept in view state.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridDataSpinEditColumn : GridViewDataSpinEditColumn
    {
        public GridDataSpinEditColumn()
        {
            if (!IsDesignMode())
            {
                // Equals together with the value filter mode makes the filter row compare the
                // typed number with the cell value, instead of searching text the way the Contains
                // setting of the other columns does.
                this.Settings.AutoFilterCondition = AutoFilterCondition.Equals;
                this.Settings.FilterMode = ColumnFilterMode.Value;
                this.PropertiesSpinEdit.ValidationSettings.Display = Display.Dynamic;
                this.PropertiesSpinEdit.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.HeaderStyle.Wrap = DefaultBoolean.True;
            }
        }

        #region [ Properties ]

        public bool AllowNegative
        {
            // Persisted in view state so the flag survives postbacks; the value for a missing
            // entry comes from ConvertHelper.ToBoolean.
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

        public HorizontalAlign HorizontalAlign
        {
            get { return CellStyle.HorizontalAlign; }
            set { CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            get { return (EditFormSettings.Visible == DefaultBoolean.True); }
            set { EditFormSettings.Visible = value ? DefaultBoolean.True : DefaultBoolean.False; }
        }

        public string DisplayFormatString
        {
            get { return this.PropertiesSpinEdit.DisplayFormatString; }
            set { this.PropertiesSpinEdit.DisplayFormatString = value; }
        }
        #endregion
    }
}
