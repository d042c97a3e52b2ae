// Small working stand-in for the DevExpress ASPxGridView columns, settings, summaries, event
// arguments and the DevExpress.Web.Data edit-event arguments, written from the callers in this
// repository. It is not the maker's code. The grid itself is in GridView.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace DevExpress.Web.Data
{
    public class ASPxDataInitNewRowEventArgs : EventArgs
    {
        public ASPxDataInitNewRowEventArgs() { NewValues = new OrderedDictionary(); }
        public OrderedDictionary NewValues { get; private set; }
    }

    public class ASPxDataBaseUpdatingEventArgs : CancelEventArgs
    {
        public ASPxDataBaseUpdatingEventArgs() { NewValues = new OrderedDictionary(); Keys = new OrderedDictionary(); OldValues = new OrderedDictionary(); }
        public OrderedDictionary NewValues { get; internal set; }
        public OrderedDictionary Keys { get; internal set; }
        public OrderedDictionary OldValues { get; internal set; }
    }

    public class ASPxDataInsertingEventArgs : ASPxDataBaseUpdatingEventArgs { }
    public class ASPxDataUpdatingEventArgs : ASPxDataBaseUpdatingEventArgs { }

    public class ASPxDataDeletingEventArgs : CancelEventArgs
    {
        public ASPxDataDeletingEventArgs() { Keys = new OrderedDictionary(); Values = new OrderedDictionary(); }
        public OrderedDictionary Keys { get; internal set; }
        public OrderedDictionary Values { get; internal set; }
    }

    public class ASPxDataValidationEventArgs : EventArgs
    {
        public ASPxDataValidationEventArgs(bool isNewRow) { IsNewRow = isNewRow; Keys = new OrderedDictionary(); OldValues = new OrderedDictionary(); NewValues = new OrderedDictionary(); Errors = new Dictionary<object, string>(); RowError = string.Empty; }
        public bool IsNewRow { get; private set; }
        public OrderedDictionary Keys { get; internal set; }
        public OrderedDictionary OldValues { get; internal set; }
        public OrderedDictionary NewValues { get; internal set; }
        public string RowError { get; set; }
        public Dictionary<object, string> Errors { get; private set; }
        public bool HasErrors { get { return !string.IsNullOrEmpty(RowError) || Errors.Count > 0; } }
    }

    public class ASPxDataMutatedEventArgs : EventArgs
    {
        public ASPxDataMutatedEventArgs(int affectedRecords, Exception exception) { AffectedRecords = affectedRecords; Exception = exception; }
        public int AffectedRecords { get; private set; }
        public Exception Exception { get; private set; }
        public bool ExceptionHandled { get; set; }
    }

    public class ASPxParseValueEventArgs : EventArgs
    {
        public ASPxParseValueEventArgs(string fieldName, object value) { FieldName = fieldName; Value = value; }
        public string FieldName { get; private set; }
        public object Value { get; set; }
    }

    public class ASPxStartRowEditingEventArgs : CancelEventArgs
    {
        public ASPxStartRowEditingEventArgs(object editingKeyValue) { EditingKeyValue = editingKeyValue; }
        public object EditingKeyValue { get; private set; }
    }

    public delegate void ASPxDataInitNewRowEventHandler(object sender, ASPxDataInitNewRowEventArgs e);
    public delegate void ASPxDataInsertingEventHandler(object sender, ASPxDataInsertingEventArgs e);
    public delegate void ASPxDataUpdatingEventHandler(object sender, ASPxDataUpdatingEventArgs e);
    public delegate void ASPxDataDeletingEventHandler(object sender, ASPxDataDeletingEventArgs e);
    public delegate void ASPxDataValidationEventHandler(object sender, ASPxDataValidationEventArgs e);
    public delegate void ASPxDataMutatedEventHandler(object sender, ASPxDataMutatedEventArgs e);
    public delegate void ASPxParseValueEventHandler(object sender, ASPxParseValueEventArgs e);
    public delegate void ASPxStartRowEditingEventHandler(object sender, ASPxStartRowEditingEventArgs e);
}

namespace DevExpress.Web.ASPxGridView
{
    using DevExpress.Web.Data;

