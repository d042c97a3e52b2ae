// Small working stand-in for the DevExpress ASPxTreeList (DevExpress.Web.ASPxTreeList and
// .ASPxTreeList.Internal), written from the callers in this repository. It is not the maker's code.
// A System.Web DataBoundControl that builds nodes from a flat list through KeyFieldName /
// ParentFieldName, keeps expanded and selected node keys in ViewState, offers the node iterator,
// selection, expand/collapse, an edit form raised through the Node* events, and
// HtmlRowPrepared / HtmlDataCellPrepared / HtmlCommandCellPrepared with real TableRow and
// TreeListDataCell / TreeListCommandCell (TableCell) objects that always hold at least one control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList.Internal;
using DevExpress.Web.Data;

namespace DevExpress.Web.ASPxTreeList.Internal
{
    /// <summary>A data cell of a tree-list row; a column's DataCellTemplate is instantiated into the cell itself.</summary>
    public class TreeListDataCell : TableCell, INamingContainer, IDataItemContainer
    {
        public TreeListDataCell(TreeListDataColumn column) { Column = column; }
        public TreeListDataColumn Column { get; private set; }
        internal TreeListNode Node { get; set; }
        public object DataItem { get { return Node == null ? null : Node.DataItem; } }
        int IDataItemContainer.DataItemIndex { get { return 0; } }
        int IDataItemContainer.DisplayIndex { get { return 0; } }
    }

    /// <summary>A command cell of a tree-list row.</summary>
    public class TreeListCommandCell : TableCell
    {
        public TreeListCommandCell(TreeListCommandColumn column) { Column = column; }
        public TreeListCommandColumn Column { get; private set; }
    }
}

namespace DevExpress.Web.ASPxTreeList
{
    public enum TreeListEditMode { Inline = 0, EditForm = 1, EditFormAndDisplayNode = 2, PopupEditForm = 3 }
    public enum TreeListRowKind { Data, GroupFooter, Footer, Preview, EditForm, InlineEdit, Error, Header }
    public enum TreeListEditFormTemplateReplacementType { Editors, Content, UpdateButton, CancelButton }
    public enum TreeListCustomButtonVisibility { BrowsableNode, EditableNode, Hidden }
    public enum TreeListPagerMode { ShowAllNodes, ShowPager }

    #region Nodes
    /// <summary>A node of the tree (one data row).</summary>
    public class TreeListNode
    {
        private readonly ASPxTreeList _tree;
        private readonly TreeListNodeCollection _children = new TreeListNodeCollection();

        internal TreeListNode(ASPxTreeList tree, string key, object dataItem, int listIndex)
        {
            _tree = tree; Key = key; DataItem = dataItem; ListIndex = listIndex; AllowSelect = true;
        }

        public string Key { get; private set; }
        public object DataItem { get; private set; }
        internal int ListIndex { get; private set; }
        /// <summary>The parent node; null for a top-level node.</summary>
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodeCollection ChildNodes { get { return _children; } }
        public bool HasChildren { get { return _children.Count > 0; } }
        public int Level { get { int l = 1; for (var p = ParentNode; p != null; p = p.ParentNode) l++; return l; } }
        public bool AllowSelect { get; set; }
        public bool Expanded { get { return _tree.IsNodeExpanded(Key); } set { _tree.SetNodeExpanded(Key, value); } }
        public bool Selected { get { return _tree.IsNodeSelected(Key); } set { _tree.SetNodeSelected(Key, value); } }
        public bool Focused { get { return _tree.FocusedNodeKey == Key; } set { if (value) _tree.FocusedNodeKey = Key; } }
        public object GetValue(string fieldName) { return DataItemHelper.GetValue(DataItem, fieldName); }
        public object this[string fieldName] { get { return GetValue(fieldName); } }
        public void Focus() { _tree.FocusedNodeKey = Key; }
        public override string ToString() { return Key; }
    }

    public class TreeListNodeCollection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> _items = new List<TreeListNode>();
        internal void Add(TreeListNode node) { _items.Add(node); }
        public int Count { get { return _items.Count; } }
        public TreeListNode this[int index] { get { return _items[index]; } }
        public IEnumerator<TreeListNode> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>Walks every node depth-first; GetNext returns null after the last one.</summary>
    public class TreeListNodeIterator
    {
        private readonly Stack<TreeListNode> _stack = new Stack<TreeListNode>();
        public TreeListNodeIterator(TreeListNode startNode) { if (startNode != null) _stack.Push(startNode); }
        internal TreeListNodeIterator(IEnumerable<TreeListNode> roots) { foreach (var n in roots.Reverse()) _stack.Push(n); }
        public TreeListNode Current { get; private set; }
        public TreeListNode GetNext()
        {
            if (_stack.Count == 0) { Current = null; return null; }
            var node = _stack.Pop();
            for (int i = node.ChildNodes.Count - 1; i >= 0; i--) _stack.Push(node.ChildNodes[i]);
            Current = node;
            return node;
        }
        /// <summary>
        /// Reset has an empty body here, so the iterator keeps its position, and once it is used up
        /// it stays empty. In DevExpress, Reset returns the iterator to its first node.
        /// </summary>
        public void Reset() { }
    }
    #endregion

    #region Columns
    public class TreeListColumnEditFormSettings
    {
        private readonly StateBag _bag;
        internal TreeListColumnEditFormSettings(StateBag bag) { _bag = bag; }
        public DefaultBoolean Visible { get { object o = _bag["EF.Visible"]; return o == null ? DefaultBoolean.Default : (DefaultBoolean)o; } set { _bag["EF.Visible"] = value; } }
        public string Caption { get { return (string)_bag["EF.Caption"] ?? string.Empty; } set { _bag["EF.Caption"] = value; } }
        public int VisibleIndex { get; set; } = -1;
        public int ColumnSpan { get; set; }
    }

    public abstract class TreeListColumn : WebColumnBase
    {
        public AppearanceStyle HeaderStyle { get; } = new AppearanceStyle();
        public AppearanceStyle CellStyle { get; } = new AppearanceStyle();
        public AppearanceStyle FooterCellStyle { get; } = new AppearanceStyle();
        /// <summary>
        /// HeaderCaptionTemplate is stored but never instantiated, and the same holds for
        /// Templates.HeaderCaption. Header cells always show the encoded column text, or a
        /// non-breaking space. DevExpress renders the template into the header cell.
        /// </summary>
        public ITemplate HeaderCaptionTemplate { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListDataColumn : TreeListColumn, IFieldNameColumn
    {
        private EditPropertiesBase _properties;
        private TreeListColumnEditFormSettings _editFormSettings;

        public TreeListDataColumn() { }
        public TreeListDataColumn(string fieldName) { FieldName = fieldName; }
        public TreeListDataColumn(string fieldName, string caption) : this(fieldName) { Caption = caption; }

        public string FieldName { get { return (string)ViewState["FieldName"] ?? string.Empty; } set { ViewState["FieldName"] = value; } }
        public bool ReadOnly { get { object o = ViewState["ReadOnly"]; return o != null && (bool)o; } set { ViewState["ReadOnly"] = value; } }
        public ColumnSortOrder SortOrder { get { object o = ViewState["SortOrder"]; return o == null ? ColumnSortOrder.None : (ColumnSortOrder)o; } set { ViewState["SortOrder"] = value; } }
        public int SortIndex { get { object o = ViewState["SortIndex"]; return o == null ? -1 : (int)o; } set { ViewState["SortIndex"] = value; } }
        public TreeListColumnEditFormSettings EditFormSettings { get { return _editFormSettings ?? (_editFormSettings = new TreeListColumnEditFormSettings(ViewState)); } }
        public AppearanceStyle EditCellStyle { get; } = new AppearanceStyle();
        /// <summary>
        /// The template is instantiated straight into the TreeListDataCell, which is the naming
        /// container and binding container here. It offers only DataItem, and
        /// IDataItemContainer.DataItemIndex and DisplayIndex are always 0. DevExpress instead uses
        /// a separate data-cell template container that also exposes the cell's value and display
        /// text.
        /// </summary>
        public ITemplate DataCellTemplate { get; set; }
        public ITemplate EditCellTemplate { get; set; }
        public string DisplayFormat { get; set; }
        public EditPropertiesBase PropertiesEdit { get { return _properties ?? (_properties = CreateEditProperties()); } }
        protected virtual EditPropertiesBase CreateEditProperties() { return new TextBoxProperties(() => ViewState, "P."); }
        public override string ToString() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
    }

    public class TreeListTextColumn : TreeListDataColumn
    {
        public TextBoxProperties PropertiesTextEdit { get { return (TextBoxProperties)PropertiesEdit; } }
    }

    public class TreeListMemoColumn : TreeListDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new MemoProperties(() => ViewState, "P."); }
        public MemoProperties PropertiesMemo { get { return (MemoProperties)PropertiesEdit; } }
    }

