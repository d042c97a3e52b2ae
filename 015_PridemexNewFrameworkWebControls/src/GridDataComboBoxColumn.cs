/*
 * Combo-box column for a DevExpress grid with shared validation and filtering defaults,
 * callback-driven item loading, and an event-based way to fetch its items. A page subscribes to
 * DataSearch and calls this class's DataBind. The handler fills SearchEventArgs.DataSource, which
 * becomes the combo box's data source. Most other properties forward directly to the combo box
 * editor settings, the cell style or the edit form settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridDataComboBoxColumn : GridViewDataComboBoxColumn
    {
        public event SearchEventHandler DataSearch;

        public GridDataComboBoxColumn()
        {
            if (!IsDesignMode())
            {
                this.Settings.AutoFilterCondition = AutoFilterCondition.Contains;
                this.PropertiesComboBox.ValidationSettings.Display = Display.Dynamic;
                this.PropertiesComboBox.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.HeaderStyle.Wrap = DefaultBoolean.True;
                // Callback mode loads list items from the server on demand, ten per request,
                // rather than sending the whole list with the page.
                this.PropertiesComboBox.EnableCallbackMode = true;
                this.PropertiesComboBox.CallbackPageSize = 10;
            }
        }

        #region [ Properties ]
        public bool IsRequired
        {
            get { return this.PropertiesComboBox.ValidationSettings.RequiredField.IsRequired; }
            set { this.PropertiesComboBox.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public string ValueField
        {
            get { return this.PropertiesComboBox.ValueField; }
            set { this.PropertiesComboBox.ValueField = value; }
        }

        public string TextField
        {
            get { return this.PropertiesComboBox.TextField; }
            set { this.PropertiesComboBox.TextField = value; }
        }

        /// <summary>
        /// Propriedade que informa o tipo de dado do valor
        /// </summary>
        [TypeConverter(typeof(DevExpress.Web.ASPxEditors.ListEditValueTypeTypeConverter))]
        public Type ValueType
        {
            get { return PropertiesComboBox.ValueType; }
            set { this.PropertiesComboBox.ValueType = value; }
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
            get { return this.PropertiesComboBox.DisplayFormatString; }
            set { this.PropertiesComboBox.DisplayFormatString = value; }
        }

        public string DefaultItem
        {
            // Stored in view state so it survives postbacks; a missing entry is passed through
            // ConvertHelper.ToString.
            get { return ConvertHelper.ToString(ViewState["DefaultItem"]); }
            set { ViewState["DefaultItem"] = value; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Declared with new, so it runs only when called through a GridDataComboBoxColumn
        /// reference; a call through a base-typed reference reaches the grid column's own DataBind.
        /// It does not call the base method itself.
        /// </summary>
        public new void DataBind()
        {
            if (DataSearch.IsNotNull())
            {
                // A fresh argument object is made on each call, and whatever the handlers leave in
                // DataSource is assigned as is.
                var e = new SearchEventArgs();

                this.DataSearch(this, e);

                this.PropertiesComboBox.DataSource = e.DataSource;
            }
        }
        #endregion

    }
}