    public enum GridViewEditingMode { EditForm = 0, EditFormAndDisplayRow = 1, Inline = 2, PopupEditForm = 3, Batch = 4 }
    public enum GridViewPagerMode { ShowPager = 0, ShowAllRecords = 1 }
    public enum GridViewRowType { Data, Group, Detail, Preview, EditForm, InlineEdit, EmptyDataRow, Filter, Header, Footer, Error, EditingErrorRow }
    public enum GridViewTableCommandCellType { Data, Filter }
    public enum GridViewTemplateReplacementType { EditFormEditors, EditFormContent, EditFormUpdateButton, EditFormCancelButton, EditFormCellEditor }
    public enum AutoFilterCondition { Default, BeginsWith, EndsWith, Contains, DoesNotContain, Equals, Less, LessOrEqual, Greater, GreaterOrEqual, NotEqual, Like }
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum GridViewAutoFilterEventKind { CreateCriteria, ExtractDisplayText }
    public enum GridViewCustomButtonVisibility { AllDataRows, BrowsableRow, EditableRow, FilterRow, Invisible }
    public enum GridViewNewItemRowPosition { Top, Bottom }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum PagerButtonsPosition { Bottom, Top, TopAndBottom }

    /// <summary>Button kinds of a command column (the values are System.Web's ButtonType).</summary>
    public static class GridViewCommandButtonType
    {
        public const ButtonType Image = ButtonType.Image;
        public const ButtonType Button = ButtonType.Button;
        public const ButtonType Link = ButtonType.Link;
    }

    #region Settings
    public class ASPxGridViewSettings : StateProperties
    {
        internal ASPxGridViewSettings(Func<StateBag> bag) : base(bag, "S.") { }
        public bool ShowFilterRow { get { return GetValue("ShowFilterRow", false); } set { SetValue("ShowFilterRow", value); } }
        public bool ShowFilterRowMenu { get { return GetValue("ShowFilterRowMenu", false); } set { SetValue("ShowFilterRowMenu", value); } }
        public bool ShowGroupPanel { get { return GetValue("ShowGroupPanel", false); } set { SetValue("ShowGroupPanel", value); } }
        public bool ShowHorizontalScrollBar { get; set; }
        public bool ShowVerticalScrollBar { get; set; }
        public bool ShowFooter { get { return GetValue("ShowFooter", false); } set { SetValue("ShowFooter", value); } }
        public bool ShowColumnHeaders { get { return GetValue("ShowColumnHeaders", true); } set { SetValue("ShowColumnHeaders", value); } }
        public bool ShowTitlePanel { get; set; }
        public bool ShowStatusBar2 { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowHeaderFilterButton { get; set; }
        public bool ShowFilterBar2 { get; set; }
        public int VerticalScrollableHeight { get; set; }
    }

    public class ASPxGridViewBehaviorSettings : StateProperties
    {
        internal ASPxGridViewBehaviorSettings(Func<StateBag> bag) : base(bag, "SB.") { }
        public bool AllowFocusedRow { get { return GetValue("AllowFocusedRow", false); } set { SetValue("AllowFocusedRow", value); } }
        public bool AllowGroup { get { return GetValue("AllowGroup", true); } set { SetValue("AllowGroup", value); } }
        public bool AllowSort { get { return GetValue("AllowSort", true); } set { SetValue("AllowSort", value); } }
        public bool AllowSelectByRowClick { get { return GetValue("AllowSelectByRowClick", false); } set { SetValue("AllowSelectByRowClick", value); } }
        public bool AllowSelectSingleRowOnly { get { return GetValue("AllowSelectSingleRowOnly", false); } set { SetValue("AllowSelectSingleRowOnly", value); } }
        public bool AutoExpandAllGroups { get { return GetValue("AutoExpandAllGroups", false); } set { SetValue("AutoExpandAllGroups", value); } }
        public bool ConfirmDelete { get { return GetValue("ConfirmDelete", false); } set { SetValue("ConfirmDelete", value); } }
        public bool ProcessSelectionChangedOnServer { get; set; }
        public bool ProcessFocusedRowChangedOnServer { get; set; }
        public bool AllowDragDrop { get; set; }
        public bool EnableRowHotTrack { get; set; }
        public bool AllowMultiSelection { get; set; }
    }

    public class GridViewPagerSummarySettings : StateProperties
    {
        internal GridViewPagerSummarySettings(Func<StateBag> bag) : base(bag, "SPS.") { }
        public string Text { get { return GetValue("Text", "Page {0} of {1} ({2} items)"); } set { SetValue("Text", value); } }
        public string AllPagesText { get { return GetValue("AllPagesText", "Pages: {0} - {1} ({2} items)"); } set { SetValue("AllPagesText", value); } }
        public bool Visible { get { return GetValue("Visible", true); } set { SetValue("Visible", value); } }
    }