    public class TreeListCheckColumn : TreeListDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new CheckBoxProperties(() => ViewState, "P."); }
        public CheckBoxProperties PropertiesCheckEdit { get { return (CheckBoxProperties)PropertiesEdit; } }
    }

    public class TreeListComboBoxColumn : TreeListDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new ComboBoxProperties(() => ViewState, "P."); }
        public ComboBoxProperties PropertiesComboBox { get { return (ComboBoxProperties)PropertiesEdit; } }
    }

    public class TreeListDateTimeColumn : TreeListDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new DateEditColumnProperties(() => ViewState, "P."); }
        public DateEditColumnProperties PropertiesDateEdit { get { return (DateEditColumnProperties)PropertiesEdit; } }
    }

    public class TreeListSpinEditColumn : TreeListDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new SpinEditProperties(() => ViewState, "P."); }
        public SpinEditProperties PropertiesSpinEdit { get { return (SpinEditProperties)PropertiesEdit; } }
    }

    public class TreeListTimeEditColumn : TreeListDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new TimeEditProperties(() => ViewState, "P."); }
        public TimeEditProperties PropertiesTimeEdit { get { return (TimeEditProperties)PropertiesEdit; } }
    }

    public class TreeListCommandColumnButton
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
    }

    public class TreeListCommandColumnCustomButton
    {
        public string ID { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public TreeListCustomButtonVisibility Visibility { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
    }

    public class TreeListCommandColumnCustomButtonCollection : List<TreeListCommandColumnCustomButton>
    {
        public TreeListCommandColumnCustomButton this[string id] { get { return this.FirstOrDefault(b => b.ID == id); } }
    }

    public class TreeListCommandColumn : TreeListColumn
    {
        public TreeListCommandColumn() { }
        public ButtonType ButtonType { get { object o = ViewState["ButtonType"]; return o == null ? ButtonType.Link : (ButtonType)o; } set { ViewState["ButtonType"] = value; } }
        public bool ShowNewButtonInHeader { get { object o = ViewState["ShowNewButtonInHeader"]; return o != null && (bool)o; } set { ViewState["ShowNewButtonInHeader"] = value; } }
        public TreeListCommandColumnButton NewButton { get; } = new TreeListCommandColumnButton();
        public TreeListCommandColumnButton EditButton { get; } = new TreeListCommandColumnButton();
        public TreeListCommandColumnButton DeleteButton { get; } = new TreeListCommandColumnButton();
        public TreeListCommandColumnButton UpdateButton { get; } = new TreeListCommandColumnButton { Visible = true };
        public TreeListCommandColumnButton CancelButton { get; } = new TreeListCommandColumnButton { Visible = true };
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TreeListCommandColumnCustomButtonCollection CustomButtons { get; } = new TreeListCommandColumnCustomButtonCollection();
    }

    public class TreeListColumnCollection : WebColumnCollection<TreeListColumn>
    {
        internal TreeListColumnCollection(Action changed) : base(changed) { }
    }

    public class TreeListSummaryItem : DevExpress.Web.ASPxGridView.ASPxSummaryItem
    {
        public TreeListSummaryItem() { }
        public TreeListSummaryItem(string fieldName, SummaryItemType summaryType) : base(fieldName, summaryType) { }
    }

    public class TreeListSummaryCollection : List<TreeListSummaryItem> { }
    #endregion

    #region Settings
    public class TreeListSettings
    {
        public bool ShowColumnHeaders { get; set; } = true;
        /// <summary>
        /// Nothing reads ShowTreeLines. Nesting is shown only by an 18-pixel left padding per level
        /// and by expand arrows. DevExpress draws connecting tree lines while this is true.
        /// </summary>
        public bool ShowTreeLines { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowRoot { get; set; } = true;
        public bool ShowPreview { get; set; }
        /// <summary>
        /// Nothing reads ShowGroupFooter. Only the single footer row is built, and its summaries
        /// span all nodes. DevExpress adds a group footer under each expanded parent, with
        /// summaries over that parent's children.
        /// </summary>
        public bool ShowGroupFooter { get; set; }
        public bool SuppressOuterGridLines { get; set; }
    }

    public class TreeListSettingsBehavior : StateProperties
    {
        internal TreeListSettingsBehavior(Func<StateBag> bag) : base(bag, "SB.") { }
        public bool AllowFocusedNode { get { return GetValue("AllowFocusedNode", false); } set { SetValue("AllowFocusedNode", value); } }
        public bool AutoExpandAllNodes { get { return GetValue("AutoExpandAllNodes", false); } set { SetValue("AutoExpandAllNodes", value); } }
        /// <summary>
        /// Sorting is never applied here. AllowSort and each column's SortOrder and SortIndex are
        /// stored only. Nodes keep their data-source order, and header cells get no sort link.
        /// DevExpress sorts sibling nodes by the sorted columns and lets users sort by clicking
        /// headers.
        /// </summary>
        public bool AllowSort { get; set; } = true;
        /// <summary>
        /// Nothing reads ProcessSelectionChangedOnServer. Check-box changes reach the server only
        /// with the next postback, through LoadPostData, and SelectionChanged is raised then either
        /// way. DevExpress posts back as soon as the selection changes while this is true.
        /// </summary>
        public bool ProcessSelectionChangedOnServer { get; set; }
        /// <summary>
        /// Nothing reads ProcessFocusedNodeChangedOnServer, and rows get no click script that
        /// focuses them. The focus changes only from code or a FOCUS postback argument. DevExpress
        /// focuses a node when it is clicked, if AllowFocusedNode is on, and posts back while this
        /// is true.
        /// </summary>
        public bool ProcessFocusedNodeChangedOnServer { get; set; }
        public bool ExpandCollapseAction2 { get; set; }
        public bool AllowDragDrop { get; set; }
    }

    public class TreeListSettingsSelection : StateProperties
    {
        internal TreeListSettingsSelection(Func<StateBag> bag) : base(bag, "SS.") { }
        public bool Enabled { get { return GetValue("Enabled", false); } set { SetValue("Enabled", value); } }
        /// <summary>
        /// Nothing reads AllowSelectAll, so no select-all check box appears in the header.
        /// DevExpress renders one there when this is true.
        /// </summary>
        public bool AllowSelectAll { get; set; }
        /// <summary>
        /// Nothing reads Recursive. Checking a node changes only that node's own key in the
        /// selection. DevExpress also selects or deselects the node's descendants and shows a
        /// partial state on parents.
        /// </summary>
        public bool Recursive { get; set; }
    }

    public class TreeListSettingsEditing : StateProperties
    {
        internal TreeListSettingsEditing(Func<StateBag> bag) : base(bag, "SE.") { }
        /// <summary>
        /// Only EditFormAndDisplayNode changes the output. Inline, EditForm and PopupEditForm all
        /// replace the edited node with a full-width edit-form row. DevExpress puts editors into
        /// the node's own cells for Inline, and into a popup window for PopupEditForm.
        /// </summary>
        public TreeListEditMode Mode { get { return GetValue("Mode", TreeListEditMode.Inline); } set { SetValue("Mode", value); } }
        /// <summary>
        /// Nothing reads AllowNodeDragDrop, or SettingsBehavior.AllowDragDrop, and no drag handling
        /// is rendered. In DevExpress these let users move nodes to new parents by dragging.
        /// </summary>
        public bool AllowNodeDragDrop { get; set; }
        public bool ConfirmDelete { get; set; } = true;
        /// <summary>
        /// Nothing reads EditFormColumnCount, or the columns' EditFormSettings.VisibleIndex and
        /// ColumnSpan. CreateEditForm always lays out one editor per table row, with its caption to
        /// the left, in column order. DevExpress arranges the editors over EditFormColumnCount
        /// columns.
        /// </summary>
        public int EditFormColumnCount { get; set; } = 2;
    }

    public class TreeListSettingsPager : StateProperties
    {
        internal TreeListSettingsPager(Func<StateBag> bag) : base(bag, "SP.") { }
        /// <summary>
        /// The pager settings are stored only. Every visible node is rendered on one page whatever
        /// Mode and PageSize are, and PageIndex changes nothing. DevExpress shows PageSize nodes
        /// per page with a pager when Mode is ShowPager.
        /// </summary>
        public TreeListPagerMode Mode { get { return GetValue("Mode", TreeListPagerMode.ShowAllNodes); } set { SetValue("Mode", value); } }
        public int PageSize { get { return GetValue("PageSize", 10); } set { SetValue("PageSize", value); } }
    }

    public class TreeListSettingsText
    {
        public string CommandNew { get; set; } = "New";
        public string CommandEdit { get; set; } = "Edit";
        public string CommandDelete { get; set; } = "Delete";
        public string CommandUpdate { get; set; } = "Update";
        public string CommandCancel { get; set; } = "Cancel";
        public string ConfirmDelete { get; set; } = "Confirm delete?";
        public string EmptyDataRow2 { get; set; } = "No data to display";
    }

    public class TreeListStyles
    {
        public AppearanceStyle CommandButton { get; } = new AppearanceStyle();
        public AppearanceStyle Node { get; } = new AppearanceStyle();
        public AppearanceStyle AlternatingNode { get; } = new AppearanceStyle();
        public AppearanceStyle SelectedNode { get; } = new AppearanceStyle();
        public AppearanceStyle FocusedNode { get; } = new AppearanceStyle();
        public AppearanceStyle Header { get; } = new AppearanceStyle();
        public AppearanceStyle Cell { get; } = new AppearanceStyle();
        public AppearanceStyle EditForm { get; } = new AppearanceStyle();
        public AppearanceStyle Footer { get; } = new AppearanceStyle();
    }

    public class TreeListTemplates
    {
        public ITemplate EditForm { get; set; }
        public ITemplate DataCell { get; set; }
        public ITemplate HeaderCaption { get; set; }
        public ITemplate Preview { get; set; }
    }

    public class TreeListClientSideEvents : ClientSideEvents
    {
        public TreeListClientSideEvents() { }
        internal TreeListClientSideEvents(Func<StateBag> state) : base(state) { }
        public string NodeClick { get { return GetEventHandler("NodeClick"); } set { SetEventHandler("NodeClick", value); } }
        public string NodeDblClick { get { return GetEventHandler("NodeDblClick"); } set { SetEventHandler("NodeDblClick", value); } }
        public string CustomButtonClick { get { return GetEventHandler("CustomButtonClick"); } set { SetEventHandler("CustomButtonClick", value); } }
        public string SelectionChanged { get { return GetEventHandler("SelectionChanged"); } set { SetEventHandler("SelectionChanged", value); } }
        public string FocusedNodeChanged { get { return GetEventHandler("FocusedNodeChanged"); } set { SetEventHandler("FocusedNodeChanged", value); } }
    }
    #endregion

    #region Event arguments
    public class TreeListColumnEditorEventArgs : EventArgs
    {
        public TreeListColumnEditorEventArgs(TreeListDataColumn column, ASPxEditBase editor, string nodeKey, object value) { Column = column; Editor = editor; NodeKey = nodeKey; Value = value; }
        public TreeListDataColumn Column { get; private set; }
        public ASPxEditBase Editor { get; private set; }
        public string NodeKey { get; private set; }
        public object Value { get; private set; }
    }

    public class TreeListNodeValidationEventArgs : EventArgs
    {
        public TreeListNodeValidationEventArgs(bool isNewNode) { IsNewNode = isNewNode; Keys = new OrderedDictionary(); OldValues = new OrderedDictionary(); NewValues = new OrderedDictionary(); Errors = new Dictionary<TreeListColumn, string>(); NodeError = string.Empty; }
        public bool IsNewNode { get; private set; }
        public OrderedDictionary Keys { get; internal set; }
        public OrderedDictionary OldValues { get; internal set; }
        public OrderedDictionary NewValues { get; internal set; }
        public string NodeError { get; set; }
        public Dictionary<TreeListColumn, string> Errors { get; private set; }
        public bool HasErrors { get { return !string.IsNullOrEmpty(NodeError) || Errors.Count > 0; } }
    }

    public abstract class TreeListItemEventArgs : EventArgs
    {
        private readonly TreeListNode _node;
        protected TreeListItemEventArgs(TreeListNode node) { _node = node; }
        public string NodeKey { get { return _node == null ? null : _node.Key; } }
        public int Level { get { return _node == null ? 0 : _node.Level; } }
        public TreeListNode Node { get { return _node; } }
        public object GetValue(string fieldName) { return _node == null ? null : _node.GetValue(fieldName); }
    }

    public class TreeListHtmlRowEventArgs : TreeListItemEventArgs
    {
        public TreeListHtmlRowEventArgs(TreeListNode node, TableRow row, TreeListRowKind rowKind) : base(node) { Row = row; RowKind = rowKind; }
        public TableRow Row { get; private set; }
        public TreeListRowKind RowKind { get; private set; }
    }

    public class TreeListHtmlDataCellEventArgs : TreeListItemEventArgs
    {
        public TreeListHtmlDataCellEventArgs(TreeListNode node, TreeListDataCell cell, TreeListDataColumn column, object cellValue) : base(node) { Cell = cell; Column = column; CellValue = cellValue; }
        public TableCell Cell { get; private set; }
        public TreeListDataColumn Column { get; private set; }
        public object CellValue { get; private set; }
    }

    public class TreeListHtmlCommandCellEventArgs : TreeListItemEventArgs
    {
        public TreeListHtmlCommandCellEventArgs(TreeListNode node, TreeListCommandCell cell, TreeListCommandColumn column) : base(node) { Cell = cell; Column = column; }
        public TableCell Cell { get; private set; }
        public TreeListCommandColumn Column { get; private set; }
    }

    public class TreeListCustomButtonCallbackEventArgs : EventArgs
    {
        public TreeListCustomButtonCallbackEventArgs(string buttonID, string nodeKey) { ButtonID = buttonID; NodeKey = nodeKey; }
        public string ButtonID { get; private set; }
        public string NodeKey { get; private set; }
    }

    public class TreeListCustomCallbackEventArgs : EventArgs
    {
        public TreeListCustomCallbackEventArgs(string argument) { Argument = argument; }
        public string Argument { get; private set; }
    }

    public class TreeListNodeEventArgs : EventArgs
    {
        public TreeListNodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public delegate void TreeListColumnEditorEventHandler(object sender, TreeListColumnEditorEventArgs e);
    public delegate void TreeListNodeValidationEventHandler(object sender, TreeListNodeValidationEventArgs e);
    public delegate void TreeListHtmlRowEventHandler(object sender, TreeListHtmlRowEventArgs e);
    public delegate void TreeListHtmlDataCellEventHandler(object sender, TreeListHtmlDataCellEventArgs e);
    public delegate void TreeListHtmlCommandCellEventHandler(object sender, TreeListHtmlCommandCellEventArgs e);
    public delegate void TreeListCustomButtonCallbackEventHandler(object sender, TreeListCustomButtonCallbackEventArgs e);
    public delegate void TreeListCustomCallbackEventHandler(object sender, TreeListCustomCallbackEventArgs e);
    public delegate void TreeListNodeEventHandler(object sender, TreeListNodeEventArgs e);
    #endregion

    #region Template support
    public class TreeListEditFormTemplateContainer : Control, INamingContainer, IDataItemContainer
    {
        internal TreeListEditFormTemplateContainer(ASPxTreeList tree, TreeListNode node) { TreeList = tree; Node = node; }
        public ASPxTreeList TreeList { get; private set; }
        public TreeListNode Node { get; private set; }
        public object DataItem { get { return Node == null ? null : Node.DataItem; } }
        public string NodeKey { get { return Node == null ? null : Node.Key; } }
        int IDataItemContainer.DataItemIndex { get { return 0; } }
        int IDataItemContainer.DisplayIndex { get { return 0; } }
    }

    /// <summary>Stands in an EditForm template for the tree list's editors, Update or Cancel button.</summary>
    public class ASPxTreeListTemplateReplacement : WebControl
    {
        public TreeListEditFormTemplateReplacementType ReplacementType { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            ASPxTreeList tree = null;
            for (Control c = Parent; c != null && tree == null; c = c.Parent)
            {
                var container = c as TreeListEditFormTemplateContainer;
                tree = container != null ? container.TreeList : c as ASPxTreeList;
            }
            if (tree != null && ReplacementType == TreeListEditFormTemplateReplacementType.UpdateButton)
                writer.Write(tree.CommandLinkHtml(tree.SettingsText.CommandUpdate, null, ClientScriptHelper.PostBack(tree, "UPDATEEDIT"), ButtonType.Link));
            else if (tree != null && ReplacementType == TreeListEditFormTemplateReplacementType.CancelButton)
                writer.Write(tree.CommandLinkHtml(tree.SettingsText.CommandCancel, null, ClientScriptHelper.PostBack(tree, "CANCELEDIT"), ButtonType.Link));
            else RenderChildren(writer);
        }
    }
    #endregion

    /// <summary>The tree list.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class ASPxTreeList : DataBoundControl, INamingContainer, IPostBackEventHandler, IPostBackDataHandler
    {
        private readonly TreeListColumnCollection _columns;
        private readonly TreeListSettings _settings = new TreeListSettings();
        private readonly TreeListSettingsBehavior _settingsBehavior;
        private readonly TreeListSettingsSelection _settingsSelection;
        private readonly TreeListSettingsEditing _settingsEditing;
        private readonly TreeListSettingsPager _settingsPager;
        private readonly TreeListSettingsText _settingsText = new TreeListSettingsText();
        private readonly TreeListStyles _styles = new TreeListStyles();
        private readonly TreeListTemplates _templates = new TreeListTemplates();
        private readonly TreeListSummaryCollection _summary = new TreeListSummaryCollection();
        private TreeListClientSideEvents _clientSideEvents;

        private List<object> _rows = new List<object>();
        private readonly TreeListNodeCollection _emptyRoots = new TreeListNodeCollection();
        private TreeListNodeCollection _roots;
        private Dictionary<string, TreeListNode> _byKey = new Dictionary<string, TreeListNode>();
        private bool _bound;
        private bool _binding;
        private Table _table;
        private TreeListEditFormTemplateContainer _editForm;
        private readonly List<KeyValuePair<TreeListDataColumn, Control>> _editors = new List<KeyValuePair<TreeListDataColumn, Control>>();
        private readonly List<TreeListDataCell> _cellTemplates = new List<TreeListDataCell>();
        private bool _editFresh;
        private string _editError;
        private bool _selectionChangedOnClient;

        private static readonly object EventCellEditorInitialize = new object();
        private static readonly object EventParseValue = new object();
        private static readonly object EventNodeInserting = new object();
        private static readonly object EventNodeUpdating = new object();
        private static readonly object EventNodeDeleting = new object();
        private static readonly object EventNodeValidating = new object();
        private static readonly object EventInitNewNode = new object();
        private static readonly object EventHtmlRowPrepared = new object();
        private static readonly object EventHtmlDataCellPrepared = new object();
        private static readonly object EventHtmlCommandCellPrepared = new object();
        private static readonly object EventCustomButtonCallback = new object();
        private static readonly object EventCustomCallback = new object();
        private static readonly object EventSelectionChanged = new object();
        private static readonly object EventNodeExpanded = new object();
        private static readonly object EventNodeCollapsed = new object();
        private static readonly object EventFocusedNodeChanged = new object();

        public ASPxTreeList()
        {
            _columns = new TreeListColumnCollection(() => { });
            Func<StateBag> bag = () => ViewState;
            _settingsBehavior = new TreeListSettingsBehavior(bag);
            _settingsSelection = new TreeListSettingsSelection(bag);
            _settingsEditing = new TreeListSettingsEditing(bag);
            _settingsPager = new TreeListSettingsPager(bag);
        }

        #region Properties
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListColumnCollection Columns { get { return _columns; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettings Settings { get { return _settings; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsBehavior SettingsBehavior { get { return _settingsBehavior; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsSelection SettingsSelection { get { return _settingsSelection; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsEditing SettingsEditing { get { return _settingsEditing; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsPager SettingsPager { get { return _settingsPager; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSettingsText SettingsText { get { return _settingsText; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListStyles Styles { get { return _styles; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListTemplates Templates { get { return _templates; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListSummaryCollection Summary { get { return _summary; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeListClientSideEvents ClientSideEvents { get { return _clientSideEvents ?? (_clientSideEvents = new TreeListClientSideEvents(() => ViewState)); } }

        public string ClientInstanceName { get { return (string)ViewState["ClientInstanceName"] ?? string.Empty; } set { ViewState["ClientInstanceName"] = value; } }
        public string KeyFieldName { get { return (string)ViewState["KeyFieldName"] ?? string.Empty; } set { ViewState["KeyFieldName"] = value; } }
        public string ParentFieldName { get { return (string)ViewState["ParentFieldName"] ?? string.Empty; } set { ViewState["ParentFieldName"] = value; } }
        /// <summary>
        /// Nothing reads PreviewFieldName, Settings.ShowPreview or Templates.Preview, so no preview
        /// row is built under a node. DevExpress renders a preview row with that field's text when
        /// previews are shown.
        /// </summary>
        public string PreviewFieldName { get; set; }
        public object RootValue { get; set; }
        public bool AutoGenerateColumns { get { object o = ViewState["AutoGenerateColumns"]; return o == null || (bool)o; } set { ViewState["AutoGenerateColumns"] = value; } }
        /// <summary>
        /// Nothing reads EnableCallbacks or EnableCallbackCompression. Expand, collapse and edit
        /// commands, and Delete after its optional confirm, always come back as full-page postbacks
        /// through RaisePostBackEvent. DevExpress by default updates the tree through callbacks,
        /// without a full-page postback.
        /// </summary>
        public bool EnableCallbacks { get; set; }
        public bool EnableCallbackCompression { get; set; }
        public string Caption { get; set; }

        public ReadOnlyCollection<TreeListColumn> VisibleColumns
        {
            get { return _columns.Where(c => c.IsShown).OrderBy(c => c.VisibleIndex).ThenBy(c => c.Index).ToList().AsReadOnly(); }
        }

        public ReadOnlyCollection<TreeListDataColumn> DataColumns { get { return _columns.OfType<TreeListDataColumn>().ToList().AsReadOnly(); } }

        /// <summary>The top-level nodes.</summary>
        public TreeListNodeCollection Nodes { get { EnsureNodes(); return _roots ?? _emptyRoots; } }

        internal string FocusedNodeKey { get { return (string)ViewState["FocusedNode"]; } set { ViewState["FocusedNode"] = value; } }
        public TreeListNode FocusedNode { get { var k = FocusedNodeKey; return k == null ? null : FindNodeByKeyValue(k); } }

        public int PageIndex { get { object o = ViewState["PageIndex"]; return o == null ? 0 : (int)o; } set { ViewState["PageIndex"] = value; } }
        #endregion

        #region Events
        public event TreeListColumnEditorEventHandler CellEditorInitialize { add { Events.AddHandler(EventCellEditorInitialize, value); } remove { Events.RemoveHandler(EventCellEditorInitialize, value); } }
        public event ASPxParseValueEventHandler ParseValue { add { Events.AddHandler(EventParseValue, value); } remove { Events.RemoveHandler(EventParseValue, value); } }
        public event ASPxDataInsertingEventHandler NodeInserting { add { Events.AddHandler(EventNodeInserting, value); } remove { Events.RemoveHandler(EventNodeInserting, value); } }
        public event ASPxDataUpdatingEventHandler NodeUpdating { add { Events.AddHandler(EventNodeUpdating, value); } remove { Events.RemoveHandler(EventNodeUpdating, value); } }
        public event ASPxDataDeletingEventHandler NodeDeleting { add { Events.AddHandler(EventNodeDeleting, value); } remove { Events.RemoveHandler(EventNodeDeleting, value); } }
        public event TreeListNodeValidationEventHandler NodeValidating { add { Events.AddHandler(EventNodeValidating, value); } remove { Events.RemoveHandler(EventNodeValidating, value); } }
        public event ASPxDataInitNewRowEventHandler InitNewNode { add { Events.AddHandler(EventInitNewNode, value); } remove { Events.RemoveHandler(EventInitNewNode, value); } }
        public event TreeListHtmlRowEventHandler HtmlRowPrepared { add { Events.AddHandler(EventHtmlRowPrepared, value); } remove { Events.RemoveHandler(EventHtmlRowPrepared, value); } }
        public event TreeListHtmlDataCellEventHandler HtmlDataCellPrepared { add { Events.AddHandler(EventHtmlDataCellPrepared, value); } remove { Events.RemoveHandler(EventHtmlDataCellPrepared, value); } }
        public event TreeListHtmlCommandCellEventHandler HtmlCommandCellPrepared { add { Events.AddHandler(EventHtmlCommandCellPrepared, value); } remove { Events.RemoveHandler(EventHtmlCommandCellPrepared, value); } }
        public event TreeListCustomButtonCallbackEventHandler CustomButtonCallback { add { Events.AddHandler(EventCustomButtonCallback, value); } remove { Events.RemoveHandler(EventCustomButtonCallback, value); } }
        public event TreeListCustomCallbackEventHandler CustomCallback { add { Events.AddHandler(EventCustomCallback, value); } remove { Events.RemoveHandler(EventCustomCallback, value); } }
        public event EventHandler SelectionChanged { add { Events.AddHandler(EventSelectionChanged, value); } remove { Events.RemoveHandler(EventSelectionChanged, value); } }
        public event TreeListNodeEventHandler NodeExpanded { add { Events.AddHandler(EventNodeExpanded, value); } remove { Events.RemoveHandler(EventNodeExpanded, value); } }
        public event TreeListNodeEventHandler NodeCollapsed { add { Events.AddHandler(EventNodeCollapsed, value); } remove { Events.RemoveHandler(EventNodeCollapsed, value); } }
        public event EventHandler FocusedNodeChanged { add { Events.AddHandler(EventFocusedNodeChanged, value); } remove { Events.RemoveHandler(EventFocusedNodeChanged, value); } }

        private void Raise(object key, EventArgs args)
        {
            var h = Events[key] as Delegate;
            if (h != null) h.DynamicInvoke(this, args);
        }
        #endregion

        #region Binding and nodes
        public override void DataBind() { base.DataBind(); }

        protected override void PerformSelect() { DataBindInternal(); }

        /// <summary>Binds the tree: raises DataBinding, reads the rows, builds the nodes, raises DataBound.</summary>
        protected virtual void DataBindInternal()
        {
            if (_binding) return;
            _binding = true;
            try
            {
                OnDataBinding(EventArgs.Empty);
                IEnumerable data = null;
                if (!string.IsNullOrEmpty(DataSourceID)) GetData().Select(SelectArguments, d => { data = d; });
                else data = DataSource as IEnumerable ?? (DataSource == null ? null : DataItemHelper.ToList(DataSource));
                _rows = DataItemHelper.ToList(data);
                BuildNodes();
                _bound = true;
                RequiresDataBinding = false;
                MarkAsDataBound();
                OnDataBound(EventArgs.Empty);
            }
            finally { _binding = false; }
        }

        /// <summary>True on a postback request.</summary>
        protected bool IsPostBack() { return Page != null && Page.IsPostBack; }

        private void EnsureNodes() { if (!_bound && !_binding) DataBindInternal(); }

        private static string KeyString(object value) { return value == null || value == DBNull.Value ? null : Convert.ToString(value, CultureInfo.InvariantCulture); }

        private void BuildNodes()
        {
            var roots = new TreeListNodeCollection();
            var byKey = new Dictionary<string, TreeListNode>();
            var parents = new List<string>();
            for (int i = 0; i < _rows.Count; i++)
            {
                var key = KeyString(DataItemHelper.GetValue(_rows[i], KeyFieldName)) ?? i.ToString(CultureInfo.InvariantCulture);
                var node = new TreeListNode(this, key, _rows[i], i);
                if (!byKey.ContainsKey(key)) byKey[key] = node;
                parents.Add(string.IsNullOrEmpty(ParentFieldName) ? null : KeyString(DataItemHelper.GetValue(_rows[i], ParentFieldName)));
            }
            var rootValue = KeyString(RootValue);
            int index = 0;
            foreach (var node in byKey.Values.OrderBy(n => n.ListIndex))
            {
                var parentKey = parents[node.ListIndex];
                TreeListNode parent;
                if (parentKey != null && parentKey != rootValue && parentKey != node.Key && byKey.TryGetValue(parentKey, out parent) && !IsAncestor(node, parent))
                {
                    node.ParentNode = parent;
                    parent.ChildNodes.Add(node);
                }
                else roots.Add(node);
                index++;
            }
            _roots = roots;
            _byKey = byKey;
        }

        private static bool IsAncestor(TreeListNode node, TreeListNode candidateChild)
        {
            for (var p = candidateChild; p != null; p = p.ParentNode) if (p == node) return true;
            return false;
        }

        public TreeListNode FindNodeByKeyValue(string keyValue)
        {
            EnsureNodes();
            TreeListNode node;
            return keyValue != null && _byKey.TryGetValue(keyValue, out node) ? node : null;
        }

        public TreeListNodeIterator CreateNodeIterator() { EnsureNodes(); return new TreeListNodeIterator(Nodes); }

        private IEnumerable<TreeListNode> AllNodes()
        {
            var it = CreateNodeIterator();
            for (var n = it.GetNext(); n != null; n = it.GetNext()) yield return n;
        }

        public List<TreeListNode> GetSelectedNodes()
        {
            var keys = SelectedKeySet;
            return AllNodes().Where(n => keys.Contains(n.Key)).ToList();
        }

        public List<TreeListNode> GetVisibleNodes() { return VisibleNodes().ToList(); }

        private IEnumerable<TreeListNode> VisibleNodes()
        {
            var stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var n = stack.Pop();
                yield return n;
                if (n.HasChildren && n.Expanded) for (int i = n.ChildNodes.Count - 1; i >= 0; i--) stack.Push(n.ChildNodes[i]);
            }
        }

        private HashSet<string> SelectedKeySet
        {
            get { var a = ViewState["Selected"] as string[]; return a == null ? new HashSet<string>() : new HashSet<string>(a); }
            set { ViewState["Selected"] = value.ToArray(); }
        }

        private bool AllExpanded { get { object o = ViewState["AllExpanded"]; return o == null ? SettingsBehavior.AutoExpandAllNodes : (bool)o; } set { ViewState["AllExpanded"] = value; } }
        private HashSet<string> ToggledKeys
        {
            get { var a = ViewState["Toggled"] as string[]; return a == null ? new HashSet<string>() : new HashSet<string>(a); }
            set { ViewState["Toggled"] = value.ToArray(); }
        }

        internal bool IsNodeExpanded(string key) { return AllExpanded ^ ToggledKeys.Contains(key); }
        internal void SetNodeExpanded(string key, bool expanded)
        {
            if (IsNodeExpanded(key) == expanded) return;
            var t = ToggledKeys;
            if (!t.Remove(key)) t.Add(key);
            ToggledKeys = t;
        }
        internal bool IsNodeSelected(string key) { return SelectedKeySet.Contains(key); }
        internal void SetNodeSelected(string key, bool selected)
        {
            var s = SelectedKeySet;
            if (selected) s.Add(key); else s.Remove(key);
            SelectedKeySet = s;
        }

        public void ExpandAll() { AllExpanded = true; ToggledKeys = new HashSet<string>(); }
        public void CollapseAll() { AllExpanded = false; ToggledKeys = new HashSet<string>(); }
        public void ExpandToLevel(int level) { CollapseAll(); foreach (var n in AllNodes()) if (n.Level < level) n.Expanded = true; }
        public void SelectAll() { SelectedKeySet = new HashSet<string>(AllNodes().Where(n => n.AllowSelect).Select(n => n.Key)); }
        public void UnselectAll() { SelectedKeySet = new HashSet<string>(); }
        #endregion

        #region Editing
        public bool IsEditing { get { object o = ViewState["Editing"]; return o != null && (bool)o; } }
        public bool IsNewNodeEditing { get { object o = ViewState["EditNew"]; return IsEditing && o != null && (bool)o; } }
        public string EditingNodeKey { get { return IsEditing && !IsNewNodeEditing ? (string)ViewState["EditKey"] : null; } }
        public string NewNodeParentKey { get { return IsNewNodeEditing ? (string)ViewState["EditKey"] : null; } }

        private void SetEditState(bool editing, bool isNew, string key)
        {
            ViewState["Editing"] = editing;
            ViewState["EditNew"] = isNew;
            ViewState["EditKey"] = key;
            ViewState["EditInit"] = null;
            _editError = null;
            ChildControlsCreated = false;
        }

        public void StartEdit(string nodeKey) { SetEditState(true, false, nodeKey); _editFresh = true; }
        public void StartEditNewNode() { StartEditNewNode(null); }
        public void StartEditNewNode(string parentNodeKey) { SetEditState(true, true, parentNodeKey); _editFresh = true; }
        public void CancelEdit() { if (IsEditing) SetEditState(false, false, null); }

        public void UpdateEdit()
        {
            if (!IsEditing) return;
            EnsureChildControls();
            bool valid = true;
            foreach (var kv in _editors)
            {
                var edit = kv.Value as ASPxEdit;
                if (edit != null && edit.Enabled) { edit.Validate(); valid &= edit.IsValid; }
            }
            if (!valid) return;
            bool isNew = IsNewNodeEditing;
            string key = (string)ViewState["EditKey"];
            // a new node starts from the values InitNewNode gave it; the editors' values go over them
            var newValues = new OrderedDictionary();
            var init = ViewState["EditInit"] as OrderedDictionary;
            if (isNew && init != null) foreach (DictionaryEntry kv in init) newValues[kv.Key] = kv.Value;
            foreach (var kv in _editors)
            {
                var editor = kv.Value as ASPxEditBase;
                var pe = new ASPxParseValueEventArgs(kv.Key.FieldName, editor != null ? editor.Value : null);
                Raise(EventParseValue, pe);
                newValues[kv.Key.FieldName] = pe.Value;
            }
            var keys = new OrderedDictionary();
            var oldValues = new OrderedDictionary();
            var node = FindNodeByKeyValue(key);
            if (isNew)
            {
                if (!string.IsNullOrEmpty(ParentFieldName) && key != null) newValues[ParentFieldName] = node != null ? node.GetValue(KeyFieldName) : key;
            }
            else
            {
                if (!string.IsNullOrEmpty(KeyFieldName)) keys[KeyFieldName] = node != null ? node.GetValue(KeyFieldName) : key;
                if (node != null) foreach (var col in DataColumns) oldValues[col.FieldName] = node.GetValue(col.FieldName);
            }
            var ve = new TreeListNodeValidationEventArgs(isNew) { Keys = keys, OldValues = oldValues, NewValues = newValues };
            Raise(EventNodeValidating, ve);
            if (ve.HasErrors) { _editError = string.IsNullOrEmpty(ve.NodeError) ? string.Join(" ", ve.Errors.Values) : ve.NodeError; return; }
            if (isNew)
            {
                var ie = new ASPxDataInsertingEventArgs { NewValues = newValues, Keys = keys };
                Raise(EventNodeInserting, ie);
                if (ie.Cancel) return;
                Change(v => v.Insert(newValues, (n, ex) => ex == null));
            }
            else
            {
                var ue = new ASPxDataUpdatingEventArgs { NewValues = newValues, Keys = keys, OldValues = oldValues };
                Raise(EventNodeUpdating, ue);
                if (ue.Cancel) return;
                // the data source gets the whole row: its own fields under the edited values
                var row = new OrderedDictionary();
                if (node != null) foreach (var p in node.DataItem.GetType().GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[]))))
                    row[p.Name] = p.GetValue(node.DataItem, null);
                foreach (DictionaryEntry kv in newValues) row[kv.Key] = kv.Value;
                Change(v => v.Update(keys, row, oldValues, (n, ex) => ex == null));
            }
            if (IsEditing) SetEditState(false, false, null);
        }

        public void DeleteNode(string nodeKey)
        {
            var node = FindNodeByKeyValue(nodeKey);
            if (node == null) return;
            var keys = new OrderedDictionary();
            if (!string.IsNullOrEmpty(KeyFieldName)) keys[KeyFieldName] = node.GetValue(KeyFieldName);
            var values = new OrderedDictionary();
            foreach (var col in DataColumns) values[col.FieldName] = node.GetValue(col.FieldName);
            var de = new ASPxDataDeletingEventArgs { Keys = keys, Values = values };
            Raise(EventNodeDeleting, de);
            if (de.Cancel) return;
            Change(v => v.Delete(keys, values, (n, ex) => ex == null));
        }

        private void Change(Action<DataSourceView> change)
        {
            if (string.IsNullOrEmpty(DataSourceID)) return;
            change(GetData());
            _bound = false;
        }

        private void CreateEditForm()
        {
            string key = (string)ViewState["EditKey"];
            var node = IsNewNodeEditing ? null : FindNodeByKeyValue(key);
            _editForm = new TreeListEditFormTemplateContainer(this, node) { ID = "DXEditForm" };
            Controls.Add(_editForm);
            _editors.Clear();
            OrderedDictionary initValues = null;
            if (_editFresh && IsNewNodeEditing)
            {
                var ie = new ASPxDataInitNewRowEventArgs();
                Raise(EventInitNewNode, ie);
                initValues = ie.NewValues;
                ViewState["EditInit"] = initValues;
            }
            Control host = _editForm;
            if (Templates.EditForm != null)
            {
                Templates.EditForm.InstantiateIn(_editForm);
                host = FindEditorsReplacement(_editForm);
            }
            if (host == null) return;
            var table = new Table { CellPadding = 3, CssClass = "dxtlEditForm" };
            table.Style["width"] = "100%";
            host.Controls.Add(table);
            foreach (var col in _columns.OfType<TreeListDataColumn>().Where(c => c.IsShown || c.EditFormSettings.Visible == DefaultBoolean.True))
            {
                var row = new TableRow();
                if (col.EditFormSettings.Visible == DefaultBoolean.False) row.Style["display"] = "none";
                row.Cells.Add(new TableCell { Text = HttpUtility.HtmlEncode((string.IsNullOrEmpty(col.EditFormSettings.Caption) ? col.ToString() : col.EditFormSettings.Caption) + ":") });
                var cell = new TableCell();
                row.Cells.Add(cell);
                table.Rows.Add(row);
                var editor = col.PropertiesEdit.CreateEditor();
                editor.ID = "DXEditor" + col.Index.ToString(CultureInfo.InvariantCulture);
                if (col.ReadOnly) editor.ReadOnly = true;
                cell.Controls.Add(editor);
                _editors.Add(new KeyValuePair<TreeListDataColumn, Control>(col, editor));
                object value = null;
                if (_editFresh)
                {
                    value = IsNewNodeEditing ? (initValues != null && initValues.Contains(col.FieldName) ? initValues[col.FieldName] : null) : (node == null ? null : node.GetValue(col.FieldName));
                    editor.Value = value;
                }
                Raise(EventCellEditorInitialize, new TreeListColumnEditorEventArgs(col, editor, node == null ? null : node.Key, value));
            }
            if (Templates.EditForm == null)
            {
                var buttons = new TableRow();
                var cell = new TableCell { ColumnSpan = 2, HorizontalAlign = HorizontalAlign.Right };
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(SettingsText.CommandUpdate, null, ClientScriptHelper.PostBack(this, "UPDATEEDIT"), ButtonType.Link)));
                cell.Controls.Add(new LiteralControl("&nbsp;"));
                cell.Controls.Add(new LiteralControl(CommandLinkHtml(SettingsText.CommandCancel, null, ClientScriptHelper.PostBack(this, "CANCELEDIT"), ButtonType.Link)));
                buttons.Cells.Add(cell);
                table.Rows.Add(buttons);
            }
        }

        private static Control FindEditorsReplacement(Control root)
        {
            foreach (Control c in root.Controls)
            {
                var r = c as ASPxTreeListTemplateReplacement;
                if (r != null && (r.ReplacementType == TreeListEditFormTemplateReplacementType.Editors || r.ReplacementType == TreeListEditFormTemplateReplacementType.Content)) return r;
                var f = FindEditorsReplacement(c);
                if (f != null) return f;
            }
            return null;
        }
        #endregion

        #region Template lookup
        public Control FindDataCellTemplateControl(string nodeKey, TreeListDataColumn column, string id)
        {
            EnsureTable();
            foreach (var c in _cellTemplates)
                if (c.Node.Key == nodeKey && (column == null || c.Column == column))
                {
                    var found = c.FindControl(id);
                    if (found != null) return found;
                }
            return null;
        }

        /// <summary>A control of a data cell template (a postback's sender) is found once the rows are built.</summary>
        protected override Control FindControl(string id, int pathOffset)
        {
            if (string.CompareOrdinal(id, pathOffset, "DXCT", 0, 4) == 0) EnsureTable();
            return base.FindControl(id, pathOffset);
        }

        /// <summary>
        /// The column argument is ignored. The id is searched for anywhere in the edit form, so two
        /// columns' edit templates that share an id give the first match. DevExpress looks only
        /// inside the given column's edit cell.
        /// </summary>
        public Control FindEditCellTemplateControl(TreeListDataColumn column, string id) { return FindEditFormTemplateControl(id); }

        public Control FindEditFormTemplateControl(string id)
        {
            EnsureChildControls();
            return _editForm == null ? null : FindRecursive(_editForm, id);
        }

        private static Control FindRecursive(Control root, string id)
        {
            var found = root.FindControl(id);
            if (found != null) return found;
            foreach (Control c in root.Controls) { found = FindRecursive(c, id); if (found != null) return found; }
            return null;
        }
        #endregion

        #region Rendering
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
            EnsureNodes();
            EnsureChildControls();
            BuildTable();
            if (Page != null)
            {
                Page.RegisterRequiresPostBack(this);
                ClientScriptHelper.RegisterClientObject(this, "TreeList", ClientInstanceName, ClientSideEvents, cfg => { cfg["enabled"] = IsEnabled; });
            }
        }

        private void EnsureTable() { if (_table == null) { EnsureChildControls(); BuildTable(); } }

        internal string CommandLinkHtml(string text, string imageUrl, string script, ButtonType type)
        {
            string onclick = HttpUtility.HtmlAttributeEncode(script + ";return false;");
            string title = HttpUtility.HtmlAttributeEncode(text ?? string.Empty);
            if (type == ButtonType.Image && !string.IsNullOrEmpty(imageUrl))
                return "<a href=\"javascript:void(0)\" class=\"dxtlCommandButton\" title=\"" + title + "\" onclick=\"" + onclick + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(imageUrl)) + "\" alt=\"" + title + "\" style=\"border:0\" /></a> ";
            if (type == ButtonType.Button)
                return "<input type=\"button\" class=\"dxtlCommandButton\" value=\"" + title + "\" onclick=\"" + onclick + "\" /> ";
            return "<a href=\"javascript:void(0)\" class=\"dxtlCommandButton\" onclick=\"" + onclick + "\">" + HttpUtility.HtmlEncode(text ?? string.Empty) + "</a> ";
        }

        private string Js(string argument) { return ClientScriptHelper.PostBack(this, argument); }

        private void BuildTable()
        {
            if (_table != null) Controls.Remove(_table);
            _cellTemplates.Clear();
            // Rebuilt on every request from the data, so it keeps no view state (the edit form may take its place).
            _table = new Table { ID = "DXMainTable", CellSpacing = 0, CellPadding = 3, CssClass = "dxtlTable", EnableViewState = false };
            _table.Style["width"] = "100%";
            _table.Style["border-collapse"] = "collapse";
            Controls.Add(_table);
            var columns = VisibleColumns;
            var rendered = new List<string>();
            bool selectable = SettingsSelection.Enabled;

            if (Settings.ShowColumnHeaders)
            {
                var header = new TableRow { TableSection = TableRowSection.TableHeader, CssClass = "dxtlHeader" };
                header.Cells.Add(new TableHeaderCell { Text = "&nbsp;" });
                foreach (var col in columns)
                {
                    var cell = new TableHeaderCell();
                    col.HeaderStyle.ApplyTo(cell);
                    if (!col.Width.IsEmpty) cell.Width = col.Width;
                    var cmd = col as TreeListCommandColumn;
                    if (cmd != null && cmd.ShowNewButtonInHeader && IsEnabled)
                        cell.Controls.Add(new LiteralControl(CommandLinkHtml(cmd.NewButton.Text ?? SettingsText.CommandNew, cmd.NewButton.Image.Url, Js("NEWNODE|"), cmd.ButtonType)));
                    else cell.Text = string.IsNullOrWhiteSpace(col.ToString()) || col is TreeListCommandColumn && string.IsNullOrWhiteSpace(col.Caption) ? "&nbsp;" : HttpUtility.HtmlEncode(col.ToString());
                    header.Cells.Add(cell);
                }
                Styles.Header.ApplyTo(header);
                _table.Rows.Add(header);
            }

            if (IsNewNodeEditing && NewNodeParentKey == null) AddEditRow(columns.Count + 1);

            var nodes = VisibleNodes().ToList();
            int number = 0;
            foreach (var node in nodes)
            {
                bool editingThis = IsEditing && !IsNewNodeEditing && EditingNodeKey == node.Key;
                if (editingThis && SettingsEditing.Mode != TreeListEditMode.EditFormAndDisplayNode)
                {
                    AddEditRow(columns.Count + 1);
                    continue;
                }
                var row = new TableRow { CssClass = "dxtlDataRow" };
                _table.Rows.Add(row);
                row.Attributes["data-key"] = node.Key;
                if (number++ % 2 == 1 && Styles.AlternatingNode.BackColor != System.Drawing.Color.Empty) Styles.AlternatingNode.ApplyTo(row);
                if (node.Selected) { row.CssClass += " dxtlSelectedNode"; Styles.SelectedNode.ApplyTo(row); }
                if (SettingsBehavior.AllowFocusedNode && node.Focused) { row.CssClass += " dxtlFocusedNode"; if (Styles.FocusedNode.BackColor.IsEmpty) row.Style["background-color"] = "#C7D9F1"; Styles.FocusedNode.ApplyTo(row); }

                var tree = new TableCell { CssClass = "dxtlTreeCell" };
                tree.Style["white-space"] = "nowrap";
                tree.Style["padding-left"] = ((node.Level - 1) * 18 + 2).ToString(CultureInfo.InvariantCulture) + "px";
                string toggle = "<span style=\"display:inline-block;width:16px\">&nbsp;</span>";
                if (node.HasChildren)
                    toggle = IsEnabled
                        ? "<a href=\"javascript:void(0)\" class=\"dxtlExpandButton\" style=\"display:inline-block;width:16px;text-decoration:none\" onclick=\"" + HttpUtility.HtmlAttributeEncode(Js((node.Expanded ? "COLLAPSE|" : "EXPAND|") + node.Key) + ";return false;") + "\">" + (node.Expanded ? "&#9660;" : "&#9658;") + "</a>"
                        : "<span style=\"display:inline-block;width:16px\">" + (node.Expanded ? "&#9660;" : "&#9658;") + "</span>";
                tree.Controls.Add(new LiteralControl(toggle));
                if (selectable && node.AllowSelect)
                {
                    rendered.Add(node.Key);
                    tree.Controls.Add(new LiteralControl("<input type=\"checkbox\" name=\"" + HttpUtility.HtmlAttributeEncode(UniqueID + "$SEL") + "\" value=\"" + (rendered.Count - 1).ToString(CultureInfo.InvariantCulture) + "\""
                        + (node.Selected ? " checked=\"checked\"" : string.Empty) + (IsEnabled ? string.Empty : " disabled=\"disabled\"") + " />"));
                }
                row.Cells.Add(tree);

                foreach (var col in columns)
                {
                    var cmd = col as TreeListCommandColumn;
                    if (cmd != null)
                    {
                        var cell = new TreeListCommandCell(cmd) { HorizontalAlign = HorizontalAlign.Center };
                        cmd.CellStyle.ApplyTo(cell);
                        if (IsEnabled)
                        {
                            if (cmd.NewButton.Visible) cell.Controls.Add(new LiteralControl(CommandLinkHtml(cmd.NewButton.Text ?? SettingsText.CommandNew, cmd.NewButton.Image.Url, Js("NEWNODE|" + node.Key), cmd.ButtonType)));
                            if (cmd.EditButton.Visible) cell.Controls.Add(new LiteralControl(CommandLinkHtml(cmd.EditButton.Text ?? SettingsText.CommandEdit, cmd.EditButton.Image.Url, Js("STARTEDIT|" + node.Key), cmd.ButtonType)));
                            if (cmd.DeleteButton.Visible)
                            {
                                var script = Js("DELETENODE|" + node.Key);
                                if (SettingsEditing.ConfirmDelete) script = "if(confirm(" + ClientScriptHelper.JsString(SettingsText.ConfirmDelete) + "))" + script;
                                cell.Controls.Add(new LiteralControl(CommandLinkHtml(cmd.DeleteButton.Text ?? SettingsText.CommandDelete, cmd.DeleteButton.Image.Url, script, cmd.ButtonType)));
                            }
                            foreach (var b in cmd.CustomButtons)
                            {
                                if (!b.Visible || b.Visibility == TreeListCustomButtonVisibility.Hidden) continue;
                                var script = "dxShim.treeCustomButton('" + ClientID + "'," + ClientScriptHelper.JsString(b.ID ?? string.Empty) + "," + ClientScriptHelper.JsString(node.Key) + ")";
                                var html = CommandLinkHtml(b.Text ?? b.ID, b.Image.Url, script, cmd.ButtonType);
                                if (!string.IsNullOrEmpty(b.Image.ToolTip)) html = html.Replace("title=\"" + HttpUtility.HtmlAttributeEncode(b.Text ?? b.ID ?? string.Empty) + "\"", "title=\"" + HttpUtility.HtmlAttributeEncode(b.Image.ToolTip) + "\"");
                                cell.Controls.Add(new LiteralControl(html));
                            }
                        }
                        Raise(EventHtmlCommandCellPrepared, new TreeListHtmlCommandCellEventArgs(node, cell, cmd));
                        row.Cells.Add(cell);
                        continue;
                    }
                    var dataCol = col as TreeListDataColumn;
                    if (dataCol == null) { row.Cells.Add(new TableCell()); continue; }
                    var value = node.GetValue(dataCol.FieldName);
                    var dataCell = new TreeListDataCell(dataCol) { Node = node };
                    Styles.Cell.ApplyTo(dataCell);
                    dataCol.CellStyle.ApplyTo(dataCell);
                    var template = dataCol.DataCellTemplate ?? Templates.DataCell;
                    if (template != null)
                    {
                        dataCell.ID = "DXCT" + node.Key.GetHashCode().ToString("x", CultureInfo.InvariantCulture) + "_" + dataCol.Index.ToString(CultureInfo.InvariantCulture) + "_" + _cellTemplates.Count.ToString(CultureInfo.InvariantCulture);
                        template.InstantiateIn(dataCell);
                        row.Cells.Add(dataCell);
                        dataCell.DataBind();
                        _cellTemplates.Add(dataCell);
                    }
                    else if (dataCol is TreeListCheckColumn)
                    {
                        bool on = value is bool && (bool)value;
                        dataCell.HorizontalAlign = HorizontalAlign.Center;
                        dataCell.Text = "<input type=\"checkbox\" disabled=\"disabled\"" + (on ? " checked=\"checked\"" : string.Empty) + " />";
                    }
                    else
                    {
                        var text = dataCol.PropertiesEdit.FormatDisplayText(value);
                        dataCell.Text = dataCol.PropertiesEdit.EncodeHtml ? HttpUtility.HtmlEncode(text) : text;
                    }
                    Raise(EventHtmlDataCellPrepared, new TreeListHtmlDataCellEventArgs(node, dataCell, dataCol, value));
                    // A data cell always holds its content as a control, so pages can remove it.
                    if (!dataCell.HasControls())
                    {
                        var text = dataCell.Text;
                        dataCell.Text = string.Empty;
                        dataCell.Controls.Add(new LiteralControl(string.IsNullOrEmpty(text) ? "&nbsp;" : text));
                    }
                    if (dataCell.Parent == null) row.Cells.Add(dataCell);
                }
                // HtmlRowPrepared is raised only for data rows, always with TreeListRowKind.Data.
                // Header, edit-form, empty-data and footer rows never reach handlers. DevExpress
                // raises it for those rows too, with the matching RowKind.
                Raise(EventHtmlRowPrepared, new TreeListHtmlRowEventArgs(node, row, TreeListRowKind.Data));
                if (editingThis || (IsNewNodeEditing && NewNodeParentKey == node.Key)) AddEditRow(columns.Count + 1);
            }

            if (nodes.Count == 0)
            {
                var empty = new TableRow { CssClass = "dxtlEmptyDataRow" };
                empty.Cells.Add(new TableCell { ColumnSpan = columns.Count + 1, Text = HttpUtility.HtmlEncode(SettingsText.EmptyDataRow2) });
                _table.Rows.Add(empty);
            }

            if (Settings.ShowFooter || Summary.Count > 0)
            {
                var footer = new TableRow { CssClass = "dxtlFooter" };
                footer.Cells.Add(new TableCell());
                var all = AllNodes().ToList();
                foreach (var col in columns)
                {
                    var dataCol = col as TreeListDataColumn;
                    var texts = Summary.Where(s => s.SummaryType != SummaryItemType.None && dataCol != null && (string.IsNullOrEmpty(s.ShowInColumn) ? s.FieldName : s.ShowInColumn) == dataCol.FieldName)
                        .Select(s => s.GetDisplayText(s.Calculate(all.Select(n => n.GetValue(s.FieldName))))).ToList();
                    footer.Cells.Add(new TableCell { Text = texts.Count == 0 ? "&nbsp;" : HttpUtility.HtmlEncode(string.Join(" ", texts)) });
                }
                Styles.Footer.ApplyTo(footer);
                _table.Rows.Add(footer);
            }

            ViewState["RenderedKeys"] = selectable ? rendered.ToArray() : null;
        }

        private void AddEditRow(int span)
        {
            if (_editForm == null) return;
            var row = new TableRow { CssClass = "dxtlEditFormRow" };
            var cell = new TableCell { ColumnSpan = span };
            if (!string.IsNullOrEmpty(_editError)) cell.Controls.Add(new LiteralControl("<div style=\"color:#C00\">" + HttpUtility.HtmlEncode(_editError) + "</div>"));
            cell.Controls.Add(new RenderProxy(_editForm));
            Styles.EditForm.ApplyTo(cell);
            row.Cells.Add(cell);
            _table.Rows.Add(row);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EnsureTable();
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ("dxtlControl " + CssClass).Trim());
            if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString(CultureInfo.InvariantCulture));
            foreach (string key in Style.Keys) writer.AddStyleAttribute(key, Style[key]);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            _table.RenderControl(writer);
            writer.RenderEndTag();
        }
        #endregion

        #region Postback
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            if (string.IsNullOrEmpty(eventArgument) || !IsEnabled) return;
            int bar = eventArgument.IndexOf('|');
            string command = bar < 0 ? eventArgument : eventArgument.Substring(0, bar);
            string rest = bar < 0 ? string.Empty : eventArgument.Substring(bar + 1);
            switch (command)
            {
                case "EXPAND":
                    SetNodeExpanded(rest, true);
                    Raise(EventNodeExpanded, new TreeListNodeEventArgs(FindNodeByKeyValue(rest)));
                    break;
                case "COLLAPSE":
                    SetNodeExpanded(rest, false);
                    Raise(EventNodeCollapsed, new TreeListNodeEventArgs(FindNodeByKeyValue(rest)));
                    break;
                case "STARTEDIT": StartEdit(rest); break;
                case "NEWNODE": StartEditNewNode(rest.Length == 0 ? null : rest); break;
                case "UPDATEEDIT": UpdateEdit(); break;
                case "CANCELEDIT": CancelEdit(); break;
                case "DELETENODE": DeleteNode(rest); break;
                case "FOCUS": FocusedNodeKey = rest; Raise(EventFocusedNodeChanged, EventArgs.Empty); break;
                case "CUSTOMBUTTON":
                    int second = rest.IndexOf('|');
                    if (second >= 0) Raise(EventCustomButtonCallback, new TreeListCustomButtonCallbackEventArgs(rest.Substring(0, second), rest.Substring(second + 1)));
                    break;
                case "CB": Raise(EventCustomCallback, new TreeListCustomCallbackEventArgs(rest)); break;
            }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            var rendered = ViewState["RenderedKeys"] as string[];
            if (rendered == null) return false;
            var posted = postCollection.GetValues(UniqueID + "$SEL");
            var now = new HashSet<int>();
            if (posted != null)
                foreach (var p in posted.SelectMany(v => v.Split(',')))
                {
                    int i;
                    if (int.TryParse(p, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) now.Add(i);
                }
            var keys = SelectedKeySet;
            bool changed = false;
            for (int i = 0; i < rendered.Length; i++)
            {
                bool sel = now.Contains(i);
                if (keys.Contains(rendered[i]) == sel) continue;
                changed = true;
                if (sel) keys.Add(rendered[i]); else keys.Remove(rendered[i]);
            }
            if (changed) { SelectedKeySet = keys; _selectionChangedOnClient = true; }
            return changed;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            if (_selectionChangedOnClient) Raise(EventSelectionChanged, EventArgs.Empty);
        }
        #endregion

        #region ViewState
        protected override void TrackViewState() { base.TrackViewState(); ((IStateManager)_columns).TrackViewState(); }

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
