// Small working stand-in for the DevExpress ASPxGridView (DevExpress.Web.ASPxGridView), written from
// the callers in this repository. It is not the maker's code. A System.Web DataBoundControl that
// binds DataSource or DataSourceID (IDataSource), keeps the bound rows for the request (binding again
// on demand, raising DataBinding, when rows are needed and nothing bound yet), and offers filtering
// (filter row, CriteriaOperator), sorting and grouping (CustomColumnSort / CustomColumnGroup), paging,
// selection, focused row, total summaries, an edit form driven through the protected Raise* virtuals,
// custom buttons, templates, and HtmlRowPrepared / HtmlDataCellPrepared / HtmlCommandCellPrepared with
// real TableRow / TableCell objects. Everything posts back (no callbacks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.Data;

namespace DevExpress.Web.ASPxGridView
{
    public class GridViewColumnCollection : WebColumnCollection<GridViewColumn>
    {
        internal GridViewColumnCollection(ASPxGridView grid) : base(grid.OnColumnsChanged) { }
    }

    /// <summary>The selected rows of a grid, kept as key values.</summary>
    public class GridViewSelection
    {
        private readonly ASPxGridView _grid;
        internal GridViewSelection(ASPxGridView grid) { _grid = grid; }

        public int Count { get { return _grid.SelectedKeys.Count; } }
        public bool IsRowSelected(int visibleIndex) { var k = _grid.KeyOfVisibleRow(visibleIndex); return k != null && IsRowSelectedByKey(k); }
        public bool IsRowSelectedByKey(object keyValue) { return _grid.SelectedKeys.Any(k => DataItemHelper.ValuesEqual(k, keyValue)); }
        public void SelectRow(int visibleIndex) { SetSelection(visibleIndex, true); }
        public void UnselectRow(int visibleIndex) { SetSelection(visibleIndex, false); }
        public void SetSelection(int visibleIndex, bool selected) { var k = _grid.KeyOfVisibleRow(visibleIndex); if (k != null) SetSelectionByKey(k, selected); }
        public void SelectRowByKey(object keyValue) { SetSelectionByKey(keyValue, true); }
        public void UnselectRowByKey(object keyValue) { SetSelectionByKey(keyValue, false); }
        public void SetSelectionByKey(object keyValue, bool selected)
        {
            if (keyValue == null) return;
            var keys = _grid.SelectedKeys;
            keys.RemoveAll(k => DataItemHelper.ValuesEqual(k, keyValue));
            if (selected)
            {
                if (_grid.SettingsBehavior.AllowSelectSingleRowOnly) keys.Clear();
                keys.Add(keyValue);
            }
            _grid.SelectedKeys = keys;
        }
        public void SelectAll() { _grid.SelectedKeys = _grid.FilteredKeys().ToList(); }
        public void UnselectAll() { _grid.SelectedKeys = new List<object>(); }
    }

    /// <summary>Container of a column's DataItemTemplate in one row.</summary>
    public class GridViewDataItemTemplateContainer : Control, INamingContainer, IDataItemContainer
    {
        internal GridViewDataItemTemplateContainer(ASPxGridView grid, int visibleIndex, GridViewDataColumn column, object dataItem, object keyValue)
        {
            Grid = grid; VisibleIndex = visibleIndex; Column = column; DataItem = dataItem; KeyValue = keyValue;
        }
        public ASPxGridView Grid { get; private set; }
        public int VisibleIndex { get; private set; }
        public GridViewDataColumn Column { get; private set; }
        public object DataItem { get; private set; }
        public object KeyValue { get; private set; }
        public string Text { get { return Convert.ToString(DataItemHelper.GetValue(DataItem, Column.FieldName), CultureInfo.CurrentCulture); } }
        int IDataItemContainer.DataItemIndex { get { return VisibleIndex; } }
        int IDataItemContainer.DisplayIndex { get { return VisibleIndex; } }
    }

    /// <summary>Container of the edit form (its editors, or the EditForm template).</summary>
    public class GridViewEditFormTemplateContainer : WebControl, INamingContainer, IDataItemContainer
    {
        internal GridViewEditFormTemplateContainer(ASPxGridView grid, int visibleIndex) : base(HtmlTextWriterTag.Div) { Grid = grid; VisibleIndex = visibleIndex; }
        public ASPxGridView Grid { get; private set; }
        public int VisibleIndex { get; private set; }
        public object DataItem { get { return VisibleIndex >= 0 ? Grid.GetRow(VisibleIndex) : null; } }
        public object KeyValue { get { return VisibleIndex >= 0 ? Grid.KeyOfVisibleRow(VisibleIndex) : null; } }
        int IDataItemContainer.DataItemIndex { get { return VisibleIndex; } }
        int IDataItemContainer.DisplayIndex { get { return VisibleIndex; } }
    }

    /// <summary>Container of the StatusBar template.</summary>
    public class GridViewStatusBarTemplateContainer : Control, INamingContainer
    {
        internal GridViewStatusBarTemplateContainer(ASPxGridView grid) { Grid = grid; }
        public ASPxGridView Grid { get; private set; }
    }

    /// <summary>Container of a header template.</summary>
    public class GridViewHeaderTemplateContainer : Control, INamingContainer
    {
        internal GridViewHeaderTemplateContainer(GridViewColumn column) { Column = column; }
        public GridViewColumn Column { get; private set; }
    }

    /// <summary>Stands in an EditForm template for the grid's own editors, Update or Cancel button.</summary>
    public class ASPxGridViewTemplateReplacement : WebControl
    {
        public GridViewTemplateReplacementType ReplacementType { get; set; }
        public string ColumnID { get; set; }

        internal ASPxGridView FindGrid()
        {
            for (Control c = Parent; c != null; c = c.Parent)
            {
                var container = c as GridViewEditFormTemplateContainer;
                if (container != null) return container.Grid;
                var grid = c as ASPxGridView;
                if (grid != null) return grid;
            }
            return null;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            var grid = FindGrid();
            switch (ReplacementType)
            {
                case GridViewTemplateReplacementType.EditFormUpdateButton:
                    if (grid != null) writer.Write(grid.CommandLinkHtml(grid.SettingsText.CommandUpdate, null, null, ClientScriptHelper.PostBack(grid, "UPDATEEDIT")));
                    break;
                case GridViewTemplateReplacementType.EditFormCancelButton:
                    if (grid != null) writer.Write(grid.CommandLinkHtml(grid.SettingsText.CommandCancel, null, null, ClientScriptHelper.PostBack(grid, "CANCELEDIT")));
                    break;
                // This branch covers every other type, EditFormCellEditor included, and renders
                // only what was added as children. CreateEditForm fills only the EditFormEditors
                // or EditFormContent placeholder, and ColumnID is never read, so a per-column
                // placeholder stays empty. DevExpress renders that column's editor in it.
                default:
                    RenderChildren(writer);
                    break;
            }
        }
    }

    /// <summary>Lets criteria read a grid row's fields, unbound columns included.</summary>
    internal sealed class GridRowAccessor : IFieldValueProvider
    {
        private readonly ASPxGridView _grid;
        private readonly int _index;
        public GridRowAccessor(ASPxGridView grid, int index) { _grid = grid; _index = index; }
        public object GetFieldValue(string fieldName) { return _grid.GetListSourceValue(_index, fieldName); }
    }