    public class ASPxGridViewPagerSettings : StateProperties
    {
        private readonly GridViewPagerSummarySettings _summary;
        internal ASPxGridViewPagerSettings(Func<StateBag> bag) : base(bag, "SP.") { _summary = new GridViewPagerSummarySettings(bag); }
        public int PageSize { get { return GetValue("PageSize", 10); } set { SetValue("PageSize", value); } }
        public GridViewPagerMode Mode { get { return GetValue("Mode", GridViewPagerMode.ShowPager); } set { SetValue("Mode", value); } }
        public bool AlwaysShowPager { get { return GetValue("AlwaysShowPager", false); } set { SetValue("AlwaysShowPager", value); } }
        public PagerButtonsPosition Position { get; set; }
        public GridViewPagerSummarySettings Summary { get { return _summary; } }
        public bool ShowDefaultImages { get; set; } = true;
        public int NumericButtonCount { get; set; } = 10;
    }

    public class ASPxGridViewEditingSettings : StateProperties
    {
        internal ASPxGridViewEditingSettings(Func<StateBag> bag) : base(bag, "SE.") { }
        public GridViewEditingMode Mode { get { return GetValue("Mode", GridViewEditingMode.EditForm); } set { SetValue("Mode", value); } }
        public GridViewNewItemRowPosition NewItemRowPosition { get; set; }
        public int EditFormColumnCount { get; set; } = 2;
        public Unit PopupEditFormWidth { get; set; }
    }

    public class ASPxGridViewTextSettings
    {
        public string EmptyDataRow { get; set; } = "No data to display";
        public string CommandEdit { get; set; } = "Edit";
        public string CommandNew { get; set; } = "New";
        public string CommandDelete { get; set; } = "Delete";
        public string CommandUpdate { get; set; } = "Update";
        public string CommandCancel { get; set; } = "Cancel";
        public string CommandSelect { get; set; } = "Select";
        public string ConfirmDelete { get; set; } = "Confirm delete?";
        public string Title { get; set; }
    }

    public class ASPxGridViewStyles
    {
        public AppearanceStyle AlternatingRow { get; } = new AppearanceStyle();
        public AppearanceStyle Row { get; } = new AppearanceStyle();
        public AppearanceStyle Header { get; } = new AppearanceStyle();
        public AppearanceStyle Cell { get; } = new AppearanceStyle();
        public AppearanceStyle FocusedRow { get; } = new AppearanceStyle();
        public AppearanceStyle SelectedRow { get; } = new AppearanceStyle();
        public AppearanceStyle GroupRow { get; } = new AppearanceStyle();
        public AppearanceStyle FilterRow { get; } = new AppearanceStyle();
        public AppearanceStyle Footer { get; } = new AppearanceStyle();
        public AppearanceStyle CommandColumn { get; } = new AppearanceStyle();
        public AppearanceStyle CommandColumnItem { get; } = new AppearanceStyle();
        public AppearanceStyle EditForm { get; } = new AppearanceStyle();
        public AppearanceStyle PagerBottomPanel { get; } = new AppearanceStyle();
        public AppearanceStyle Table { get; } = new AppearanceStyle();
        public AppearanceStyle EmptyDataRow { get; } = new AppearanceStyle();
    }

    public class ASPxGridViewTemplates
    {
        public ITemplate DataRow { get; set; }
        public ITemplate EditForm { get; set; }
        public ITemplate StatusBar { get; set; }
        public ITemplate DetailRow { get; set; }
        public ITemplate GroupRowContent { get; set; }
        public ITemplate FooterRow { get; set; }
        public ITemplate EmptyDataRow { get; set; }
        public ITemplate TitlePanel { get; set; }
        public ITemplate PagerBar { get; set; }
    }

    public class ASPxGridViewDetailSettings
    {
        public bool ShowDetailRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
    }

