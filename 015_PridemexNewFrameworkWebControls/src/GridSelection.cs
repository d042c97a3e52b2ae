/*
 * Wraps a select-all checkbox and a single-column selection grid in one composite control,
 * building both children lazily through EnsureChildControls. DataBind rebuilds the grid's column
 * from the Column* properties and then asks the grid to search; the grid's DataSearch is forwarded
 * to this control's DataSearch, and the DataSource that subscribers put on the event arguments is
 * cached as Source. Ticking or clearing the checkbox posts back and calls the grid's CheckAll or
 * UncheckAll. Column settings and AllowPaging live in ViewState, while page size, key field and
 * accent-insensitive filtering are stored on the grid itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    [ToolboxData("<{0}:GridSelection runat=server></{0}:GridSelection>")]
    public class GridSelection : WebControl, INamingContainer
    {
        #region "Fields"

        /// <summary>
        /// Both children are null until CreateChildControls runs, so GetSelectedKeys, CheckAll,
        /// UncheckAll, Uncheck and GetSelectedFieldValues, which do not call EnsureChildControls,
        /// need the controls to have been built first.
        /// </summary>
        private CheckBox chkSelectAll;
        private GridView grvSelection;

        #endregion "Fields"
        #region "Events"

        /// <summary>
        /// A handler assigns SearchEventArgs.DataSource; RaiseDataSearch keeps that value as the
        /// Source of this control.
        /// </summary>
        public event SearchEventHandler DataSearch;

        #endregion "Events"
        #region "Properties"

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string ColumnCaption
        {
            get { return ConvertHelper.ToString(ViewState["ColumnCaption"]); }
            set { ViewState["ColumnCaption"] = value; }
        }
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string ColumnFieldName
        {
            get { return ConvertHelper.ToString(ViewState["ColumnFieldName"]); }
            set { ViewState["ColumnFieldName"] = value; }
        }
        [Bindable(true), Category("Appearance"), DefaultValue(false), Localizable(true)]
        public bool AllowPaging
        {
            get { return ViewState["AllowPaging"].ToBoolean(); }
            set
            {
                // The value is kept in ViewState so CreateChildControls can apply it on a later
                // build; the grid's pager is changed directly only when the grid already exists.
                ViewState["AllowPaging"] = value;
                if (grvSelection != null)
                    grvSelection.SettingsPager.Mode = value ? GridViewPagerMode.ShowPager : GridViewPagerMode.ShowAllRecords;
            }
        }
        [Bindable(true), Category("Appearance"), DefaultValue(10), Localizable(true)]
        public int PageSize
        {
            // This control does not keep the value in ViewState because it lives on the grid's
            // pager, so reading or writing it forces the child controls to be created first.
            get { EnsureChildControls(); return grvSelection.SettingsPager.PageSize; }
            set { EnsureChildControls(); grvSelection.SettingsPager.PageSize = value; }
        }
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string ColumnWidth
        {
            get { return ConvertHelper.ToString(ViewState["ColumnWidth"]); }
            set { ViewState["ColumnWidth"] = value; }
        }
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string ColumnFormat
        {
            get { return ConvertHelper.ToString(ViewState["ColumnFormat"]); }
            set { ViewState["ColumnFormat"] = value; }
        }
        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ColumnMaxLength
        {
            get { return ConvertHelper.ToString(ViewState["ColumnMaxLength"]); }
            set { ViewState["ColumnMaxLength"] = value; }
        }
        [Bindable(true), Category("Behavior"), Localizable(true)]
        public string KeyFieldName
        {
            // Forwards to the grid, creating the child controls first if they do not exist yet.
            get { EnsureChildControls(); return grvSelection.KeyFieldName; }
            set { EnsureChildControls(); grvSelection.KeyFieldName = value; }
        }
        /// <summary>
        /// Cached data: set from the event arguments after each DataSearch, or taken from the grid
        /// on the first read of Source while still null.
        /// </summary>
        private object _source = null;
        [Bindable(true), Category("Data"), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Source
        {
            get
            {
                return GetDataSource();
            }
        }
        [Bindable(true), DefaultValue(true), Localizable(true)]
        public bool ClientEnabled
        {
            // Reads as true when nothing has been stored, matching the DefaultValue attribute.
            get { return ViewState["ClientEnabled"].ConvertTo<bool>(true); }
            set
            {
                // Comes first because the setter writes the value straight onto the checkbox and
                // the grid, which exist only after CreateChildControls.
                EnsureChildControls();
                this.ViewState["ClientEnabled"] = value;
                chkSelectAll.ClientEnabled = value;
                grvSelection.ClientEnabled = value;
            }
        }
        public bool IsAccentInsensitiveFilter
        {
            get { EnsureChildControls(); return grvSelection.IsAccentInsensitiveFilter; }
            set { EnsureChildControls(); grvSelection.IsAccentInsensitiveFilter = value; }
        }

        #endregion "Properties"
        #region "Methods"

        protected override void CreateChildControls()
        {
            // Clearing first keeps a repeated build from adding a second wrapper with duplicate
            // child IDs.
            Controls.Clear();

            chkSelectAll = ControlHelper.Create<CheckBox>("chkSelectAll");
            chkSelectAll.Text = "Selecionar Todos";
            chkSelectAll.Width = Unit.Percentage(100);
            // AutoPostBack sends a click to the server at once, so chkSelectAll_CheckedChanged can
            // check or uncheck the grid.
            chkSelectAll.AutoPostBack = true;
            chkSelectAll.CheckedChanged += chkSelectAll_CheckedChanged;

            grvSelection = ControlHelper.Create<GridView>("grvSelection");
            grvSelection.Width = Unit.Percentage(100);
            grvSelection.CssClass = "Pridemex-GridSelection-Grid";
            grvSelection.SkinID = "Pridemex-Selection";
            grvSelection.ClientInstanceName = "grvSelection";
            // The grid's search request goes through grvSelection_DataSearch and reaches this
            // control's DataSearch subscribers.
            grvSelection.DataSearch += grvSelection_DataSearch;
            // The pager mode is read from AllowPaging here, and the AllowPaging setter updates it
            // again when set after the child controls are built.
            grvSelection.SettingsPager.Mode = AllowPaging ? GridViewPagerMode.ShowPager : GridViewPagerMode.ShowAllRecords;
            grvSelection.SettingsBehavior.AllowSort = true;
            grvSelection.SettingsBehavior.AllowGroup = false;
            grvSelection.SettingsBehavior.AllowFocusedRow = true;
            grvSelection.Settings.ShowFilterRow = true;
            grvSelection.Settings.ShowFilterRowMenu = true;
            grvSelection.Settings.ShowGroupPanel = false;

            // Both children go into one wrapper div, with the checkbox added ahead of the grid.
            var divWrapper = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-GridSelection-Wrapper");
            divWrapper.Controls.Add(chkSelectAll);
            divWrapper.Controls.Add(grvSelection);
            Controls.Add(divWrapper);

            base.CreateChildControls();
        }

        public override void DataBind()
        {
            // The column is rebuilt from the current property values before the grid is asked to
            // search, so the search result binds against the new column layout.
            base.DataBind();

            EnsureChildControls();
            SetConfigGrid();
            grvSelection.RaiseDataSearch();
        }
        /// <summary>
        /// Resets the control: checkbox cleared, all rows unchecked, no focused row (-1), first
        /// page, empty filter and no data source on the grid.
        /// </summary>
        public void Clear()
        {
            EnsureChildControls();

            chkSelectAll.Checked = false;

            grvSelection.UncheckAll();
            grvSelection.FocusedRowIndex = -1;
            grvSelection.PageIndex = 0;
            grvSelection.FilterExpression = string.Empty;
            grvSelection.DataSource = null;
        }
        public IEnumerable<T> GetSelectedKeys<T>()
        {
            // ToList copies the keys into a list, so callers get a snapshot rather than a sequence
            // tied to the grid's later selection.
            return grvSelection.GetSelectedKeys<T>().ToList();
        }
        public void CheckAll()
        {
            // Unlike UncheckAll, this leaves chkSelectAll as it is.
            grvSelection.CheckAll();
        }
        public void CheckAll<T>(params T[] keys)
        {
            grvSelection.CheckAll(keys);
        }
        public void UncheckAll()
        {
            chkSelectAll.Checked = false;
            grvSelection.UncheckAll();
        }
        public void Uncheck<T>(params T[] keys)
        {
            // Passes only the given keys to the grid's UncheckAll overload; chkSelectAll is left
            // unchanged.
            grvSelection.UncheckAll(keys);
        }
        public IEnumerable<object> GetSelectedFieldValues(params string[] fieldNames)
        {
            return grvSelection.GetSelectedFieldValues(fieldNames);
        }
        
        private object GetDataSource()
        {
            // The grid is asked for its source only while nothing is cached, and that result is
            // reused on later reads.
            if (_source.IsNull())
            {
                _source = grvSelection.GetSource();
            }
            return _source;
        }
        private void RaiseDataSearch(SearchEventArgs e)
        {
            // With no subscribers the event arguments are ignored and the cached source stays as
            // it was.
            if (DataSearch.IsNotNull())
            {
                DataSearch(this, e);

                // Read after the handlers have run, so the DataSource a handler set on the
                // arguments becomes the new Source.
                _source = e.DataSource;
            }
        }
        private void SetConfigGrid()
        {
            // Columns come only from this control, so auto-generation is off and the column list
            // is cleared before adding, which keeps repeated DataBind calls from stacking columns.
            grvSelection.AutoGenerateColumns = false;
            grvSelection.Styles.AlternatingRow.Enabled = DevExpress.Utils.DefaultBoolean.False;

            // Colunas            
            grvSelection.Columns.Clear();
            // One column is built from the five Column* properties, all passed as the strings
            // stored in ViewState.
            grvSelection.AddColumns(ColumnFieldName, ColumnCaption, ColumnWidth, ColumnFormat, ColumnMaxLength, true);
        }
        protected void grvSelection_DataSearch(object sender, SearchEventArgs e)
        {
            RaiseDataSearch(e);
        }
        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on the checkbox postback: a ticked box calls the grid's CheckAll and a cleared
            // box calls its UncheckAll.
            if (chkSelectAll.Checked)
            {
                grvSelection.CheckAll();
            }
            else
            {
                grvSelection.UncheckAll();
            }
        }

        #endregion "Methods"
    }
}