    /// <summary>The grid.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxGridView : DataBoundControl, INamingContainer, IPostBackEventHandler, IPostBackDataHandler
    {
        #region Fields
        private readonly GridViewColumnCollection _columns;
        private readonly ASPxSummaryItemCollection _totalSummary = new ASPxSummaryItemCollection();
        private readonly ASPxSummaryItemCollection _groupSummary = new ASPxSummaryItemCollection();
        private readonly ASPxGridViewSettings _settings;
        private readonly ASPxGridViewBehaviorSettings _settingsBehavior;
        private readonly ASPxGridViewPagerSettings _settingsPager;
        private readonly ASPxGridViewEditingSettings _settingsEditing;
        private readonly ASPxGridViewTextSettings _settingsText = new ASPxGridViewTextSettings();
        private readonly ASPxGridViewDetailSettings _settingsDetail = new ASPxGridViewDetailSettings();
        private readonly ASPxGridViewStyles _styles = new ASPxGridViewStyles();
        private readonly ASPxGridViewTemplates _templates = new ASPxGridViewTemplates();
        private readonly Border _border = new Border();
        private GridViewClientSideEvents _clientSideEvents;
        private readonly GridViewSelection _selection;

        private List<object> _rows = new List<object>();
        private bool _bound;
        private bool _binding;
        private List<VisibleRow> _view;
        private List<int> _filteredIndexes;
        private List<GridViewDataColumn> _autoColumns;
        private readonly Dictionary<string, Dictionary<int, object>> _unboundCache = new Dictionary<string, Dictionary<int, object>>();
        private Type _dataRowType;

        private Table _table;
        private GridViewEditFormTemplateContainer _editForm;
        private readonly List<KeyValuePair<GridViewDataColumn, Control>> _editors = new List<KeyValuePair<GridViewDataColumn, Control>>();
        private readonly Dictionary<string, GridViewDataItemTemplateContainer> _cellTemplates = new Dictionary<string, GridViewDataItemTemplateContainer>();
        private bool _editFresh;
        private string _editError;
        private bool _selectionChangedOnClient;
        private bool _focusChangedOnClient;
        private readonly List<Tuple<int, int, bool>> _hiddenSelectInputs = new List<Tuple<int, int, bool>>();
        #endregion

        #region Event keys
        private static readonly object EventCustomColumnSort = new object();
        private static readonly object EventCustomColumnGroup = new object();
        private static readonly object EventCustomColumnDisplayText = new object();
        private static readonly object EventCustomUnboundColumnData = new object();
        private static readonly object EventProcessColumnAutoFilter = new object();
        private static readonly object EventAutoFilterCellEditorInitialize = new object();
        private static readonly object EventCellEditorInitialize = new object();
        private static readonly object EventParseValue = new object();
        private static readonly object EventInitNewRow = new object();
        private static readonly object EventRowInserting = new object();
        private static readonly object EventRowInserted = new object();
        private static readonly object EventRowUpdating = new object();
        private static readonly object EventRowUpdated = new object();
        private static readonly object EventRowDeleting = new object();
        private static readonly object EventRowDeleted = new object();
        private static readonly object EventRowValidating = new object();
        private static readonly object EventStartRowEditing = new object();
        private static readonly object EventCancelRowEditing = new object();
        private static readonly object EventHtmlRowPrepared = new object();
        private static readonly object EventHtmlRowCreated = new object();
        private static readonly object EventHtmlDataCellPrepared = new object();
        private static readonly object EventHtmlCommandCellPrepared = new object();
        private static readonly object EventHtmlEditFormCreated = new object();
        private static readonly object EventCustomButtonCallback = new object();
        private static readonly object EventPageIndexChanged = new object();
        private static readonly object EventSelectionChanged = new object();
        private static readonly object EventFocusedRowChanged = new object();
        private static readonly object EventCustomCallback = new object();
        private static readonly object EventBeforeColumnSortingGrouping = new object();
        #endregion

        public ASPxGridView()
        {
            _columns = new GridViewColumnCollection(this);
            Func<StateBag> bag = () => ViewState;
            _settings = new ASPxGridViewSettings(bag);
            _settingsBehavior = new ASPxGridViewBehaviorSettings(bag);
            _settingsPager = new ASPxGridViewPagerSettings(bag);
            _settingsEditing = new ASPxGridViewEditingSettings(bag);
            _selection = new GridViewSelection(this);
        }

        #region Settings and appearance
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridViewColumnCollection Columns { get { return _columns; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxSummaryItemCollection TotalSummary { get { return _totalSummary; } }
        /// <summary>
        /// The items are kept but never calculated or rendered in this stub. Group rows show only
        /// the caption, the value and the child count, whereas DevExpress shows group summary texts
        /// in group rows.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxSummaryItemCollection GroupSummary { get { return _groupSummary; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewSettings Settings { get { return _settings; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewBehaviorSettings SettingsBehavior { get { return _settingsBehavior; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewPagerSettings SettingsPager { get { return _settingsPager; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewEditingSettings SettingsEditing { get { return _settingsEditing; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewTextSettings SettingsText { get { return _settingsText; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewDetailSettings SettingsDetail { get { return _settingsDetail; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewStyles Styles { get { return _styles; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ASPxGridViewTemplates Templates { get { return _templates; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridViewClientSideEvents ClientSideEvents { get { return _clientSideEvents ?? (_clientSideEvents = new GridViewClientSideEvents(() => ViewState)); } }
        public Border Border { get { return _border; } }
        public GridViewSelection Selection { get { return _selection; } }

        public string ClientInstanceName { get { return (string)ViewState["ClientInstanceName"] ?? string.Empty; } set { ViewState["ClientInstanceName"] = value; } }
        public string KeyFieldName { get { return (string)ViewState["KeyFieldName"] ?? string.Empty; } set { ViewState["KeyFieldName"] = value; } }
        public bool AutoGenerateColumns { get { object o = ViewState["AutoGenerateColumns"]; return o == null || (bool)o; } set { ViewState["AutoGenerateColumns"] = value; } }
        /// <summary>
        /// Stored but never read, and false unless set. In DevExpress this defaults to true, and
        /// grid actions then run through callbacks instead of full postbacks.
        /// </summary>
        public bool EnableCallBacks { get; set; }
        public bool EnableRowsCache { get; set; } = true;
        public bool EnableCallbackCompression { get; set; }
        public string Caption { get; set; }
        public string PreviewFieldName { get; set; }
        public string Cursor { get; set; }
        public bool ClientVisible { get { object o = ViewState["ClientVisible"]; return o == null || (bool)o; } set { ViewState["ClientVisible"] = value; } }
        #endregion

        #region Events
        public event ASPxGridViewCustomColumnSortEventHandler CustomColumnSort { add { Events.AddHandler(EventCustomColumnSort, value); } remove { Events.RemoveHandler(EventCustomColumnSort, value); } }
        public event ASPxGridViewCustomColumnSortEventHandler CustomColumnGroup { add { Events.AddHandler(EventCustomColumnGroup, value); } remove { Events.RemoveHandler(EventCustomColumnGroup, value); } }
        public event ASPxGridViewColumnDisplayTextEventHandler CustomColumnDisplayText { add { Events.AddHandler(EventCustomColumnDisplayText, value); } remove { Events.RemoveHandler(EventCustomColumnDisplayText, value); } }
        public event ASPxGridViewColumnDataEventHandler CustomUnboundColumnData { add { Events.AddHandler(EventCustomUnboundColumnData, value); } remove { Events.RemoveHandler(EventCustomUnboundColumnData, value); } }
        public event ASPxGridViewAutoFilterEventHandler ProcessColumnAutoFilter { add { Events.AddHandler(EventProcessColumnAutoFilter, value); } remove { Events.RemoveHandler(EventProcessColumnAutoFilter, value); } }
        public event ASPxGridViewEditorEventHandler AutoFilterCellEditorInitialize { add { Events.AddHandler(EventAutoFilterCellEditorInitialize, value); } remove { Events.RemoveHandler(EventAutoFilterCellEditorInitialize, value); } }
        public event ASPxGridViewEditorEventHandler CellEditorInitialize { add { Events.AddHandler(EventCellEditorInitialize, value); } remove { Events.RemoveHandler(EventCellEditorInitialize, value); } }
        public event ASPxParseValueEventHandler ParseValue { add { Events.AddHandler(EventParseValue, value); } remove { Events.RemoveHandler(EventParseValue, value); } }
        public event ASPxDataInitNewRowEventHandler InitNewRow { add { Events.AddHandler(EventInitNewRow, value); } remove { Events.RemoveHandler(EventInitNewRow, value); } }
        public event ASPxDataInsertingEventHandler RowInserting { add { Events.AddHandler(EventRowInserting, value); } remove { Events.RemoveHandler(EventRowInserting, value); } }
        public event ASPxDataMutatedEventHandler RowInserted { add { Events.AddHandler(EventRowInserted, value); } remove { Events.RemoveHandler(EventRowInserted, value); } }
        public event ASPxDataUpdatingEventHandler RowUpdating { add { Events.AddHandler(EventRowUpdating, value); } remove { Events.RemoveHandler(EventRowUpdating, value); } }
        public event ASPxDataMutatedEventHandler RowUpdated { add { Events.AddHandler(EventRowUpdated, value); } remove { Events.RemoveHandler(EventRowUpdated, value); } }
        public event ASPxDataDeletingEventHandler RowDeleting { add { Events.AddHandler(EventRowDeleting, value); } remove { Events.RemoveHandler(EventRowDeleting, value); } }
        public event ASPxDataMutatedEventHandler RowDeleted { add { Events.AddHandler(EventRowDeleted, value); } remove { Events.RemoveHandler(EventRowDeleted, value); } }
        public event ASPxDataValidationEventHandler RowValidating { add { Events.AddHandler(EventRowValidating, value); } remove { Events.RemoveHandler(EventRowValidating, value); } }
        public event ASPxStartRowEditingEventHandler StartRowEditing { add { Events.AddHandler(EventStartRowEditing, value); } remove { Events.RemoveHandler(EventStartRowEditing, value); } }
        public event ASPxStartRowEditingEventHandler CancelRowEditing { add { Events.AddHandler(EventCancelRowEditing, value); } remove { Events.RemoveHandler(EventCancelRowEditing, value); } }
        public event ASPxGridViewTableRowEventHandler HtmlRowPrepared { add { Events.AddHandler(EventHtmlRowPrepared, value); } remove { Events.RemoveHandler(EventHtmlRowPrepared, value); } }
        public event ASPxGridViewTableRowEventHandler HtmlRowCreated { add { Events.AddHandler(EventHtmlRowCreated, value); } remove { Events.RemoveHandler(EventHtmlRowCreated, value); } }
        public event ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared { add { Events.AddHandler(EventHtmlDataCellPrepared, value); } remove { Events.RemoveHandler(EventHtmlDataCellPrepared, value); } }
        public event ASPxGridViewTableCommandCellEventHandler HtmlCommandCellPrepared { add { Events.AddHandler(EventHtmlCommandCellPrepared, value); } remove { Events.RemoveHandler(EventHtmlCommandCellPrepared, value); } }
        public event ASPxGridViewEditFormEventHandler HtmlEditFormCreated { add { Events.AddHandler(EventHtmlEditFormCreated, value); } remove { Events.RemoveHandler(EventHtmlEditFormCreated, value); } }
        public event ASPxGridViewCustomButtonCallbackEventHandler CustomButtonCallback { add { Events.AddHandler(EventCustomButtonCallback, value); } remove { Events.RemoveHandler(EventCustomButtonCallback, value); } }
        public event EventHandler PageIndexChanged { add { Events.AddHandler(EventPageIndexChanged, value); } remove { Events.RemoveHandler(EventPageIndexChanged, value); } }
        public event EventHandler SelectionChanged { add { Events.AddHandler(EventSelectionChanged, value); } remove { Events.RemoveHandler(EventSelectionChanged, value); } }
        public event EventHandler FocusedRowChanged { add { Events.AddHandler(EventFocusedRowChanged, value); } remove { Events.RemoveHandler(EventFocusedRowChanged, value); } }
        public event ASPxGridViewCustomCallbackEventHandler CustomCallback { add { Events.AddHandler(EventCustomCallback, value); } remove { Events.RemoveHandler(EventCustomCallback, value); } }
        public event EventHandler BeforeColumnSortingGrouping { add { Events.AddHandler(EventBeforeColumnSortingGrouping, value); } remove { Events.RemoveHandler(EventBeforeColumnSortingGrouping, value); } }

        private void Raise<T>(object key, T args) where T : EventArgs
        {
            var h = Events[key] as Delegate;
            if (h != null) h.DynamicInvoke(this, args);
        }
        #endregion

        #region Protected virtual pipeline (overridden by the callers)
        protected virtual void RaiseCustomButton(string buttonID, int visibleIndex)
        {
            var h = (ASPxGridViewCustomButtonCallbackEventHandler)Events[EventCustomButtonCallback];
            if (h != null) h(this, new ASPxGridViewCustomButtonCallbackEventArgs(buttonID, visibleIndex));
        }

        protected virtual void RaiseCustomColumnDisplayText(ASPxGridViewColumnDisplayTextEventArgs e)
        {
            var h = (ASPxGridViewColumnDisplayTextEventHandler)Events[EventCustomColumnDisplayText];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseProcessColumnAutoFilter(ASPxGridViewAutoFilterEventArgs e)
        {
            var h = (ASPxGridViewAutoFilterEventHandler)Events[EventProcessColumnAutoFilter];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseRowInserting(ASPxDataInsertingEventArgs e)
        {
            var h = (ASPxDataInsertingEventHandler)Events[EventRowInserting];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseRowUpdating(ASPxDataUpdatingEventArgs e)
        {
            var h = (ASPxDataUpdatingEventHandler)Events[EventRowUpdating];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseRowDeleting(ASPxDataDeletingEventArgs e)
        {
            var h = (ASPxDataDeletingEventHandler)Events[EventRowDeleting];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseRowValidating(ASPxDataValidationEventArgs e)
        {
            var h = (ASPxDataValidationEventHandler)Events[EventRowValidating];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseInitNewRow(ASPxDataInitNewRowEventArgs e)
        {
            var h = (ASPxDataInitNewRowEventHandler)Events[EventInitNewRow];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseParseValue(ASPxParseValueEventArgs e)
        {
            var h = (ASPxParseValueEventHandler)Events[EventParseValue];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseCellEditorInitialize(ASPxGridViewEditorEventArgs e)
        {
            var h = (ASPxGridViewEditorEventHandler)Events[EventCellEditorInitialize];
            if (h != null) h(this, e);
        }

        /// <summary>
        /// Both events are raised here, in the same call and only after the row is fully built,
        /// with HtmlRowCreated first. DevExpress raises HtmlRowCreated separately, when the row is
        /// created.
        /// </summary>
        protected virtual void RaiseHtmlRowPrepared(ASPxGridViewTableRowEventArgs e)
        {
            var h = (ASPxGridViewTableRowEventHandler)Events[EventHtmlRowCreated];
            if (h != null) h(this, e);
            h = (ASPxGridViewTableRowEventHandler)Events[EventHtmlRowPrepared];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseHtmlDataCellPrepared(ASPxGridViewTableDataCellEventArgs e)
        {
            var h = (ASPxGridViewTableDataCellEventHandler)Events[EventHtmlDataCellPrepared];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseHtmlCommandCellPrepared(ASPxGridViewTableCommandCellEventArgs e)
        {
            var h = (ASPxGridViewTableCommandCellEventHandler)Events[EventHtmlCommandCellPrepared];
            if (h != null) h(this, e);
        }

        protected virtual void RaiseHtmlEditFormCreated(ASPxGridViewEditFormEventArgs e)
        {
            var h = (ASPxGridViewEditFormEventHandler)Events[EventHtmlEditFormCreated];
            if (h != null) h(this, e);
        }

        /// <summary>Tells the grid the type of its rows (kept for new rows).</summary>
        protected void ForceDataRowType(Type type) { _dataRowType = type; }

        protected Type DataRowType2 { get { return _dataRowType; } }
        #endregion

        #region Data binding
        public override void DataBind() { base.DataBind(); }

        protected override void PerformSelect() { DataBindInternal(); }

        /// <summary>Binds the grid: raises DataBinding, reads the rows from DataSource or DataSourceID, builds the row list.</summary>
        protected virtual void DataBindInternal()
        {
            if (_binding) return;
            _binding = true;
            try
            {
                OnDataBinding(EventArgs.Empty);
                DataBindCore();
                RequiresDataBinding = false;
                MarkAsDataBound();
                OnDataBound(EventArgs.Empty);
            }
            finally { _binding = false; }
        }

        /// <summary>Reads the data into the row list.</summary>
        protected virtual void DataBindCore()
        {
            IEnumerable data = null;
            if (!string.IsNullOrEmpty(DataSourceID))
            {
                var view = GetData();
                view.Select(SelectArguments, d => { data = d; });
                _rows = DataItemHelper.ToList(data);
            }
            else
            {
                _rows = DataItemHelper.ToList(DataSource);
            }
            _bound = true;
            _view = null;
            _filteredIndexes = null;
            _unboundCache.Clear();
            _autoColumns = null;
            if (_columns.Count == 0 && AutoGenerateColumns && _rows.Count > 0) _autoColumns = GenerateColumns(_rows[0]);
        }

        private static List<GridViewDataColumn> GenerateColumns(object first)
        {
            var result = new List<GridViewDataColumn>();
            var rowView = first as System.Data.DataRowView;
            if (rowView != null)
            {
                foreach (System.Data.DataColumn c in rowView.Row.Table.Columns) result.Add(new GridViewDataTextColumn { FieldName = c.ColumnName, Caption = c.ColumnName });
            }
            else
            {
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(first))
                {
                    var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid))
                        result.Add(new GridViewDataTextColumn { FieldName = p.Name, Caption = p.Name });
                }
            }
            for (int i = 0; i < result.Count; i++) result[i].Index = i;
            return result;
        }

        /// <summary>Binds on demand when rows are needed and nothing bound them in this request.</summary>
        protected void EnsureRowsBound() { if (!_bound && !_binding) DataBindInternal(); }

        internal void OnColumnsChanged()
        {
            foreach (var c in _columns) c.Grid = this;
            _view = null;
            _filteredIndexes = null;
        }

        /// <summary>A field of a list-source row (unbound columns come from CustomUnboundColumnData).</summary>
        internal object GetListSourceValue(int listIndex, string fieldName)
        {
            if (listIndex < 0 || listIndex >= _rows.Count || string.IsNullOrEmpty(fieldName)) return null;
            var unbound = _columns.OfType<GridViewDataColumn>().FirstOrDefault(c => c.IsUnbound && c.FieldName == fieldName);
            if (unbound != null)
            {
                Dictionary<int, object> cache;
                if (!_unboundCache.TryGetValue(fieldName, out cache)) _unboundCache[fieldName] = cache = new Dictionary<int, object>();
                object value;
                if (!cache.TryGetValue(listIndex, out value))
                {
                    var e = new ASPxGridViewColumnDataEventArgs(this, unbound, listIndex, true);
                    var h = (ASPxGridViewColumnDataEventHandler)Events[EventCustomUnboundColumnData];
                    if (h != null) h(this, e);
                    cache[listIndex] = value = e.Value;
                }
                return value;
            }
            return DataItemHelper.GetValue(_rows[listIndex], fieldName);
        }

        private object KeyOfListRow(int listIndex)
        {
            return string.IsNullOrEmpty(KeyFieldName) ? (object)listIndex : GetListSourceValue(listIndex, KeyFieldName);
        }
        #endregion

        #region Row view: filter, sort, group, page
        private sealed class VisibleRow
        {
            public bool IsGroup;
            public int Level;
            public int ListIndex;
            public GridViewDataColumn GroupColumn;
            public object GroupValue;
            public string Path;
            public int ChildCount;
        }

        internal IList<GridViewDataColumn> EffectiveDataColumns
        {
            get { return (_columns.Count > 0 ? _columns.OfType<GridViewDataColumn>() : (IEnumerable<GridViewDataColumn>)(_autoColumns ?? new List<GridViewDataColumn>())).ToList(); }
        }

        private IEnumerable<GridViewColumn> EffectiveColumns
        {
            get { return _columns.Count > 0 ? _columns.Cast<GridViewColumn>() : (_autoColumns ?? new List<GridViewDataColumn>()).Cast<GridViewColumn>(); }
        }

        /// <summary>The shown columns in display order.</summary>
        public ReadOnlyCollection<GridViewColumn> VisibleColumns
        {
            get { return EffectiveColumns.Where(c => c.IsShown).OrderBy(c => c.VisibleIndex).ThenBy(c => c.Index).ToList().AsReadOnly(); }
        }

        public ReadOnlyCollection<GridViewDataColumn> DataColumns { get { return EffectiveDataColumns.ToList().AsReadOnly(); } }

        private List<GridViewDataColumn> GroupColumns
        {
            get { return EffectiveDataColumns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ThenBy(c => c.Index).ToList(); }
        }

        public int GroupCount { get { return GroupColumns.Count; } }

        private List<VisibleRow> View
        {
            get
            {
                EnsureRowsBound();
                if (_view == null) BuildView();
                return _view;
            }
        }

        private List<int> FilteredIndexes
        {
            get
            {
                EnsureRowsBound();
                if (_filteredIndexes == null) BuildView();
                return _filteredIndexes;
            }
        }

        internal IEnumerable<object> FilteredKeys() { return FilteredIndexes.Select(KeyOfListRow); }

        private void BuildView()
        {
            var criteria = BuildFilterCriteria();
            var indexes = new List<int>();
            for (int i = 0; i < _rows.Count; i++)
                if (ReferenceEquals(criteria, null) || CriteriaOperator.IsTrue(criteria.Evaluate(new GridRowAccessor(this, i)))) indexes.Add(i);
            _filteredIndexes = indexes;

            var groupCols = GroupColumns;
            var sortCols = groupCols.Concat(EffectiveDataColumns.Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None)
                .OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex).ThenBy(c => c.Index)).ToList();
            var sorted = new List<int>(indexes);
            if (sortCols.Count > 0) sorted.Sort((a, b) => CompareRows(sortCols, a, b));

            var view = new List<VisibleRow>();
            AddGroupLevel(view, groupCols, 0, sorted, string.Empty);
            _view = view;
        }

        private int CompareRows(List<GridViewDataColumn> sortCols, int a, int b)
        {
            if (a == b) return 0;
            var handler = (ASPxGridViewCustomColumnSortEventHandler)Events[EventCustomColumnSort];
            foreach (var col in sortCols)
            {
                var order = col.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : col.SortOrder;
                var v1 = GetListSourceValue(a, col.FieldName);
                var v2 = GetListSourceValue(b, col.FieldName);
                int r;
                var e = new CustomColumnSortEventArgs(this, col, v1, v2, a, b, order);
                if (handler != null && col.Settings.SortMode == ColumnSortMode.Custom) handler(this, e);
                r = e.Handled ? e.Result : BinaryOperator.Compare(v1, v2);
                if (order == ColumnSortOrder.Descending) r = -r;
                if (r != 0) return r;
            }
            return a.CompareTo(b);
        }

        private bool SameGroup(GridViewDataColumn col, int a, int b)
        {
            var v1 = GetListSourceValue(a, col.FieldName);
            var v2 = GetListSourceValue(b, col.FieldName);
            var handler = (ASPxGridViewCustomColumnSortEventHandler)Events[EventCustomColumnGroup];
            if (handler != null && col.Settings.SortMode == ColumnSortMode.Custom)
            {
                var e = new CustomColumnSortEventArgs(this, col, v1, v2, a, b, col.SortOrder);
                handler(this, e);
                if (e.Handled) return e.Result == 0;
            }
            return BinaryOperator.Compare(v1, v2) == 0;
        }

        private void AddGroupLevel(List<VisibleRow> view, List<GridViewDataColumn> groupCols, int level, List<int> rows, string parentPath)
        {
            if (level >= groupCols.Count)
            {
                foreach (var i in rows) view.Add(new VisibleRow { ListIndex = i, Level = level });
                return;
            }
            var col = groupCols[level];
            int start = 0;
            while (start < rows.Count)
            {
                int end = start + 1;
                while (end < rows.Count && SameGroup(col, rows[start], rows[end])) end++;
                var run = rows.GetRange(start, end - start);
                var value = GetListSourceValue(rows[start], col.FieldName);
                var path = parentPath + "\u001f" + Convert.ToString(value, CultureInfo.InvariantCulture);
                view.Add(new VisibleRow { IsGroup = true, Level = level, ListIndex = rows[start], GroupColumn = col, GroupValue = value, Path = path, ChildCount = run.Count });
                if (IsGroupExpanded(path)) AddGroupLevel(view, groupCols, level + 1, run, path);
                start = end;
            }
        }

        private bool GroupsAllExpanded { get { object o = ViewState["GroupAll"]; return o == null ? SettingsBehavior.AutoExpandAllGroups : (bool)o; } set { ViewState["GroupAll"] = value; } }
        private List<string> GroupToggled { get { var a = ViewState["GroupToggled"] as string[]; return a == null ? new List<string>() : a.ToList(); } set { ViewState["GroupToggled"] = value.ToArray(); } }
        private bool IsGroupExpanded(string path) { return GroupsAllExpanded ^ GroupToggled.Contains(path); }

        private VisibleRow RowAt(int visibleIndex)
        {
            var view = View;
            return visibleIndex >= 0 && visibleIndex < view.Count ? view[visibleIndex] : null;
        }

        /// <summary>The count of rows that can be shown: group rows plus data rows of expanded groups, over all pages.</summary>
        public int VisibleRowCount { get { return View.Count; } }

        public int PageIndex
        {
            get { object o = ViewState["PageIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["PageIndex"] = value; }
        }

        private int EffectivePageSize
        {
            get { return SettingsPager.Mode == GridViewPagerMode.ShowAllRecords || SettingsPager.PageSize <= 0 || PageIndex < 0 ? int.MaxValue : SettingsPager.PageSize; }
        }

        public int PageCount
        {
            get
            {
                int size = EffectivePageSize;
                if (size == int.MaxValue) return 1;
                return Math.Max(1, (VisibleRowCount + size - 1) / size);
            }
        }

        private int EffectivePageIndex
        {
            get
            {
                if (EffectivePageSize == int.MaxValue) return 0;
                return Math.Max(0, Math.Min(PageIndex, PageCount - 1));
            }
        }

        /// <summary>The visible index of the first row on the current page.</summary>
        public int VisibleStartIndex { get { int size = EffectivePageSize; return size == int.MaxValue ? 0 : EffectivePageIndex * size; } }

        public int FocusedRowIndex
        {
            get { object o = ViewState["FocusedRowIndex"]; return o == null ? -1 : (int)o; }
            set { ViewState["FocusedRowIndex"] = value; }
        }

        /// <summary>The filter: "" clears the filter row values; other text is kept but only the filter row filters rows.</summary>
        public string FilterExpression
        {
            get
            {
                var c = BuildFilterCriteria();
                return ReferenceEquals(c, null) ? (string)ViewState["FilterExpression"] ?? string.Empty : c.ToString();
            }
            set
            {
                if (string.IsNullOrEmpty(value)) ViewState["FilterValues"] = null;
                ViewState["FilterExpression"] = value;
                _view = null;
                _filteredIndexes = null;
            }
        }

        private Dictionary<string, string> FilterValues
        {
            get
            {
                var result = new Dictionary<string, string>();
                var a = ViewState["FilterValues"] as string[];
                if (a != null) for (int i = 0; i + 1 < a.Length; i += 2) result[a[i]] = a[i + 1];
                return result;
            }
            set { ViewState["FilterValues"] = value.Where(kv => !string.IsNullOrEmpty(kv.Value)).SelectMany(kv => new[] { kv.Key, kv.Value }).ToArray(); }
        }

        /// <summary>Sets the filter-row text of a column.</summary>
        public void AutoFilterByColumn(GridViewColumn column, string value)
        {
            var col = column as GridViewDataColumn;
            if (col == null) return;
            var values = FilterValues;
            values[col.FieldName] = value ?? string.Empty;
            FilterValues = values;
            _view = null;
            _filteredIndexes = null;
        }

        public void ClearFilter() { FilterExpression = string.Empty; }

        private CriteriaOperator BuildFilterCriteria()
        {
            var values = FilterValues;
            if (values.Count == 0) return null;
            var parts = new List<CriteriaOperator>();
            foreach (var col in EffectiveDataColumns)
            {
                string text;
                if (!values.TryGetValue(col.FieldName, out text) || string.IsNullOrEmpty(text)) continue;
                var e = new ASPxGridViewAutoFilterEventArgs(col, CreateAutoFilterCriteria(col, text), GridViewAutoFilterEventKind.CreateCriteria, text);
                RaiseProcessColumnAutoFilter(e);
                if (!ReferenceEquals(e.Criteria, null)) parts.Add(e.Criteria);
            }
            return CriteriaOperator.And(parts);
        }

        private Type FieldType(GridViewDataColumn col)
        {
            foreach (var i in Enumerable.Range(0, _rows.Count))
            {
                var v = GetListSourceValue(i, col.FieldName);
                if (v != null) return v.GetType();
            }
            return typeof(string);
        }

        /// <summary>The criteria a filter-row text makes for a column (text functions for strings, comparisons otherwise).</summary>
        protected virtual CriteriaOperator CreateAutoFilterCriteria(GridViewDataColumn col, string text)
        {
            var property = new OperandProperty(col.FieldName);
            var type = FieldType(col);
            var condition = col.Settings.AutoFilterCondition;
            if (type == typeof(string) || col.Settings.FilterMode == ColumnFilterMode.DisplayText)
            {
                switch (condition)
                {
                    case AutoFilterCondition.Contains: return new FunctionOperator(FunctionOperatorType.Contains, property, new OperandValue(text));
                    case AutoFilterCondition.DoesNotContain: return new UnaryOperator(UnaryOperatorType.Not, new FunctionOperator(FunctionOperatorType.Contains, property, new OperandValue(text)));
                    case AutoFilterCondition.EndsWith: return new FunctionOperator(FunctionOperatorType.EndsWith, property, new OperandValue(text));
                    case AutoFilterCondition.Equals: return new BinaryOperator(property, new OperandValue(text), BinaryOperatorType.Equal);
                    case AutoFilterCondition.NotEqual: return new BinaryOperator(property, new OperandValue(text), BinaryOperatorType.NotEqual);
                    case AutoFilterCondition.Like: return new BinaryOperator(property, new OperandValue(text), BinaryOperatorType.Like);
                    default: return new FunctionOperator(FunctionOperatorType.StartsWith, property, new OperandValue(text));
                }
            }
            object value = DataItemHelper.ConvertTo(text, type);
            if (value == null && type == typeof(bool))
            {
                var t = text.Trim().ToLowerInvariant();
                value = t == "sim" || t == "s" || t == "1" || t == "true" || t == "yes";
            }
            if (value == null) return new BinaryOperator(new OperandValue(1), new OperandValue(0), BinaryOperatorType.Equal);
            if (value is DateTime && (condition == AutoFilterCondition.Default || condition == AutoFilterCondition.Equals || condition == AutoFilterCondition.Contains))
            {
                var day = ((DateTime)value).Date;
                return new GroupOperator(GroupOperatorType.And,
                    new BinaryOperator(property, new OperandValue(day), BinaryOperatorType.GreaterOrEqual),
                    new BinaryOperator(property, new OperandValue(day.AddDays(1)), BinaryOperatorType.Less));
            }
            var op = condition == AutoFilterCondition.Less ? BinaryOperatorType.Less
                : condition == AutoFilterCondition.LessOrEqual ? BinaryOperatorType.LessOrEqual
                : condition == AutoFilterCondition.Greater ? BinaryOperatorType.Greater
                : condition == AutoFilterCondition.GreaterOrEqual ? BinaryOperatorType.GreaterOrEqual
                : condition == AutoFilterCondition.NotEqual ? BinaryOperatorType.NotEqual
                : BinaryOperatorType.Equal;
            return new BinaryOperator(property, new OperandValue(value), op);
        }
        #endregion

        #region Row access
        internal object KeyOfVisibleRow(int visibleIndex)
        {
            var row = RowAt(visibleIndex);
            return row == null || row.IsGroup ? null : KeyOfListRow(row.ListIndex);
        }

        /// <summary>Values of a row's fields: one value for one field, an object[] for several.</summary>
        public object GetRowValues(int visibleIndex, params string[] fieldNames)
        {
            var row = RowAt(visibleIndex);
            if (row == null || fieldNames == null || fieldNames.Length == 0) return null;
            if (fieldNames.Length == 1 && fieldNames[0].Contains(";")) fieldNames = fieldNames[0].Split(';');
            if (fieldNames.Length == 1) return GetListSourceValue(row.ListIndex, fieldNames[0]);
            return fieldNames.Select(f => GetListSourceValue(row.ListIndex, f)).ToArray();
        }

        public object GetRowValuesByKeyValue(object keyValue, params string[] fieldNames)
        {
            EnsureRowsBound();
            for (int i = 0; i < _rows.Count; i++)
                if (DataItemHelper.ValuesEqual(KeyOfListRow(i), keyValue))
                    return fieldNames.Length == 1 ? GetListSourceValue(i, fieldNames[0]) : (object)fieldNames.Select(f => GetListSourceValue(i, f)).ToArray();
            return null;
        }

        /// <summary>The data item of a visible row (for a group row, its first data row).</summary>
        public object GetRow(int visibleIndex)
        {
            var row = RowAt(visibleIndex);
            return row == null ? null : _rows[row.ListIndex];
        }

        public object GetRowByKeyValue(object keyValue)
        {
            EnsureRowsBound();
            for (int i = 0; i < _rows.Count; i++) if (DataItemHelper.ValuesEqual(KeyOfListRow(i), keyValue)) return _rows[i];
            return null;
        }

        public int FindVisibleIndexByKeyValue(object keyValue)
        {
            var view = View;
            for (int i = 0; i < view.Count; i++) if (!view[i].IsGroup && DataItemHelper.ValuesEqual(KeyOfListRow(view[i].ListIndex), keyValue)) return i;
            return -1;
        }

        public int GetRowLevel(int visibleIndex) { var row = RowAt(visibleIndex); return row == null ? -1 : row.Level; }
        public bool IsGroupRow(int visibleIndex) { var row = RowAt(visibleIndex); return row != null && row.IsGroup; }
        public bool IsRowExpanded(int visibleIndex) { var row = RowAt(visibleIndex); return row != null && row.IsGroup && IsGroupExpanded(row.Path); }
        public int GetChildRowCount(int groupRowVisibleIndex) { var row = RowAt(groupRowVisibleIndex); return row == null || !row.IsGroup ? 0 : row.ChildCount; }

        public void ExpandRow(int visibleIndex) { ExpandRow(visibleIndex, false); }
        /// <summary>
        /// The recursive argument is ignored, so only this group's own path is toggled and nested
        /// groups keep their state. In DevExpress, true also expands every child group.
        /// </summary>
        public void ExpandRow(int visibleIndex, bool recursive) { SetGroupExpanded(visibleIndex, true); }
        public void CollapseRow(int visibleIndex) { CollapseRow(visibleIndex, false); }
        /// <summary>
        /// The recursive argument is ignored here as well, so nested groups keep their state. In
        /// DevExpress, true also collapses every child group.
        /// </summary>
        public void CollapseRow(int visibleIndex, bool recursive) { SetGroupExpanded(visibleIndex, false); }

        private void SetGroupExpanded(int visibleIndex, bool expanded)
        {
            var row = RowAt(visibleIndex);
            if (row == null || !row.IsGroup || IsGroupExpanded(row.Path) == expanded) return;
            var toggled = GroupToggled;
            if (toggled.Contains(row.Path)) toggled.Remove(row.Path); else toggled.Add(row.Path);
            GroupToggled = toggled;
            _view = null;
        }

        public void ExpandAll() { GroupsAllExpanded = true; GroupToggled = new List<string>(); _view = null; }
        public void CollapseAll() { GroupsAllExpanded = false; GroupToggled = new List<string>(); _view = null; }

        public void SortBy(GridViewColumn column, ColumnSortOrder order)
        {
            var col = column as GridViewDataColumn;
            if (col == null) return;
            col.SortOrder = order;
            if (order == ColumnSortOrder.None) col.SortIndex = -1;
            _view = null;
        }

        public int SortBy(GridViewColumn column, int value)
        {
            var col = column as GridViewDataColumn;
            if (col == null) return -1;
            col.SortIndex = value;
            if (col.SortOrder == ColumnSortOrder.None) col.SortOrder = ColumnSortOrder.Ascending;
            _view = null;
            return value;
        }

        public void ClearSort()
        {
            foreach (var c in EffectiveDataColumns) { c.SortOrder = ColumnSortOrder.None; c.SortIndex = -1; }
            _view = null;
        }

        public int GroupBy(GridViewColumn column) { return GroupBy(column, GroupCount); }
        public int GroupBy(GridViewColumn column, int value)
        {
            var col = column as GridViewDataColumn;
            if (col == null) return -1;
            col.GroupIndex = value;
            _view = null;
            return value;
        }
        public void UnGroup(GridViewColumn column) { GroupBy(column, -1); }
        public void ClearGroup2() { foreach (var c in EffectiveDataColumns) c.GroupIndex = -1; _view = null; }

        internal List<object> SelectedKeys
        {
            get { var a = ViewState["SelKeys"] as object[]; return a == null ? new List<object>() : a.ToList(); }
            set { ViewState["SelKeys"] = value.Select(DataItemHelper.Storable).Where(v => v != null).ToArray(); }
        }

        /// <summary>Field values of the selected rows (list order): a value per row for one field, an object[] for several.</summary>
        public List<object> GetSelectedFieldValues(params string[] fieldNames)
        {
            EnsureRowsBound();
            var keys = SelectedKeys;
            var result = new List<object>();
            if (keys.Count == 0 || fieldNames == null || fieldNames.Length == 0) return result;
            for (int i = 0; i < _rows.Count; i++)
            {
                var k = KeyOfListRow(i);
                if (!keys.Any(s => DataItemHelper.ValuesEqual(s, k))) continue;
                result.Add(fieldNames.Length == 1 ? GetListSourceValue(i, fieldNames[0]) : fieldNames.Select(f => GetListSourceValue(i, f)).ToArray());
            }
            return result;
        }

        public object GetTotalSummaryValue(ASPxSummaryItem item)
        {
            if (item == null) return null;
            return item.Calculate(FilteredIndexes.Select(i => string.IsNullOrEmpty(item.FieldName) ? (object)1 : GetListSourceValue(i, item.FieldName)));
        }
        #endregion

        #region Editing
        public bool IsEditing { get { object o = ViewState["Editing"]; return o != null && (bool)o; } }
        public bool IsNewRowEditing { get { object o = ViewState["EditNew"]; return IsEditing && o != null && (bool)o; } }

        /// <summary>The visible index of the row being edited; -1 for a new row or when nothing is edited.</summary>
        public int EditingRowVisibleIndex
        {
            get
            {
                if (!IsEditing || IsNewRowEditing) return -1;
                return FindVisibleIndexByKeyValue(ViewState["EditKey"]);
            }
        }

        private void SetEditState(bool editing, bool isNew, object key)
        {
            ViewState["Editing"] = editing;
            ViewState["EditNew"] = isNew;
            ViewState["EditKey"] = DataItemHelper.Storable(key);
            _editError = null;
            ChildControlsCreated = false;
        }

        public void StartEdit(int visibleIndex)
        {
            var key = KeyOfVisibleRow(visibleIndex);
            if (key == null) return;
            var e = new ASPxStartRowEditingEventArgs(key);
            Raise(EventStartRowEditing, e);
            if (e.Cancel) return;
            SetEditState(true, false, key);
            _editFresh = true;
        }

        public void AddNewRow()
        {
            SetEditState(true, true, null);
            _editFresh = true;
        }

        public void CancelEdit()
        {
            if (!IsEditing) return;
            var key = ViewState["EditKey"];
            SetEditState(false, false, null);
            Raise(EventCancelRowEditing, new ASPxStartRowEditingEventArgs(key));
        }

        /// <summary>Takes the edit form's values through ParseValue, RaiseRowValidating and RaiseRowInserting/Updating.</summary>
        public void UpdateEdit()
        {
            if (!IsEditing) return;
            EnsureChildControls();
            bool valid = true;
            foreach (var kv in _editors)
            {
                var edit = kv.Value as ASPxEdit;
                if (edit != null) { edit.Validate(); valid &= edit.IsValid; }
            }
            if (!valid) return;

            bool isNew = IsNewRowEditing;
            var newValues = new OrderedDictionary();
            foreach (var kv in _editors)
            {
                var editor = kv.Value as ASPxEditBase;
                object value = editor != null ? editor.Value : null;
                var pe = new ASPxParseValueEventArgs(kv.Key.FieldName, value);
                RaiseParseValue(pe);
                newValues[kv.Key.FieldName] = pe.Value;
            }
            var keys = new OrderedDictionary();
            var oldValues = new OrderedDictionary();
            object key = ViewState["EditKey"];
            if (!isNew)
            {
                if (!string.IsNullOrEmpty(KeyFieldName)) keys[KeyFieldName] = key;
                int vi = FindVisibleIndexByKeyValue(key);
                if (vi >= 0) foreach (var col in EffectiveDataColumns) oldValues[col.FieldName] = GetRowValues(vi, col.FieldName);
            }

            var ve = new ASPxDataValidationEventArgs(isNew) { Keys = keys, OldValues = oldValues, NewValues = newValues };
            RaiseRowValidating(ve);
            if (ve.HasErrors)
            {
                _editError = string.IsNullOrEmpty(ve.RowError) ? string.Join(" ", ve.Errors.Values) : ve.RowError;
                return;
            }

            if (isNew)
            {
                var ie = new ASPxDataInsertingEventArgs { NewValues = newValues, Keys = keys };
                RaiseRowInserting(ie);
                if (ie.Cancel) return;
                ExecuteDataSourceChange(view => view.Insert(newValues, (n, ex) => AfterChange(EventRowInserted, n, ex)));
            }
            else
            {
                var ue = new ASPxDataUpdatingEventArgs { NewValues = newValues, Keys = keys, OldValues = oldValues };
                RaiseRowUpdating(ue);
                if (ue.Cancel) return;
                ExecuteDataSourceChange(view => view.Update(keys, newValues, oldValues, (n, ex) => AfterChange(EventRowUpdated, n, ex)));
            }
            if (IsEditing) SetEditState(false, false, null);
        }

        public void DeleteRow(int visibleIndex)
        {
            var key = KeyOfVisibleRow(visibleIndex);
            if (key == null) return;
            var keys = new OrderedDictionary();
            if (!string.IsNullOrEmpty(KeyFieldName)) keys[KeyFieldName] = key;
            var values = new OrderedDictionary();
            foreach (var col in EffectiveDataColumns) values[col.FieldName] = GetRowValues(visibleIndex, col.FieldName);
            var de = new ASPxDataDeletingEventArgs { Keys = keys, Values = values };
            RaiseRowDeleting(de);
            if (de.Cancel) return;
            ExecuteDataSourceChange(view => view.Delete(keys, values, (n, ex) => AfterChange(EventRowDeleted, n, ex)));
        }

        /// <summary>Sends a change to the DataSourceID's view; without a data source control nothing is written.</summary>
        private void ExecuteDataSourceChange(Action<DataSourceView> change)
        {
            // Without DataSourceID, the change is dropped silently after the RowInserting,
            // RowUpdating or RowDeleting handlers have run. In DevExpress, a grid bound through
            // DataSource throws a not-supported error unless the handler sets e.Cancel.
            if (string.IsNullOrEmpty(DataSourceID)) return;
            change(GetData());
            _bound = false;
            _view = null;
        }

        private bool AfterChange(object key, int affected, Exception ex)
        {
            var e = new ASPxDataMutatedEventArgs(affected, ex);
            Raise(key, e);
            return ex == null || e.ExceptionHandled;
        }

        private void CreateEditForm()
        {
            int vi = EditingRowVisibleIndex;
            _editForm = new GridViewEditFormTemplateContainer(this, vi) { ID = "DXEditForm" };
            Controls.Add(_editForm);
            _editors.Clear();

            OrderedDictionary initValues = null;
            if (_editFresh && IsNewRowEditing)
            {
                var ie = new ASPxDataInitNewRowEventArgs();
                RaiseInitNewRow(ie);
                initValues = ie.NewValues;
            }

            var editorsHost = (Control)_editForm;
            if (Templates.EditForm != null)
            {
                Templates.EditForm.InstantiateIn(_editForm);
                editorsHost = FindReplacement(_editForm, GridViewTemplateReplacementType.EditFormEditors)
                    ?? FindReplacement(_editForm, GridViewTemplateReplacementType.EditFormContent);
            }
            if (editorsHost != null)
            {
                var table = new Table { CellPadding = 3, CssClass = "dxgvEditForm" };
                table.Style["width"] = "100%";
                editorsHost.Controls.Add(table);
                foreach (var col in EffectiveDataColumns.Where(c => c.EditFormSettings.Visible != DefaultBoolean.False && (c.IsShown || c.EditFormSettings.Visible == DefaultBoolean.True)))
                {
                    var row = new TableRow();
                    var caption = new TableCell { Text = HttpUtility.HtmlEncode((string.IsNullOrEmpty(col.EditFormSettings.Caption) ? col.ToString() : col.EditFormSettings.Caption) + ":") };
                    caption.Style["white-space"] = "nowrap";
                    row.Cells.Add(caption);
                    var cell = new TableCell();
                    row.Cells.Add(cell);
                    table.Rows.Add(row);
                    Control editorControl;
                    if (col.EditItemTemplate != null)
                    {
                        var container = new GridViewDataItemTemplateContainer(this, vi, col, vi >= 0 ? GetRow(vi) : null, vi >= 0 ? KeyOfVisibleRow(vi) : null) { ID = "DXEditTpl" + col.Index.ToString(CultureInfo.InvariantCulture) };
                        col.EditItemTemplate.InstantiateIn(container);
                        cell.Controls.Add(container);
                        editorControl = container.Controls.OfType<ASPxEditBase>().FirstOrDefault() ?? (Control)container;
                    }
                    else
                    {
                        var editor = col.PropertiesEdit.CreateEditor();
                        editor.ID = "DXEditor" + col.Index.ToString(CultureInfo.InvariantCulture);
                        if (col.ReadOnly) editor.ReadOnly = true;
                        cell.Controls.Add(editor);
                        editorControl = editor;
                    }
                    _editors.Add(new KeyValuePair<GridViewDataColumn, Control>(col, editorControl));
                    object value = null;
                    if (_editFresh)
                    {
                        value = IsNewRowEditing ? (initValues != null && initValues.Contains(col.FieldName) ? initValues[col.FieldName] : null) : GetRowValues(vi, col.FieldName);
                        var eb = editorControl as ASPxEditBase;
                        if (eb != null) eb.Value = value;
                    }
                    var ee = editorControl as ASPxEditBase;
                    if (ee != null) RaiseCellEditorInitialize(new ASPxGridViewEditorEventArgs(col, vi, ee, vi >= 0 ? KeyOfVisibleRow(vi) : null, value));
                }
                if (Templates.EditForm == null)
                {
                    var buttons = new TableRow();
                    var cell = new TableCell { ColumnSpan = 2, HorizontalAlign = HorizontalAlign.Right };
                    cell.Controls.Add(new LiteralControl(CommandLinkHtml(SettingsText.CommandUpdate, null, null, ClientScriptHelper.PostBack(this, "UPDATEEDIT"))));
                    cell.Controls.Add(new LiteralControl("&nbsp;"));
                    cell.Controls.Add(new LiteralControl(CommandLinkHtml(SettingsText.CommandCancel, null, null, ClientScriptHelper.PostBack(this, "CANCELEDIT"))));
                    buttons.Cells.Add(cell);
                    table.Rows.Add(buttons);
                }
            }
            RaiseHtmlEditFormCreated(new ASPxGridViewEditFormEventArgs(_editForm));
        }

        private static Control FindReplacement(Control root, GridViewTemplateReplacementType type)
        {
            foreach (Control c in root.Controls)
            {
                var r = c as ASPxGridViewTemplateReplacement;
                if (r != null && r.ReplacementType == type) return r;
                var found = FindReplacement(c, type);
                if (found != null) return found;
            }
            return null;
        }
        #endregion

        #region Template lookup
        public Control FindRowCellTemplateControl(int visibleIndex, GridViewDataColumn column, string id)
        {
            EnsureTable();
            foreach (var kv in _cellTemplates)
            {
                var c = kv.Value;
                if (c.VisibleIndex == visibleIndex && (column == null || c.Column == column))
                {
                    var found = c.FindControl(id);
                    if (found != null) return found;
                }
            }
            return null;
        }

        public Control FindRowCellTemplateControlByKey(object rowKey, GridViewDataColumn column, string id)
        {
            int vi = FindVisibleIndexByKeyValue(rowKey);
            return vi < 0 ? null : FindRowCellTemplateControl(vi, column, id);
        }

        public Control FindEditFormTemplateControl(string id)
        {
            EnsureChildControls();
            return _editForm == null ? null : FindRecursive(_editForm, id);
        }

        /// <summary>
        /// The column is ignored, and the id is searched for across the whole edit form. DevExpress
        /// looks only inside that column's edit cell template.
        /// </summary>
        public Control FindEditRowCellTemplateControl(GridViewDataColumn column, string id) { return FindEditFormTemplateControl(id); }

        /// <summary>
        /// No detail rows are rendered in this stub, so the search runs over the row's data cell
        /// templates instead. DevExpress searches the DetailRow template of that row.
        /// </summary>
        public Control FindDetailRowTemplateControl(int visibleIndex, string id) { return FindRowCellTemplateControl(visibleIndex, null, id); }

        public Control FindStatusBarTemplateControl(string id) { EnsureTable(); return _table == null ? null : FindRecursive(_table, id); }

        private static Control FindRecursive(Control root, string id)
        {
            var found = root.FindControl(id);
            if (found != null) return found;
            foreach (Control c in root.Controls) { found = FindRecursive(c, id); if (found != null) return found; }
            return null;
        }
        #endregion

        #region Control life cycle
        protected override void CreateChildControls()
        {
            Controls.Clear();
            _table = null;
            _editForm = null;
            _editors.Clear();
            _cellTemplates.Clear();
            if (IsEditing) CreateEditForm();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            EnsureRowsBound();
            EnsureChildControls();
            BuildTable();
            if (Page != null)
            {
                Page.RegisterRequiresPostBack(this);
                ClientScriptHelper.RegisterClientObject(this, "GridView", ClientInstanceName, ClientSideEvents, cfg =>
                {
                    cfg["focusedRowIndex"] = FocusedRowIndex;
                    cfg["allowFocusedRow"] = SettingsBehavior.AllowFocusedRow;
                    cfg["selectByRowClick"] = SettingsBehavior.AllowSelectByRowClick;
                    cfg["singleSelect"] = SettingsBehavior.AllowSelectSingleRowOnly;
                    cfg["enabled"] = IsEnabled;
                });
            }
        }

        private void EnsureTable() { if (_table == null) { EnsureChildControls(); BuildTable(); } }

        protected override void Render(HtmlTextWriter writer)
        {
            if (_table == null) { EnsureChildControls(); BuildTable(); }
            _border.AddTo(Style);
            if (!string.IsNullOrEmpty(Cursor)) Style["cursor"] = Cursor;
            if (!ClientVisible) Style["display"] = "none";
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ("dxgvControl " + CssClass).Trim());
            if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString(CultureInfo.InvariantCulture));
            if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString(CultureInfo.InvariantCulture));
            foreach (string key in Style.Keys) writer.AddStyleAttribute(key, Style[key]);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (!string.IsNullOrEmpty(Caption))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxgvTitlePanel");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(Caption);
                writer.RenderEndTag();
            }
            _table.RenderControl(writer);
            RenderPager(writer);
            if (Templates.StatusBar != null && _statusBar != null) _statusBar.RenderControl(writer);
            foreach (var input in _hiddenSelectInputs)
            {
                writer.Write("<input type=\"checkbox\" style=\"display:none\" id=\"" + ClientID + "_DXSel" + input.Item1.ToString(CultureInfo.InvariantCulture)
                    + "\" name=\"" + HttpUtility.HtmlAttributeEncode(UniqueID + "$SEL") + "\" value=\"" + input.Item2.ToString(CultureInfo.InvariantCulture) + "\"" + (input.Item3 ? " checked=\"checked\"" : string.Empty) + " />");
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_F");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "$F");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, FocusedRowIndex.ToString(CultureInfo.InvariantCulture));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private GridViewStatusBarTemplateContainer _statusBar;

        private void BuildTable()
        {
            if (_table != null) Controls.Remove(_table);
            if (_statusBar != null) Controls.Remove(_statusBar);
            _cellTemplates.Clear();
            _hiddenSelectInputs.Clear();
            _table = new Table { ID = "DXMainTable", CellSpacing = 0, CellPadding = 3, CssClass = "dxgvTable" };
            _table.Style["width"] = "100%";
            _table.Style["border-collapse"] = "collapse";
            Controls.Add(_table);
            var renderedKeys = new List<object>();
            bool hasSelectUi = false;

            var view = View;
            var columns = VisibleColumns.Where(c => !(c is GridViewDataColumn) || ((GridViewDataColumn)c).GroupIndex < 0 || Settings.ShowGroupedColumns).ToList();
            int colSpan = Math.Max(1, columns.Count);
            int groupCount = GroupCount;

            if (Settings.ShowColumnHeaders)
            {
                var header = new TableRow { TableSection = TableRowSection.TableHeader, CssClass = "dxgvHeaderRow" };
                for (int g = 0; g < groupCount; g++) header.Cells.Add(new TableHeaderCell { Text = "&nbsp;", Width = Unit.Pixel(16) });
                foreach (var col in columns) header.Cells.Add(BuildHeaderCell(col));
                Styles.Header.ApplyTo(header);
                _table.Rows.Add(header);
            }

            if (Settings.ShowFilterRow)
            {
                var filterRow = new TableRow { CssClass = "dxgvFilterRow" };
                for (int g = 0; g < groupCount; g++) filterRow.Cells.Add(new TableCell());
                var values = FilterValues;
                foreach (var col in columns)
                {
                    var cell = new TableCell();
                    var dataCol = col as GridViewDataColumn;
                    if (dataCol != null && dataCol.Settings.AllowAutoFilter != DefaultBoolean.False)
                    {
                        string text;
                        values.TryGetValue(dataCol.FieldName, out text);
                        var e = new ASPxGridViewAutoFilterEventArgs(dataCol, null, GridViewAutoFilterEventKind.ExtractDisplayText, text ?? string.Empty);
                        if (!string.IsNullOrEmpty(text)) RaiseProcessColumnAutoFilter(e);
                        cell.Text = "<input type=\"text\" name=\"" + HttpUtility.HtmlAttributeEncode(UniqueID + "$FR" + dataCol.FieldName) + "\" value=\""
                            + HttpUtility.HtmlAttributeEncode(e.Value ?? string.Empty) + "\" style=\"width:100%;box-sizing:border-box\""
                            + (IsEnabled ? " onkeydown=\"return dxShim.gridFilterKey(event,'" + ClientID + "')\" onchange=\"dxShim.gridFilter('" + ClientID + "')\"" : " disabled=\"disabled\"") + " />";
                    }
                    else if (col is GridViewCommandColumn)
                    {
                        var cc = (GridViewCommandColumn)col;
                        if (cc.ShowClearFilterButton || cc.ClearFilterButton.Visible)
                            cell.Controls.Add(new LiteralControl(CommandLinkHtml("Clear", cc.ClearFilterButton.Image.Url, null, ClientScriptHelper.PostBack(this, "CLEARFILTER"), cc.ButtonType)));
                        RaiseHtmlCommandCellPrepared(new ASPxGridViewTableCommandCellEventArgs(this, cell, cc, GridViewTableCommandCellType.Filter, -1, null));
                    }
                    filterRow.Cells.Add(cell);
                }
                Styles.FilterRow.ApplyTo(filterRow);
                _table.Rows.Add(filterRow);
            }

            if (IsNewRowEditing && _editForm != null) AddEditFormRow(colSpan + groupCount);

            int start = VisibleStartIndex;
            int end = Math.Min(view.Count, EffectivePageSize == int.MaxValue ? view.Count : start + EffectivePageSize);
            int editingIndex = IsEditing && !IsNewRowEditing ? EditingRowVisibleIndex : -1;
            var selectedKeys = SelectedKeys;
            int dataRowNumber = 0;
            for (int vi = start; vi < end; vi++)
            {
                var vr = view[vi];
                if (vr.IsGroup)
                {
                    var row = new TableRow { CssClass = "dxgvGroupRow" };
                    for (int g = 0; g < vr.Level; g++) row.Cells.Add(new TableCell());
                    bool expanded = IsGroupExpanded(vr.Path);
                    var cell = new TableCell { ColumnSpan = colSpan + groupCount - vr.Level };
                    var toggle = IsEnabled
                        ? "<a href=\"javascript:void(0)\" onclick=\"" + HttpUtility.HtmlAttributeEncode(ClientScriptHelper.PostBack(this, (expanded ? "COLLAPSE|" : "EXPAND|") + vi.ToString(CultureInfo.InvariantCulture))) + ";return false;\">" + (expanded ? "&#9660;" : "&#9658;") + "</a> "
                        : string.Empty;
                    var text = vr.GroupColumn.PropertiesEdit.FormatDisplayText(vr.GroupValue);
                    var de = new ASPxGridViewColumnDisplayTextEventArgs(vr.GroupColumn, vi, vr.GroupValue, this, vr.ListIndex) { DisplayText = text };
                    RaiseCustomColumnDisplayText(de);
                    cell.Text = toggle + HttpUtility.HtmlEncode(vr.GroupColumn.ToString() + ": " + de.DisplayText) + " (" + vr.ChildCount.ToString(CultureInfo.InvariantCulture) + ")";
                    row.Cells.Add(cell);
                    Styles.GroupRow.ApplyTo(row);
                    row.Attributes["data-vi"] = vi.ToString(CultureInfo.InvariantCulture);
                    _table.Rows.Add(row);
                    RaiseHtmlRowPrepared(new ASPxGridViewTableRowEventArgs(this, row, GridViewRowType.Group, vi, null));
                    continue;
                }

                var key = KeyOfListRow(vr.ListIndex);
                var dataRow = new TableRow { CssClass = "dxgvDataRow" };
                dataRow.Attributes["data-vi"] = vi.ToString(CultureInfo.InvariantCulture);
                if (dataRowNumber++ % 2 == 1 && Styles.AlternatingRow.Enabled == DefaultBoolean.True)
                {
                    dataRow.CssClass += " dxgvAltRow";
                    if (Styles.AlternatingRow.BackColor.IsEmpty) dataRow.Style["background-color"] = "#F3F3F3";
                    Styles.AlternatingRow.ApplyTo(dataRow);
                }
                bool selected = selectedKeys.Any(k => DataItemHelper.ValuesEqual(k, key));
                if (selected) { dataRow.CssClass += " dxgvSelectedRow"; if (Styles.SelectedRow.BackColor.IsEmpty) dataRow.Style["background-color"] = "#E0E8F5"; Styles.SelectedRow.ApplyTo(dataRow); }
                if (SettingsBehavior.AllowFocusedRow && vi == FocusedRowIndex) { dataRow.CssClass += " dxgvFocusedRow"; if (Styles.FocusedRow.BackColor.IsEmpty) dataRow.Style["background-color"] = "#C7D9F1"; Styles.FocusedRow.ApplyTo(dataRow); }
                for (int g = 0; g < groupCount; g++) dataRow.Cells.Add(new TableCell());

                if (editingIndex == vi && SettingsEditing.Mode != GridViewEditingMode.EditFormAndDisplayRow)
                {
                    AddEditFormRow(colSpan + groupCount);
                    continue;
                }

                foreach (var col in columns)
                {
                    var command = col as GridViewCommandColumn;
                    if (command != null)
                    {
                        var cell = BuildCommandCell(command, vi, key, selected, renderedKeys, ref hasSelectUi);
                        dataRow.Cells.Add(cell);
                        RaiseHtmlCommandCellPrepared(new ASPxGridViewTableCommandCellEventArgs(this, cell, command, GridViewTableCommandCellType.Data, vi, key));
                        continue;
                    }
                    var dataCol = col as GridViewDataColumn;
                    if (dataCol == null) { dataRow.Cells.Add(new TableCell()); continue; }
                    var value = GetListSourceValue(vr.ListIndex, dataCol.FieldName);
                    var dataCell = new TableCell();
                    Styles.Cell.ApplyTo(dataCell);
                    dataCol.CellStyle.ApplyTo(dataCell);
                    dataRow.Cells.Add(dataCell);
                    if (dataCol.DataItemTemplate != null)
                    {
                        var container = new GridViewDataItemTemplateContainer(this, vi, dataCol, _rows[vr.ListIndex], key)
                        { ID = "DXCT" + vi.ToString(CultureInfo.InvariantCulture) + "_" + dataCol.Index.ToString(CultureInfo.InvariantCulture) };
                        dataCol.DataItemTemplate.InstantiateIn(container);
                        dataCell.Controls.Add(container);
                        container.DataBind();
                        _cellTemplates[container.ID] = container;
                    }
                    else if (dataCol is GridViewDataCheckColumn && string.IsNullOrEmpty(((GridViewDataCheckColumn)dataCol).PropertiesCheckEdit.DisplayTextChecked))
                    {
                        bool on = value is bool && (bool)value;
                        dataCell.HorizontalAlign = dataCol.CellStyle.HorizontalAlign == HorizontalAlign.NotSet ? HorizontalAlign.Center : dataCol.CellStyle.HorizontalAlign;
                        dataCell.Text = "<input type=\"checkbox\" disabled=\"disabled\"" + (on ? " checked=\"checked\"" : string.Empty) + " />";
                    }
                    else
                    {
                        var text = dataCol.PropertiesEdit.FormatDisplayText(value);
                        var de = new ASPxGridViewColumnDisplayTextEventArgs(dataCol, vi, value, this, vr.ListIndex) { DisplayText = text };
                        RaiseCustomColumnDisplayText(de);
                        var shown = de.DisplayText ?? string.Empty;
                        dataCell.Text = de.EncodeHtml && dataCol.PropertiesEdit.EncodeHtml ? HttpUtility.HtmlEncode(shown) : shown;
                    }
                    RaiseHtmlDataCellPrepared(new ASPxGridViewTableDataCellEventArgs(this, dataCell, dataCol, vi, key, value));
                    if (dataCell.Controls.Count == 0 && string.IsNullOrEmpty(dataCell.Text)) dataCell.Text = "&nbsp;";
                }
                if (SettingsBehavior.AllowSelectByRowClick && !columns.OfType<GridViewCommandColumn>().Any(c => c.SelectCheckVisible))
                {
                    hasSelectUi = true;
                    _hiddenSelectInputs.Add(Tuple.Create(vi, renderedKeys.Count, selected));
                    renderedKeys.Add(key);
                }
                _table.Rows.Add(dataRow);
                RaiseHtmlRowPrepared(new ASPxGridViewTableRowEventArgs(this, dataRow, GridViewRowType.Data, vi, key));
                if (editingIndex == vi) AddEditFormRow(colSpan + groupCount);
            }

            if (view.Count == 0)
            {
                var empty = new TableRow { CssClass = "dxgvEmptyDataRow" };
                empty.Cells.Add(new TableCell { ColumnSpan = colSpan + groupCount, Text = HttpUtility.HtmlEncode(SettingsText.EmptyDataRow ?? string.Empty) });
                Styles.EmptyDataRow.ApplyTo(empty);
                _table.Rows.Add(empty);
            }

            if (Settings.ShowFooter || TotalSummary.Count > 0)
            {
                var footer = new TableRow { TableSection = TableRowSection.TableFooter, CssClass = "dxgvFooter" };
                for (int g = 0; g < groupCount; g++) footer.Cells.Add(new TableCell());
                foreach (var col in columns)
                {
                    var cell = new TableCell();
                    col.FooterCellStyle.ApplyTo(cell);
                    var dataCol = col as GridViewDataColumn;
                    var texts = new List<string>();
                    foreach (var item in TotalSummary)
                    {
                        if (!item.Visible || item.SummaryType == SummaryItemType.None) continue;
                        var target = string.IsNullOrEmpty(item.ShowInColumn) ? item.FieldName : item.ShowInColumn;
                        bool here = dataCol != null ? (target == dataCol.FieldName || target == col.Name || target == col.Caption) : (target == col.Name || target == col.Caption);
                        if (here) texts.Add(item.GetDisplayText(GetTotalSummaryValue(item)));
                    }
                    cell.Text = texts.Count == 0 ? "&nbsp;" : HttpUtility.HtmlEncode(string.Join(" ", texts));
                    if (dataCol != null && dataCol.CellStyle.HorizontalAlign != HorizontalAlign.NotSet) cell.HorizontalAlign = dataCol.CellStyle.HorizontalAlign;
                    footer.Cells.Add(cell);
                }
                Styles.Footer.ApplyTo(footer);
                footer.Font.Bold = true;
                _table.Rows.Add(footer);
            }

            ViewState["RenderedKeys"] = hasSelectUi ? renderedKeys.Select(DataItemHelper.Storable).ToArray() : null;

            if (Templates.StatusBar != null)
            {
                _statusBar = new GridViewStatusBarTemplateContainer(this) { ID = "DXStatusBar" };
                Templates.StatusBar.InstantiateIn(_statusBar);
                Controls.Add(_statusBar);
            }
        }

        private void AddEditFormRow(int span)
        {
            if (_editForm == null) return;
            var row = new TableRow { CssClass = "dxgvEditFormRow" };
            var cell = new TableCell { ColumnSpan = span };
            if (!string.IsNullOrEmpty(_editError))
                cell.Controls.Add(new LiteralControl("<div class=\"dxgvEditingError\" style=\"color:#C00\">" + HttpUtility.HtmlEncode(_editError) + "</div>"));
            cell.Controls.Add(new RenderProxy(_editForm));
            Styles.EditForm.ApplyTo(cell);
            row.Cells.Add(cell);
            _table.Rows.Add(row);
        }

        private TableHeaderCell BuildHeaderCell(GridViewColumn col)
        {
            var cell = new TableHeaderCell();
            col.HeaderStyle.ApplyTo(cell);
            if (!col.Width.IsEmpty) cell.Width = col.Width;
            if (!string.IsNullOrEmpty(col.ToolTip)) cell.ToolTip = col.ToolTip;
            if (col.HeaderTemplate != null)
            {
                var container = new GridViewHeaderTemplateContainer(col) { ID = "DXHT" + col.Index.ToString(CultureInfo.InvariantCulture) };
                col.HeaderTemplate.InstantiateIn(container);
                cell.Controls.Add(container);
                return cell;
            }
            var command = col as GridViewCommandColumn;
            if (command != null)
            {
                if (command.ShowNewButtonInHeader && IsEnabled)
                    cell.Controls.Add(new LiteralControl(CommandLinkHtml(command.NewButton.Text ?? SettingsText.CommandNew, command.NewButton.Image.Url, null, ClientScriptHelper.PostBack(this, "ADDNEWROW"), command.ButtonType)));
                else cell.Text = HttpUtility.HtmlEncode(string.IsNullOrWhiteSpace(col.Caption) ? string.Empty : col.Caption);
                if (cell.Controls.Count == 0 && string.IsNullOrEmpty(cell.Text)) cell.Text = "&nbsp;";
                return cell;
            }
            var dataCol = col as GridViewDataColumn;
            var caption = HttpUtility.HtmlEncode(col.ToString());
            if (dataCol != null && SettingsBehavior.AllowSort && dataCol.Settings.AllowSort != DefaultBoolean.False && IsEnabled)
            {
                var mark = dataCol.SortOrder == ColumnSortOrder.Ascending ? " &#9650;" : dataCol.SortOrder == ColumnSortOrder.Descending ? " &#9660;" : string.Empty;
                cell.Text = "<a href=\"javascript:void(0)\" style=\"color:inherit\" onclick=\"" + HttpUtility.HtmlAttributeEncode(ClientScriptHelper.PostBack(this, "SORT|" + col.Index.ToString(CultureInfo.InvariantCulture))) + ";return false;\">" + caption + "</a>" + mark;
            }
            else cell.Text = caption.Length == 0 ? "&nbsp;" : caption;
            return cell;
        }

        private TableCell BuildCommandCell(GridViewCommandColumn command, int vi, object key, bool selected, List<object> renderedKeys, ref bool hasSelectUi)
        {
            var cell = new TableCell { HorizontalAlign = HorizontalAlign.Center };
            command.CellStyle.ApplyTo(cell);
            string vis = vi.ToString(CultureInfo.InvariantCulture);
            if (command.SelectCheckVisible)
            {
                hasSelectUi = true;
                int pos = renderedKeys.Count;
                renderedKeys.Add(key);
                cell.Controls.Add(new LiteralControl("<input type=\"checkbox\" name=\"" + HttpUtility.HtmlAttributeEncode(UniqueID + "$SEL") + "\" value=\"" + pos.ToString(CultureInfo.InvariantCulture) + "\""
                    + (selected ? " checked=\"checked\"" : string.Empty) + (IsEnabled ? " onclick=\"dxShim.gridSelect(event,'" + ClientID + "'," + vis + ")\"" : " disabled=\"disabled\"") + " />"));
            }
            if (!IsEnabled) return cell;
            if (command.EditVisible)
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(command.EditButton.Text ?? SettingsText.CommandEdit, command.EditButton.Image.Url, null, ClientScriptHelper.PostBack(this, "STARTEDIT|" + vis), command.ButtonType)));
            if (command.ShowNewButton || command.NewButton.Visible)
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(command.NewButton.Text ?? SettingsText.CommandNew, command.NewButton.Image.Url, null, ClientScriptHelper.PostBack(this, "ADDNEWROW"), command.ButtonType)));
            if (command.DeleteVisible)
            {
                var script = ClientScriptHelper.PostBack(this, "DELETEROW|" + vis);
                if (SettingsBehavior.ConfirmDelete) script = "if(confirm(" + ClientScriptHelper.JsString(SettingsText.ConfirmDelete) + "))" + script;
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(command.DeleteButton.Text ?? SettingsText.CommandDelete, command.DeleteButton.Image.Url, null, script, command.ButtonType)));
            }
            if (command.ShowSelectButton || command.SelectButton.Visible)
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(command.SelectButton.Text ?? SettingsText.CommandSelect, command.SelectButton.Image.Url, null, ClientScriptHelper.PostBack(this, "SELECTROW|" + vis), command.ButtonType)));
            foreach (var button in command.CustomButtons)
            {
                if (!button.Visible || button.Visibility == GridViewCustomButtonVisibility.Invisible || button.Visibility == GridViewCustomButtonVisibility.FilterRow) continue;
                var script = "dxShim.gridCustomButton('" + ClientID + "'," + ClientScriptHelper.JsString(button.ID ?? string.Empty) + "," + vis + ")";
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(button.Text ?? button.ID, button.Image.Url, button.Image.ToolTip, script, command.ButtonType)));
            }
            return cell;
        }

        /// <summary>HTML of a command link (an image when the column uses image buttons and has an image).</summary>
        internal string CommandLinkHtml(string text, string imageUrl, string toolTip, string script, ButtonType type = ButtonType.Link)
        {
            string title = HttpUtility.HtmlAttributeEncode(toolTip ?? text ?? string.Empty);
            string onclick = HttpUtility.HtmlAttributeEncode(script + ";return false;");
            if (type == ButtonType.Image && !string.IsNullOrEmpty(imageUrl))
                return "<a href=\"javascript:void(0)\" class=\"dxgvCommandButton\" title=\"" + title + "\" onclick=\"" + onclick + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(imageUrl)) + "\" alt=\"" + title + "\" style=\"border:0\" /></a> ";
            if (type == ButtonType.Button)
                return "<input type=\"button\" class=\"dxgvCommandButton\" value=\"" + HttpUtility.HtmlAttributeEncode(text ?? string.Empty) + "\" title=\"" + title + "\" onclick=\"" + onclick + "\" /> ";
            return "<a href=\"javascript:void(0)\" class=\"dxgvCommandButton\" title=\"" + title + "\" onclick=\"" + onclick + "\">" + HttpUtility.HtmlEncode(text ?? string.Empty) + "</a> ";
        }

        private void RenderPager(HtmlTextWriter writer)
        {
            if (SettingsPager.Mode == GridViewPagerMode.ShowAllRecords && !SettingsPager.Summary.Visible) return;
            int pages = PageCount;
            int current = EffectivePageIndex;
            int dataRows = FilteredIndexes.Count;
            if (pages <= 1 && !SettingsPager.AlwaysShowPager) return;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxgvPager");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "4px");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (SettingsPager.Summary.Visible)
            {
                var format = SettingsPager.Mode == GridViewPagerMode.ShowAllRecords ? SettingsPager.Summary.AllPagesText : SettingsPager.Summary.Text;
                string summary;
                try { summary = string.Format(CultureInfo.CurrentCulture, format, current + 1, pages, dataRows); }
                catch (FormatException) { summary = format; }
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxgvPagerSummary");
                writer.AddStyleAttribute("float", "left");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.WriteEncodedText(summary);
                writer.RenderEndTag();
            }
            if (pages > 1)
            {
                writer.AddStyleAttribute("float", "right");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                WritePageLink(writer, "&laquo;", current - 1, current > 0);
                for (int p = 0; p < pages; p++)
                {
                    if (p == current)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxgvPagerCurrentPage");
                        writer.RenderBeginTag(HtmlTextWriterTag.B);
                        writer.Write(" " + (p + 1).ToString(CultureInfo.InvariantCulture) + " ");
                        writer.RenderEndTag();
                    }
                    else WritePageLink(writer, (p + 1).ToString(CultureInfo.InvariantCulture), p, true);
                }
                WritePageLink(writer, "&raquo;", current + 1, current < pages - 1);
                writer.RenderEndTag();
            }
            writer.AddStyleAttribute("clear", "both");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void WritePageLink(HtmlTextWriter writer, string text, int page, bool enabled)
        {
            if (!enabled || !IsEnabled) { writer.Write(" " + text + " "); return; }
            writer.Write(" <a href=\"javascript:void(0)\" class=\"dxgvPagerButton\" onclick=\"" + HttpUtility.HtmlAttributeEncode(ClientScriptHelper.PostBack(this, "PAGE|" + page.ToString(CultureInfo.InvariantCulture)) + ";return false;") + "\">" + text + "</a> ");
        }
        #endregion

        #region Postback
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) { RaisePostBackEvent(eventArgument); }

        protected virtual void RaisePostBackEvent(string eventArgument)
        {
            if (string.IsNullOrEmpty(eventArgument) || !IsEnabled) return;
            var parts = eventArgument.Split('|');
            int n = -1;
            if (parts.Length > 1) int.TryParse(parts[parts.Length - 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out n);
            switch (parts[0])
            {
                case "PAGE":
                    PageIndex = n;
                    Raise(EventPageIndexChanged, EventArgs.Empty);
                    break;
                case "SORT":
                    var col = EffectiveDataColumns.FirstOrDefault(c => c.Index == n);
                    if (col != null)
                    {
                        Raise(EventBeforeColumnSortingGrouping, EventArgs.Empty);
                        var order = col.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                        foreach (var c in EffectiveDataColumns) if (c != col && c.GroupIndex < 0) { c.SortOrder = ColumnSortOrder.None; c.SortIndex = -1; }
                        col.SortOrder = order;
                        col.SortIndex = 0;
                        _view = null;
                    }
                    break;
                case "EXPAND": ExpandRow(n); break;
                case "COLLAPSE": CollapseRow(n); break;
                case "STARTEDIT": StartEdit(n); break;
                case "ADDNEWROW": AddNewRow(); break;
                case "UPDATEEDIT": UpdateEdit(); break;
                case "CANCELEDIT": CancelEdit(); break;
                case "DELETEROW": DeleteRow(n); break;
                case "SELECTROW":
                    Selection.SetSelection(n, !Selection.IsRowSelected(n));
                    Raise(EventSelectionChanged, EventArgs.Empty);
                    break;
                case "FOCUS": FocusedRowIndex = n; Raise(EventFocusedRowChanged, EventArgs.Empty); break;
                case "CUSTOMBUTTON":
                    if (parts.Length >= 3) RaiseCustomButton(string.Join("|", parts, 1, parts.Length - 2), n);
                    break;
                case "CLEARFILTER": ClearFilter(); PageIndex = 0; break;
                case "APPLYFILTER": PageIndex = 0; break;
                case "CB":
                    Raise(EventCustomCallback, new ASPxGridViewCustomCallbackEventArgs(eventArgument.Substring(3)));
                    break;
            }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            bool changed = false;
            // Filter row texts.
            var values = FilterValues;
            bool filterChanged = false;
            foreach (var col in EffectiveDataColumns)
            {
                var posted = postCollection[UniqueID + "$FR" + col.FieldName];
                if (posted == null) continue;
                string old;
                values.TryGetValue(col.FieldName, out old);
                if ((old ?? string.Empty) != posted) { values[col.FieldName] = posted; filterChanged = true; }
            }
            if (filterChanged)
            {
                FilterValues = values;
                PageIndex = 0;
                _view = null;
                _filteredIndexes = null;
            }
            // Focused row.
            int focus;
            var f = postCollection[UniqueID + "$F"];
            if (f != null && int.TryParse(f, NumberStyles.Integer, CultureInfo.InvariantCulture, out focus) && focus != FocusedRowIndex)
            {
                FocusedRowIndex = focus;
                _focusChangedOnClient = true;
                changed = true;
            }
            // Selection check boxes of the rows shown last time.
            var rendered = ViewState["RenderedKeys"] as object[];
            if (rendered != null)
            {
                var checkedPositions = new HashSet<int>();
                var posted = postCollection.GetValues(UniqueID + "$SEL");
                if (posted != null)
                    foreach (var p in posted.SelectMany(v => v.Split(',')))
                    {
                        int pos;
                        if (int.TryParse(p, NumberStyles.Integer, CultureInfo.InvariantCulture, out pos)) checkedPositions.Add(pos);
                    }
                var keys = SelectedKeys;
                bool selChanged = false;
                for (int i = 0; i < rendered.Length; i++)
                {
                    bool was = keys.Any(k => DataItemHelper.ValuesEqual(k, rendered[i]));
                    bool now = checkedPositions.Contains(i);
                    if (was == now || rendered[i] == null) continue;
                    selChanged = true;
                    if (now) { if (SettingsBehavior.AllowSelectSingleRowOnly) keys.Clear(); keys.Add(rendered[i]); }
                    else keys.RemoveAll(k => DataItemHelper.ValuesEqual(k, rendered[i]));
                }
                if (selChanged) { SelectedKeys = keys; _selectionChangedOnClient = true; changed = true; }
            }
            return changed;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            if (_selectionChangedOnClient) Raise(EventSelectionChanged, EventArgs.Empty);
            if (_focusChangedOnClient) Raise(EventFocusedRowChanged, EventArgs.Empty);
        }
        #endregion

        #region ViewState
        protected override void TrackViewState()
        {
            base.TrackViewState();
            ((IStateManager)_columns).TrackViewState();
        }

        protected override object SaveViewState()
        {
            var b = base.SaveViewState();
            var c = ((IStateManager)_columns).SaveViewState();
            return b == null && c == null ? null : new Pair(b, c);
        }

        protected override void LoadViewState(object savedState)
        {
            var pair = savedState as Pair;
            if (pair == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(pair.First);
            if (pair.Second != null) ((IStateManager)_columns).LoadViewState(pair.Second);
            if (IsEditing && ChildControlsCreated) ChildControlsCreated = false;
        }
        #endregion
    }
}