    public class GridViewClientSideEvents : ClientSideEvents
    {
        public GridViewClientSideEvents() { }
        internal GridViewClientSideEvents(Func<StateBag> state) : base(state) { }
        public string RowClick { get { return GetEventHandler("RowClick"); } set { SetEventHandler("RowClick", value); } }
        public string RowDblClick { get { return GetEventHandler("RowDblClick"); } set { SetEventHandler("RowDblClick", value); } }
        public string CustomButtonClick { get { return GetEventHandler("CustomButtonClick"); } set { SetEventHandler("CustomButtonClick", value); } }
        public string FocusedRowChanged { get { return GetEventHandler("FocusedRowChanged"); } set { SetEventHandler("FocusedRowChanged", value); } }
        public string SelectionChanged { get { return GetEventHandler("SelectionChanged"); } set { SetEventHandler("SelectionChanged", value); } }
        public string ColumnSorting { get { return GetEventHandler("ColumnSorting"); } set { SetEventHandler("ColumnSorting", value); } }
    }
    #endregion

    #region Columns
    public class GridColumnEditFormSettings
    {
        private readonly StateBag _bag;
        internal GridColumnEditFormSettings(StateBag bag) { _bag = bag; }
        public DefaultBoolean Visible { get { object o = _bag["EF.Visible"]; return o == null ? DefaultBoolean.Default : (DefaultBoolean)o; } set { _bag["EF.Visible"] = value; } }
        public string Caption { get { return (string)_bag["EF.Caption"] ?? string.Empty; } set { _bag["EF.Caption"] = value; } }
        public int VisibleIndex { get; set; } = -1;
        public int ColumnSpan { get; set; }
        public int RowSpan { get; set; }
    }

    public class GridViewDataColumnSettings
    {
        private readonly StateBag _bag;
        internal GridViewDataColumnSettings(StateBag bag) { _bag = bag; }
        public AutoFilterCondition AutoFilterCondition { get { object o = _bag["CS.AFC"]; return o == null ? AutoFilterCondition.Default : (AutoFilterCondition)o; } set { _bag["CS.AFC"] = value; } }
        public ColumnFilterMode FilterMode { get { object o = _bag["CS.FM"]; return o == null ? ColumnFilterMode.Value : (ColumnFilterMode)o; } set { _bag["CS.FM"] = value; } }
        public DefaultBoolean AllowSort { get { object o = _bag["CS.AS"]; return o == null ? DefaultBoolean.Default : (DefaultBoolean)o; } set { _bag["CS.AS"] = value; } }
        public DefaultBoolean AllowGroup { get { object o = _bag["CS.AG"]; return o == null ? DefaultBoolean.Default : (DefaultBoolean)o; } set { _bag["CS.AG"] = value; } }
        public DefaultBoolean AllowAutoFilter { get { object o = _bag["CS.AAF"]; return o == null ? DefaultBoolean.Default : (DefaultBoolean)o; } set { _bag["CS.AAF"] = value; } }
        public DefaultBoolean ShowFilterRowMenu { get; set; }
        public DefaultBoolean AllowHeaderFilter { get; set; }
        public ColumnSortMode SortMode { get; set; }
    }

    /// <summary>Base of the grid columns.</summary>
    public abstract class GridViewColumn : WebColumnBase
    {
        private readonly AppearanceStyle _headerStyle = new AppearanceStyle();
        private readonly AppearanceStyle _cellStyle = new AppearanceStyle();
        private readonly AppearanceStyle _footerCellStyle = new AppearanceStyle();

        public AppearanceStyle HeaderStyle { get { return _headerStyle; } }
        public AppearanceStyle CellStyle { get { return _cellStyle; } }
        public AppearanceStyle FooterCellStyle { get { return _footerCellStyle; } }
        public ITemplate HeaderTemplate { get; set; }
        public ITemplate FooterTemplate { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public ASPxGridView Grid { get; internal set; }
    }

    /// <summary>A column bound to a data field.</summary>
    public class GridViewDataColumn : GridViewColumn, IFieldNameColumn
    {
        private EditPropertiesBase _properties;
        private GridColumnEditFormSettings _editFormSettings;
        private GridViewDataColumnSettings _settings;
        private readonly AppearanceStyle _editCellStyle = new AppearanceStyle();

        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName) { FieldName = fieldName; }
        public GridViewDataColumn(string fieldName, string caption) : this(fieldName) { Caption = caption; }

