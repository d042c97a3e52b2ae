/*
 * Combo-box column for the tree list whose editor has dynamic validation display, a fixed
 * invalid-state color, wrapping headers and callback loading in pages of 10. Most properties
 * forward to PropertiesComboBox, CellStyle or EditFormSettings, while DefaultItem is kept in
 * ViewState so it persists across postbacks. DataBind raises DataSearch and assigns the result to
 * PropertiesComboBox.DataSource without calling a base bind, and since it is declared new it runs
 * only when called through a TreeDataComboBoxColumn reference.
 */
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeDataComboBoxColumn : TreeListComboBoxColumn
    {
        /// <summary>
        /// Handlers fill SearchEventArgs.DataSource, which DataBind then makes the combo editor's
        /// item source.
        /// </summary>
        public event SearchEventHandler DataSearch;

        public TreeDataComboBoxColumn()
        {
            if (!IsDesignMode())
            {
                this.PropertiesComboBox.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.PropertiesComboBox.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
                this.PropertiesComboBox.EnableCallbackMode = true;
                this.PropertiesComboBox.CallbackPageSize = 10;
            }
        }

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
        /// The type converter lets ValueType be written as text in markup.
        /// </summary>
        [TypeConverter(typeof(ListEditValueTypeTypeConverter))]
        public Type ValueType
        {
            get { return this.PropertiesComboBox.ValueType; }
            set { this.PropertiesComboBox.ValueType = value; }
        }

        public System.Web.UI.WebControls.HorizontalAlign HorizontalAlign
        {
            get { return this.CellStyle.HorizontalAlign; }
            set { this.CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            get { return this.EditFormSettings.Visible == DevExpress.Utils.DefaultBoolean.True; }
            // As in the other columns, only DefaultBoolean.True reads back as true.
            set { this.EditFormSettings.Visible = value ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False; }
        }

        public string DisplayFormatString
        {
            get { return this.PropertiesComboBox.DisplayFormatString; }
            set { this.PropertiesComboBox.DisplayFormatString = value; }
        }

        public string DefaultItem
        {
            get { return ConvertHelper.ToString(ViewState["DefaultItem"]); }
            set { ViewState["DefaultItem"] = value; }
        }

        public new void DataBind()
        {
            // When DataSearch fails the IsNotNull check, the editor's existing data source is left
            // unchanged.
            if (DataSearch.IsNotNull())
            {
                SearchEventArgs ea = new SearchEventArgs();
                DataSearch(this, ea);
                PropertiesComboBox.DataSource = ea.DataSource;
            }
        }
    }
}