        public string FieldName { get { return (string)ViewState["FieldName"] ?? string.Empty; } set { ViewState["FieldName"] = value; } }
        public bool ReadOnly { get { object o = ViewState["ReadOnly"]; return o != null && (bool)o; } set { ViewState["ReadOnly"] = value; } }
        public UnboundColumnType UnboundType { get { object o = ViewState["UnboundType"]; return o == null ? UnboundColumnType.Bound : (UnboundColumnType)o; } set { ViewState["UnboundType"] = value; } }
        public string UnboundExpression { get; set; }
        public int SortIndex { get { object o = ViewState["SortIndex"]; return o == null ? -1 : (int)o; } set { ViewState["SortIndex"] = value; } }
        public ColumnSortOrder SortOrder { get { object o = ViewState["SortOrder"]; return o == null ? ColumnSortOrder.None : (ColumnSortOrder)o; } set { ViewState["SortOrder"] = value; } }
        public int GroupIndex { get { object o = ViewState["GroupIndex"]; return o == null ? -1 : (int)o; } set { ViewState["GroupIndex"] = value; } }
        public GridColumnEditFormSettings EditFormSettings { get { return _editFormSettings ?? (_editFormSettings = new GridColumnEditFormSettings(ViewState)); } }
        public GridViewDataColumnSettings Settings { get { return _settings ?? (_settings = new GridViewDataColumnSettings(ViewState)); } }
        public AppearanceStyle EditCellStyle { get { return _editCellStyle; } }
        public ITemplate DataItemTemplate { get; set; }
        public ITemplate EditItemTemplate { get; set; }
        public ITemplate FilterTemplate { get; set; }
        public ITemplate GroupRowTemplate { get; set; }

        /// <summary>The editor properties of the column (a text editor unless the column says otherwise).</summary>
        public EditPropertiesBase PropertiesEdit { get { return _properties ?? (_properties = CreateEditProperties()); } }

        protected virtual EditPropertiesBase CreateEditProperties() { return new TextBoxProperties(() => ViewState, "P."); }

        internal bool IsUnbound { get { return UnboundType != UnboundColumnType.Bound; } }

        public void SortAscending() { SortOrder = ColumnSortOrder.Ascending; }
        public void SortDescending() { SortOrder = ColumnSortOrder.Descending; }
        public void UnSort() { SortOrder = ColumnSortOrder.None; SortIndex = -1; }
        public void GroupBy() { if (GroupIndex < 0) GroupIndex = 0; }
        public void UnGroup() { GroupIndex = -1; }

        public override string ToString() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
    }

    public class GridViewDataTextColumn : GridViewDataColumn
    {
        public TextBoxProperties PropertiesTextEdit { get { return (TextBoxProperties)PropertiesEdit; } }
    }

    public class GridViewDataMemoColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new MemoProperties(() => ViewState, "P."); }
        public MemoProperties PropertiesMemoEdit { get { return (MemoProperties)PropertiesEdit; } }
    }

    public class GridViewDataCheckColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new CheckBoxProperties(() => ViewState, "P."); }
        public CheckBoxProperties PropertiesCheckEdit { get { return (CheckBoxProperties)PropertiesEdit; } }
    }

    public class GridViewDataComboBoxColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new ComboBoxProperties(() => ViewState, "P."); }
        public ComboBoxProperties PropertiesComboBox { get { return (ComboBoxProperties)PropertiesEdit; } }
    }

    public class GridViewDataDateColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new DateEditColumnProperties(() => ViewState, "P."); }
        public DateEditColumnProperties PropertiesDateEdit { get { return (DateEditColumnProperties)PropertiesEdit; } }
    }

    public class GridViewDataTimeEditColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new TimeEditProperties(() => ViewState, "P."); }
        public TimeEditProperties PropertiesTimeEdit { get { return (TimeEditProperties)PropertiesEdit; } }
    }

    public class GridViewDataSpinEditColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new SpinEditProperties(() => ViewState, "P."); }
        public SpinEditProperties PropertiesSpinEdit { get { return (SpinEditProperties)PropertiesEdit; } }
    }

    /// <summary>
    /// The link settings sit on the column itself in this stub, and the column keeps the text box
    /// editor properties from GridViewDataColumn. In DevExpress, NavigateUrlFormatString, TextField
    /// and Target belong to HyperLinkProperties, which the column exposes as
    /// PropertiesHyperLinkEdit.
    /// </summary>
    public class GridViewDataHyperLinkColumn : GridViewDataColumn
    {
        public string NavigateUrlFormatString { get; set; }
        public string TextField { get; set; }
        public string Target { get; set; }
    }

    /// <summary>A button of a command column (New, Edit, Delete, Update, Cancel, Select, ClearFilter).</summary>
    public class GridViewCommandColumnButton
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
    }

    /// <summary>A page-defined button of a command column; clicking it raises CustomButtonCallback.</summary>
    public class GridViewCommandColumnCustomButton
    {
        public string ID { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public GridViewCustomButtonVisibility Visibility { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
    }

    public class GridViewCommandColumnCustomButtonCollection : Collection<GridViewCommandColumnCustomButton>
    {
        public GridViewCommandColumnCustomButton this[string id] { get { return this.FirstOrDefault(b => b.ID == id); } }
    }

    /// <summary>The column of row commands (edit, delete, new, select check box, custom buttons).</summary>
    public class GridViewCommandColumn : GridViewColumn
    {
        private readonly GridViewCommandColumnCustomButtonCollection _customButtons = new GridViewCommandColumnCustomButtonCollection();

        public GridViewCommandColumn() { }

        public ButtonType ButtonType { get { object o = ViewState["ButtonType"]; return o == null ? ButtonType.Link : (ButtonType)o; } set { ViewState["ButtonType"] = value; } }
        public bool ShowEditButton { get { return GetFlag("ShowEditButton"); } set { ViewState["ShowEditButton"] = value; } }
        public bool ShowDeleteButton { get { return GetFlag("ShowDeleteButton"); } set { ViewState["ShowDeleteButton"] = value; } }
        public bool ShowNewButton { get { return GetFlag("ShowNewButton"); } set { ViewState["ShowNewButton"] = value; } }
        public bool ShowNewButtonInHeader { get { return GetFlag("ShowNewButtonInHeader"); } set { ViewState["ShowNewButtonInHeader"] = value; } }
        public bool ShowSelectCheckbox { get { return GetFlag("ShowSelectCheckbox"); } set { ViewState["ShowSelectCheckbox"] = value; } }
        public bool ShowSelectButton { get { return GetFlag("ShowSelectButton"); } set { ViewState["ShowSelectButton"] = value; } }
        public bool ShowClearFilterButton { get { return GetFlag("ShowClearFilterButton"); } set { ViewState["ShowClearFilterButton"] = value; } }
        public bool ShowCancelButton { get; set; } = true;
        public bool ShowUpdateButton { get; set; } = true;

        public GridViewCommandColumnButton EditButton { get; } = new GridViewCommandColumnButton();
        public GridViewCommandColumnButton NewButton { get; } = new GridViewCommandColumnButton();
        public GridViewCommandColumnButton DeleteButton { get; } = new GridViewCommandColumnButton();
        public GridViewCommandColumnButton SelectButton { get; } = new GridViewCommandColumnButton();
        public GridViewCommandColumnButton UpdateButton { get; } = new GridViewCommandColumnButton { Visible = true };
        public GridViewCommandColumnButton CancelButton { get; } = new GridViewCommandColumnButton { Visible = true };
        public GridViewCommandColumnButton ClearFilterButton { get; } = new GridViewCommandColumnButton();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewCommandColumnCustomButtonCollection CustomButtons { get { return _customButtons; } }

        private bool GetFlag(string name) { object o = ViewState[name]; return o != null && (bool)o; }

        internal bool EditVisible { get { return ShowEditButton || EditButton.Visible; } }
        internal bool DeleteVisible { get { return ShowDeleteButton || DeleteButton.Visible; } }
        internal bool NewVisible { get { return ShowNewButton || ShowNewButtonInHeader || NewButton.Visible; } }
        internal bool SelectCheckVisible { get { return ShowSelectCheckbox; } }
    }
    #endregion

    #region Summary
    public class ASPxSummaryItem
    {
        public ASPxSummaryItem() { }
        public ASPxSummaryItem(string fieldName, SummaryItemType summaryType) { FieldName = fieldName; SummaryType = summaryType; }
        public string FieldName { get; set; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string DisplayFormat { get; set; }
        public string ValueDisplayFormat { get; set; }
        public string ShowInColumn { get; set; }
        public string ShowInGroupFooterColumn { get; set; }
        public string Tag { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>The summary text for a computed value.</summary>
        public virtual string GetDisplayText(object value)
        {
            if (SummaryType == SummaryItemType.None) return string.Empty;
            var valueText = DataItemHelper.Format(value, ValueDisplayFormat);
            if (!string.IsNullOrEmpty(DisplayFormat))
                return DisplayFormat.Contains("{0") ? DataItemHelper.Format(value, DisplayFormat) : DataItemHelper.Format(value, DisplayFormat);
            return SummaryType + "=" + valueText;
        }

        /// <summary>Computes the summary over the values of the rows.</summary>
        public object Calculate(IEnumerable<object> values)
        {
            var list = values.ToList();
            switch (SummaryType)
            {
                case SummaryItemType.Count: return list.Count;
                case SummaryItemType.None:
                case SummaryItemType.Custom: return null;
            }
            var nums = list.Where(v => v != null).ToList();
            if (nums.Count == 0) return null;
            switch (SummaryType)
            {
                case SummaryItemType.Sum: return nums.Sum(v => Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture));
                case SummaryItemType.Average: return nums.Average(v => Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture));
                case SummaryItemType.Min: return nums.OrderBy(v => v, Comparer<object>.Create((a, b) => BinaryOperator.Compare(a, b))).First();
                case SummaryItemType.Max: return nums.OrderBy(v => v, Comparer<object>.Create((a, b) => BinaryOperator.Compare(a, b))).Last();
            }
            return null;
        }
    }

    public class ASPxSummaryItemCollection : Collection<ASPxSummaryItem>
    {
        public ASPxSummaryItem this[string fieldName] { get { return this.FirstOrDefault(i => i.FieldName == fieldName); } }
        public new ASPxSummaryItem Add(ASPxSummaryItem item) { base.Add(item); return item; }
        public ASPxSummaryItem Add(SummaryItemType summaryType, string fieldName) { return Add(new ASPxSummaryItem(fieldName, summaryType)); }
    }
    #endregion

    #region Event arguments
    public class ASPxGridViewColumnDisplayTextEventArgs : EventArgs
    {
        private readonly ASPxGridView _grid;
        private readonly int _listIndex;
        public ASPxGridViewColumnDisplayTextEventArgs(GridViewDataColumn column, int visibleRowIndex, object value, ASPxGridView grid, int listSourceIndex)
        {
            Column = column; VisibleRowIndex = visibleRowIndex; Value = value; _grid = grid; _listIndex = listSourceIndex;
        }
        public GridViewDataColumn Column { get; private set; }
        public int VisibleRowIndex { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public bool EncodeHtml { get; set; } = true;
        public object GetFieldValue(string fieldName) { return _grid == null ? null : _grid.GetListSourceValue(_listIndex, fieldName); }
    }

    public class ASPxGridViewAutoFilterEventArgs : EventArgs
    {
        public ASPxGridViewAutoFilterEventArgs(GridViewDataColumn column, CriteriaOperator criteria, GridViewAutoFilterEventKind kind, string value)
        {
            Column = column; Criteria = criteria; Kind = kind; Value = value;
        }
        public GridViewDataColumn Column { get; private set; }
        public CriteriaOperator Criteria { get; set; }
        public GridViewAutoFilterEventKind Kind { get; private set; }
        public string Value { get; set; }
    }

    public class ASPxGridViewCustomButtonCallbackEventArgs : EventArgs
    {
        public ASPxGridViewCustomButtonCallbackEventArgs(string buttonID, int visibleIndex) { ButtonID = buttonID; VisibleIndex = visibleIndex; }
        public string ButtonID { get; private set; }
        public int VisibleIndex { get; private set; }
    }

    public class ASPxGridViewEditFormEventArgs : EventArgs
    {
        public ASPxGridViewEditFormEventArgs(WebControl editForm) { EditForm = editForm; }
        public WebControl EditForm { get; private set; }
    }

    public class ASPxGridViewEditorEventArgs : EventArgs
    {
        public ASPxGridViewEditorEventArgs(GridViewDataColumn column, int visibleIndex, ASPxEditBase editor, object keyValue, object value)
        {
            Column = column; VisibleIndex = visibleIndex; Editor = editor; KeyValue = keyValue; Value = value;
        }
        public GridViewDataColumn Column { get; private set; }
        public int VisibleIndex { get; private set; }
        public ASPxEditBase Editor { get; private set; }
        public object KeyValue { get; private set; }
        public object Value { get; private set; }
    }

    public abstract class ASPxGridViewItemEventArgs : EventArgs
    {
        private readonly ASPxGridView _grid;
        protected ASPxGridViewItemEventArgs(ASPxGridView grid, int visibleIndex, object keyValue) { _grid = grid; VisibleIndex = visibleIndex; KeyValue = keyValue; }
        public int VisibleIndex { get; private set; }
        public object KeyValue { get; private set; }
        public object GetValue(string fieldName) { return _grid == null || VisibleIndex < 0 ? null : _grid.GetRowValues(VisibleIndex, fieldName); }
    }

    public class ASPxGridViewTableRowEventArgs : ASPxGridViewItemEventArgs
    {
        public ASPxGridViewTableRowEventArgs(ASPxGridView grid, TableRow row, GridViewRowType rowType, int visibleIndex, object keyValue)
            : base(grid, visibleIndex, keyValue) { Row = row; RowType = rowType; }
        public TableRow Row { get; private set; }
        public GridViewRowType RowType { get; private set; }
    }

    public class ASPxGridViewTableDataCellEventArgs : ASPxGridViewItemEventArgs
    {
        public ASPxGridViewTableDataCellEventArgs(ASPxGridView grid, TableCell cell, GridViewDataColumn column, int visibleIndex, object keyValue, object cellValue)
            : base(grid, visibleIndex, keyValue) { Cell = cell; DataColumn = column; CellValue = cellValue; }
        public TableCell Cell { get; private set; }
        public GridViewDataColumn DataColumn { get; private set; }
        public object CellValue { get; private set; }
    }

    public class ASPxGridViewTableCommandCellEventArgs : ASPxGridViewItemEventArgs
    {
        public ASPxGridViewTableCommandCellEventArgs(ASPxGridView grid, TableCell cell, GridViewCommandColumn column, GridViewTableCommandCellType cellType, int visibleIndex, object keyValue)
            : base(grid, visibleIndex, keyValue) { Cell = cell; CommandColumn = column; CommandCellType = cellType; }
        public TableCell Cell { get; private set; }
        public GridViewCommandColumn CommandColumn { get; private set; }
        public GridViewTableCommandCellType CommandCellType { get; private set; }
    }

    public class ASPxGridViewColumnDataEventArgs : EventArgs
    {
        private readonly ASPxGridView _grid;
        public ASPxGridViewColumnDataEventArgs(ASPxGridView grid, GridViewDataColumn column, int listSourceRowIndex, bool isGetData)
        {
            _grid = grid; Column = column; ListSourceRowIndex = listSourceRowIndex; IsGetData = isGetData;
        }
        public GridViewDataColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Value { get; set; }
        public object GetListSourceFieldValue(string fieldName) { return _grid.GetListSourceValue(ListSourceRowIndex, fieldName); }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        private readonly ASPxGridView _grid;
        public CustomColumnSortEventArgs(ASPxGridView grid, GridViewDataColumn column, object value1, object value2, int listSourceRowIndex1, int listSourceRowIndex2, ColumnSortOrder sortOrder)
        {
            _grid = grid; Column = column; Value1 = value1; Value2 = value2;
            ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2; SortOrder = sortOrder;
        }
        public GridViewDataColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
        public object GetRow1Value(string fieldName) { return _grid.GetListSourceValue(ListSourceRowIndex1, fieldName); }
        public object GetRow2Value(string fieldName) { return _grid.GetListSourceValue(ListSourceRowIndex2, fieldName); }
    }

    public class ASPxGridViewCustomCallbackEventArgs : EventArgs
    {
        public ASPxGridViewCustomCallbackEventArgs(string parameters) { Parameters = parameters; }
        public string Parameters { get; private set; }
    }

    public delegate void ASPxGridViewColumnDisplayTextEventHandler(object sender, ASPxGridViewColumnDisplayTextEventArgs e);
    public delegate void ASPxGridViewAutoFilterEventHandler(object sender, ASPxGridViewAutoFilterEventArgs e);
    public delegate void ASPxGridViewCustomButtonCallbackEventHandler(object sender, ASPxGridViewCustomButtonCallbackEventArgs e);
    public delegate void ASPxGridViewEditFormEventHandler(object sender, ASPxGridViewEditFormEventArgs e);
    public delegate void ASPxGridViewEditorEventHandler(object sender, ASPxGridViewEditorEventArgs e);
    public delegate void ASPxGridViewTableRowEventHandler(object sender, ASPxGridViewTableRowEventArgs e);
    public delegate void ASPxGridViewTableDataCellEventHandler(object sender, ASPxGridViewTableDataCellEventArgs e);
    public delegate void ASPxGridViewTableCommandCellEventHandler(object sender, ASPxGridViewTableCommandCellEventArgs e);
    public delegate void ASPxGridViewColumnDataEventHandler(object sender, ASPxGridViewColumnDataEventArgs e);
    public delegate void ASPxGridViewCustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public delegate void ASPxGridViewCustomCallbackEventHandler(object sender, ASPxGridViewCustomCallbackEventArgs e);
    #endregion
}
