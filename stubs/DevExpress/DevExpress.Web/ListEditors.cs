// Small working stand-in for the DevExpress ASP.NET list editors (ASPxListEdit, ASPxComboBox,
// ASPxListBox, ASPxCheckBoxList, ASPxRadioButtonList, ListEditItem and their collections), written
// from the callers in this repository. It is not the maker's code. Items come from Items or from a
// bound DataSource / DataSourceID (IDataSource) through TextField/ValueField, values are typed by
// ValueType, items and selection survive postbacks in ViewState.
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
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>One item of a list editor.</summary>
    public class ListEditItem
    {
        private bool _selected;
        internal Dictionary<string, object> Fields;

        public ListEditItem() { }
        public ListEditItem(string text) { Text = text; Value = text; }
        public ListEditItem(string text, object value) { Text = text; Value = value; }
        public ListEditItem(string text, object value, string imageUrl) : this(text, value) { ImageUrl = imageUrl; }

        public string Text { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// ImageUrl is set from ImageUrlField and kept in ViewState, but no image is rendered for
        /// an item in this stub, unlike the DevExpress editors, which show it next to the item
        /// text.
        /// </summary>
        public string ImageUrl { get; set; }
        public object DataItem { get; internal set; }
        internal ASPxListEdit Owner { get; set; }

        public int Index { get { return Owner == null ? -1 : Owner.Items.IndexOf(this); } }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (value && Owner != null && !Owner.IsMultiSelect) Owner.KeepOnlySelected(this);
            }
        }

        internal void SetSelectedRaw(bool value) { _selected = value; }

        /// <summary>A field of the item's data row (a column field, the value or text field).</summary>
        public object GetValue(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return Value;
            object v;
            if (Fields != null && Fields.TryGetValue(fieldName, out v)) return v;
            if (DataItem != null) return DataItemHelper.GetValue(DataItem, fieldName);
            if (Owner != null && fieldName == Owner.ValueField) return Value;
            if (Owner != null && fieldName == Owner.TextField) return Text;
            return null;
        }

        public void SetValue(string fieldName, object value)
        {
            if (Fields == null) Fields = new Dictionary<string, object>();
            Fields[fieldName] = value;
        }

        public override string ToString() { return Text; }
    }

    /// <summary>The items of a list editor.</summary>
    public class ListEditItemCollection : IList, IEnumerable<ListEditItem>
    {
        private readonly List<ListEditItem> _items = new List<ListEditItem>();
        private readonly ASPxListEdit _owner;

        public ListEditItemCollection() { }
        internal ListEditItemCollection(ASPxListEdit owner) { _owner = owner; }

        public int Count { get { return _items.Count; } }
        public ListEditItem this[int index] { get { return _items[index]; } }

        public ListEditItem Add(ListEditItem item) { Insert(_items.Count, item); return item; }
        public ListEditItem Add(string text) { return Add(new ListEditItem(text)); }
        public ListEditItem Add(string text, object value) { return Add(new ListEditItem(text, value)); }
        public ListEditItem Add(string text, object value, string imageUrl) { return Add(new ListEditItem(text, value, imageUrl)); }
        public void AddRange(IEnumerable<ListEditItem> items) { foreach (var i in items.ToList()) Add(i); }
        public void Insert(int index, ListEditItem item)
        {
            item.Owner = _owner;
            _items.Insert(index, item);
            if (item.Selected && _owner != null && !_owner.IsMultiSelect) _owner.KeepOnlySelected(item);
        }
        public void Remove(ListEditItem item) { _items.Remove(item); }
        public void RemoveAt(int index) { _items.RemoveAt(index); }
        public void Clear() { _items.Clear(); }
        public int IndexOf(ListEditItem item) { return _items.IndexOf(item); }
        public bool Contains(ListEditItem item) { return _items.Contains(item); }

        public ListEditItem FindByValue(object value)
        {
            if (value == null) return _items.FirstOrDefault(i => i.Value == null);
            return _items.FirstOrDefault(i => DataItemHelper.ValuesEqual(i.Value, value));
        }
        public ListEditItem FindByText(string text) { return _items.FirstOrDefault(i => string.Equals(i.Text, text, StringComparison.Ordinal)); }
        public ListEditItem FindByTextWithTrim(string text)
        {
            var t = (text ?? string.Empty).Trim();
            return _items.FirstOrDefault(i => string.Equals((i.Text ?? string.Empty).Trim(), t, StringComparison.Ordinal));
        }
        public int IndexOfValue(object value) { var i = FindByValue(value); return i == null ? -1 : _items.IndexOf(i); }
        public int IndexOfText(string text) { var i = FindByText(text); return i == null ? -1 : _items.IndexOf(i); }

        public IEnumerator<ListEditItem> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }

        object IList.this[int index] { get { return _items[index]; } set { var item = (ListEditItem)value; item.Owner = _owner; _items[index] = item; } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { Add((ListEditItem)value); return _items.Count - 1; }
        bool IList.Contains(object value) { return _items.Contains(value as ListEditItem); }
        int IList.IndexOf(object value) { return _items.IndexOf(value as ListEditItem); }
        void IList.Insert(int index, object value) { Insert(index, (ListEditItem)value); }
        void IList.Remove(object value) { _items.Remove(value as ListEditItem); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
    }

    /// <summary>A column of a multi-column list box / combo box.</summary>
    public class ListBoxColumn
    {
        public ListBoxColumn() { }
        public ListBoxColumn(string fieldName) { FieldName = fieldName; }
        public ListBoxColumn(string fieldName, string caption) : this(fieldName) { Caption = caption; }
        public ListBoxColumn(string fieldName, string caption, Unit width) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public Unit Width { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ListBoxColumnCollection : Collection<ListBoxColumn>
    {
        public new ListBoxColumn Add(ListBoxColumn column) { base.Add(column); return column; }
        public ListBoxColumn Add(string fieldName) { return Add(new ListBoxColumn(fieldName)); }
        public ListBoxColumn Add(string fieldName, string caption) { return Add(new ListBoxColumn(fieldName, caption)); }
        public ListBoxColumn Add(string fieldName, string caption, Unit width) { return Add(new ListBoxColumn(fieldName, caption, width)); }
    }

    /// <summary>
    /// Base of the list editors: items, data binding through TextField/ValueField, selection and a
    /// Value typed by ValueType.
    /// </summary>
    public abstract class ASPxListEdit : ASPxEdit
    {
        private readonly ListEditItemCollection _items;
        private readonly AppearanceStyle _itemStyle = new AppearanceStyle();
        private readonly AppearanceStyle _loadingPanelStyle = new AppearanceStyle();
        private object _dataSource;
        private bool _boundThisRequest;
        private static readonly object EventSelectedIndexChanged = new object();

        protected ASPxListEdit() { _items = new ListEditItemCollection(this); }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ListEditItemCollection Items { get { return _items; } }

        /// <summary>
        /// ItemStyle and LoadingPanelStyle are never applied to the markup in this stub, while
        /// DevExpress uses them to style the items and the loading panel.
        /// </summary>
        public AppearanceStyle ItemStyle { get { return _itemStyle; } }
        public AppearanceStyle LoadingPanelStyle { get { return _loadingPanelStyle; } }

        [Bindable(true), TypeConverter(typeof(ListEditValueTypeTypeConverter))]
        public Type ValueType
        {
            get { return (Type)ViewState["ValueType"] ?? typeof(string); }
            set { ViewState["ValueType"] = value; }
        }

        public virtual object DataSource { get { return _dataSource; } set { _dataSource = value; } }
        public string DataSourceID { get { return (string)ViewState["DataSourceID"] ?? string.Empty; } set { ViewState["DataSourceID"] = value; } }
        public string DataMember { get; set; }
        public string TextField { get { return (string)ViewState["TextField"] ?? string.Empty; } set { ViewState["TextField"] = value; } }
        public string ValueField { get { return (string)ViewState["ValueField"] ?? string.Empty; } set { ViewState["ValueField"] = value; } }
        public string ImageUrlField { get; set; }
        public string TextFormatString { get { return (string)ViewState["TextFormatString"] ?? string.Empty; } set { ViewState["TextFormatString"] = value; } }
        public bool AppendDataBoundItems { get; set; }
        /// <summary>
        /// EnableCallbackMode, CallbackPageSize and EnableSynchronization are only stored and never
        /// read in this stub, so every item is rendered at once; in DevExpress, callback mode loads
        /// the items in pages through callbacks.
        /// </summary>
        public bool EnableCallbackMode { get; set; }
        public int CallbackPageSize { get; set; } = 100;
        public bool EnableSynchronization { get; set; }

        internal virtual bool IsMultiSelect { get { return false; } }
        internal virtual ListBoxColumnCollection ColumnsInternal { get { return null; } }

        internal void KeepOnlySelected(ListEditItem keep)
        {
            foreach (var item in _items) if (!ReferenceEquals(item, keep)) item.SetSelectedRaw(false);
            ViewState["PV"] = null;
        }

        public virtual int SelectedIndex
        {
            get
            {
                for (int i = 0; i < _items.Count; i++) if (_items[i].Selected) return i;
                return -1;
            }
            set
            {
                foreach (var item in _items) item.SetSelectedRaw(false);
                ViewState["PV"] = null;
                if (value >= 0 && value < _items.Count) _items[value].SetSelectedRaw(true);
            }
        }

        public virtual ListEditItem SelectedItem
        {
            get { int i = SelectedIndex; return i < 0 ? null : _items[i]; }
            set
            {
                if (value == null) { SelectedIndex = -1; return; }
                int i = _items.IndexOf(value);
                if (i < 0) { var found = _items.FindByValue(value.Value); i = found == null ? -1 : _items.IndexOf(found); }
                SelectedIndex = i;
            }
        }

        /// <summary>The selected item's value, typed by ValueType; a value with no item stays pending
        /// (an empty text is no value: null).</summary>
        public override object Value
        {
            get
            {
                var item = SelectedItem;
                if (item != null) return ConvertValue(item.Value);
                return ViewState["PV"];
            }
            set
            {
                var converted = ConvertValue(value);
                var item = converted == null ? null : _items.FindByValue(converted);
                SelectedIndex = item == null ? -1 : _items.IndexOf(item);
                if (item == null) ViewState["PV"] = "".Equals(converted) ? null : DataItemHelper.Storable(converted);
            }
        }

        protected object ConvertValue(object value)
        {
            if (value == null) return null;
            var type = ValueType;
            if (type == null || type == typeof(object)) return value;
            return DataItemHelper.ConvertTo(value, type) ?? (type == typeof(string) ? value.ToString() : null);
        }

        public event EventHandler SelectedIndexChanged { add { Events.AddHandler(EventSelectedIndexChanged, value); } remove { Events.RemoveHandler(EventSelectedIndexChanged, value); } }

        protected override bool IsValueEmpty() { return IsMultiSelect ? !_items.Any(i => i.Selected) : Value == null || Convert.ToString(Value, CultureInfo.InvariantCulture).Length == 0; }

        protected override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
            var h = (EventHandler)Events[EventSelectedIndexChanged];
            if (h != null) h(this, EventArgs.Empty);
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            BindItems();
        }

        /// <summary>Fills Items from DataSource or DataSourceID.</summary>
        protected virtual void BindItems()
        {
            object data = _dataSource;
            if (!string.IsNullOrEmpty(DataSourceID)) data = DataItemHelper.SelectFromDataSourceID(this, DataSourceID, DataMember);
            if (data == null && string.IsNullOrEmpty(DataSourceID)) { _boundThisRequest = true; return; }
            var pending = ViewState["PV"];
            var selectedValues = _items.Where(i => i.Selected).Select(i => i.Value).ToList();
            if (!AppendDataBoundItems) _items.Clear();
            var columns = ColumnsInternal;
            foreach (var dataItem in DataItemHelper.ToList(data))
            {
                var item = new ListEditItem();
                object rawValue = string.IsNullOrEmpty(ValueField) ? (dataItem is string || dataItem is ValueType ? dataItem : null) : DataItemHelper.GetValue(dataItem, ValueField);
                string text;
                if (!string.IsNullOrEmpty(TextFormatString) && columns != null && columns.Count > 0)
                    text = SafeFormat(TextFormatString, columns.Select(c => DataItemHelper.GetValue(dataItem, c.FieldName)).ToArray());
                else if (!string.IsNullOrEmpty(TextField))
                    text = DataItemHelper.Format(DataItemHelper.GetValue(dataItem, TextField), TextFormatString);
                else if (columns != null && columns.Count > 0)
                    text = string.Join("; ", columns.Select(c => DataItemHelper.Format(DataItemHelper.GetValue(dataItem, c.FieldName), null)));
                else
                    text = Convert.ToString(rawValue ?? dataItem, CultureInfo.CurrentCulture);
                if (rawValue == null && string.IsNullOrEmpty(ValueField)) rawValue = text;
                item.Text = text;
                item.Value = ConvertValue(rawValue);
                item.DataItem = dataItem;
                if (!string.IsNullOrEmpty(ImageUrlField)) item.ImageUrl = Convert.ToString(DataItemHelper.GetValue(dataItem, ImageUrlField), CultureInfo.InvariantCulture);
                if (columns != null)
                    foreach (var c in columns) item.SetValue(c.FieldName, DataItemHelper.GetValue(dataItem, c.FieldName));
                if (!string.IsNullOrEmpty(TextField)) item.SetValue(TextField, DataItemHelper.GetValue(dataItem, TextField));
                if (!string.IsNullOrEmpty(ValueField)) item.SetValue(ValueField, rawValue);
                _items.Add(item);
            }
            // The value chosen before the rebind stays chosen when its item is still there.
            if (IsMultiSelect)
            {
                foreach (var v in selectedValues) { var i = _items.FindByValue(v); if (i != null) i.SetSelectedRaw(true); }
            }
            else
            {
                var keep = pending ?? selectedValues.FirstOrDefault();
                if (keep != null)
                {
                    var i = _items.FindByValue(ConvertValue(keep));
                    if (i != null) SelectedIndex = _items.IndexOf(i); else ViewState["PV"] = DataItemHelper.Storable(keep);
                }
            }
            _boundThisRequest = true;
        }

        private static string SafeFormat(string format, object[] values)
        {
            try { return string.Format(CultureInfo.CurrentCulture, format, values); }
            catch (FormatException) { return string.Join("; ", values); }
        }

        protected override void OnPreRender(EventArgs e)
        {
            // A list tied to a data source control fills itself when nothing bound it yet.
            if (!_boundThisRequest && !string.IsNullOrEmpty(DataSourceID) && _items.Count == 0) DataBind();
            base.OnPreRender(e);
        }

        #region ViewState of the items
        protected override object SaveViewState()
        {
            var baseState = base.SaveViewState();
            var items = new object[_items.Count];
            for (int i = 0; i < _items.Count; i++)
            {
                var it = _items[i];
                object[] fields = null;
                if (it.Fields != null)
                    fields = it.Fields.Where(kv => DataItemHelper.Storable(kv.Value) != null).SelectMany(kv => new object[] { kv.Key, kv.Value }).ToArray();
                items[i] = new object[] { it.Text, DataItemHelper.Storable(it.Value), it.Selected, it.ImageUrl, fields };
            }
            return new Pair(baseState, items);
        }

        protected override void LoadViewState(object savedState)
        {
            var pair = savedState as Pair;
            if (pair == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(pair.First);
            var items = pair.Second as object[];
            if (items == null) return;
            _items.Clear();
            foreach (object[] it in items)
            {
                var item = new ListEditItem((string)it[0], it[1], (string)it[3]);
                item.Owner = this;
                item.SetSelectedRaw((bool)it[2]);
                var fields = it[4] as object[];
                if (fields != null) for (int f = 0; f + 1 < fields.Length; f += 2) item.SetValue((string)fields[f], fields[f + 1]);
                _items.Add(item);
                if ((bool)it[2]) item.SetSelectedRaw(true);
            }
        }
        #endregion

        /// <summary>Posted option indexes (the form value of each option is its index).</summary>
        protected static List<int> PostedIndexes(NameValueCollection post, string key)
        {
            var result = new List<int>();
            var values = post.GetValues(key);
            if (values == null) return result;
            foreach (var v in values)
                foreach (var part in v.Split(','))
                {
                    int i;
                    if (int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) result.Add(i);
                }
            return result;
        }

        protected bool ApplySelection(List<int> indexes)
        {
            bool changed = false;
            for (int i = 0; i < _items.Count; i++)
            {
                bool sel = indexes.Contains(i);
                if (_items[i].Selected != sel) { changed = true; _items[i].SetSelectedRaw(sel); }
                if (sel && !IsMultiSelect) { for (int j = i + 1; j < _items.Count; j++) if (_items[j].Selected) { _items[j].SetSelectedRaw(false); changed = true; } break; }
            }
            if (changed) ViewState["PV"] = null;
            return changed;
        }

        protected static string ValueString(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty; }

        public void SelectAll() { foreach (var i in _items) i.SetSelectedRaw(true); }
        public void UnselectAll() { foreach (var i in _items) i.SetSelectedRaw(false); ViewState["PV"] = null; }
        public IEnumerable<ListEditItem> SelectedItems { get { return _items.Where(i => i.Selected).ToList(); } }
        public IEnumerable<object> SelectedValues { get { return _items.Where(i => i.Selected).Select(i => ConvertValue(i.Value)).ToList(); } }
        public IEnumerable<int> SelectedIndices { get { return _items.Where(i => i.Selected).Select(i => _items.IndexOf(i)).ToList(); } }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Span; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, ClientVisible ? "inline-block" : "none");
        }
    }

    /// <summary>Combo box rendered as a select; Text also accepts free text.</summary>
    public class ASPxComboBox : ASPxListEdit
    {
        private readonly ListBoxColumnCollection _columns = new ListBoxColumnCollection();
        private readonly DropDownButton _dropDownButton = new DropDownButton();
        private static readonly object EventTextChanged = new object();

        public DropDownStyle DropDownStyle { get { object o = ViewState["DropDownStyle"]; return o == null ? DropDownStyle.DropDownList : (DropDownStyle)o; } set { ViewState["DropDownStyle"] = value; } }
        /// <summary>
        /// IncrementalFilteringMode, EnableIncrementalFiltering, MaxLength and DisplayFormatString
        /// are only stored in this stub; DevExpress filters the drop-down list as the user types
        /// and applies these to the edit box.
        /// </summary>
        public IncrementalFilteringMode IncrementalFilteringMode { get; set; }
        public bool EnableIncrementalFiltering { get; set; }
        public DropDownButton DropDownButton { get { return _dropDownButton; } }
        public ListBoxColumnCollection Columns { get { return _columns; } }
        internal override ListBoxColumnCollection ColumnsInternal { get { return _columns; } }
        public string DisplayFormatString { get; set; }
        public int MaxLength { get; set; }

        public string Text
        {
            get { var item = SelectedItem; return item != null ? item.Text : (string)ViewState["FreeText"] ?? string.Empty; }
            set
            {
                var item = string.IsNullOrEmpty(value) ? null : Items.FindByText(value);
                if (item != null) SelectedIndex = Items.IndexOf(item);
                else { SelectedIndex = -1; ViewState["FreeText"] = value; }
            }
        }

        public event EventHandler TextChanged { add { Events.AddHandler(EventTextChanged, value); } remove { Events.RemoveHandler(EventTextChanged, value); } }

        protected override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
            var h = (EventHandler)Events[EventTextChanged];
            if (h != null) h(this, EventArgs.Empty);
        }

        protected override string ClientTypeName { get { return "ComboBox"; } }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection)
        {
            if (postedValue == null) return false;
            var indexes = PostedIndexes(postCollection, UniqueID);
            if (indexes.Count == 0 && SelectedIndex == -1) return false;
            return ApplySelection(indexes);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            AddInputAttributes(writer, ClientID + "_I");
            if (AutoPostBack) writer.AddAttribute("data-autopostback", "1");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            // This stub renders a native select element, so the browser offers no text entry and
            // free text can only be set on the server through Text. DevExpress renders an editable
            // input with a drop-down list, and in DropDown style it accepts text typed by the
            // user.
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            int selected = SelectedIndex;
            writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Empty);
            if (selected < 0) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
            writer.RenderBeginTag(HtmlTextWriterTag.Option);
            writer.WriteEncodedText(selected < 0 ? (string)ViewState["FreeText"] ?? NullText : string.Empty);
            writer.RenderEndTag();
            for (int i = 0; i < Items.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, i.ToString(CultureInfo.InvariantCulture));
                writer.AddAttribute("data-v", ValueString(Items[i].Value));
                if (i == selected) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(Items[i].Text ?? string.Empty);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    /// <summary>List box (single, multiple or check-column selection).</summary>
    public class ASPxListBox : ASPxListEdit
    {
        private readonly ListBoxColumnCollection _columns = new ListBoxColumnCollection();

        public ListEditSelectionMode SelectionMode { get { object o = ViewState["SelectionMode"]; return o == null ? ListEditSelectionMode.Single : (ListEditSelectionMode)o; } set { ViewState["SelectionMode"] = value; } }
        public ListBoxColumnCollection Columns { get { return _columns; } }
        internal override ListBoxColumnCollection ColumnsInternal { get { return _columns; } }
        public int Rows { get; set; } = 8;
        internal override bool IsMultiSelect { get { return SelectionMode != ListEditSelectionMode.Single; } }

        protected override string ClientTypeName { get { return "ListBox"; } }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection)
        {
            return ApplySelection(PostedIndexes(postCollection, UniqueID));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            AddInputAttributes(writer, ClientID + "_I");
            writer.AddAttribute(HtmlTextWriterAttribute.Size, Math.Max(2, Rows).ToString(CultureInfo.InvariantCulture));
            if (IsMultiSelect) writer.AddAttribute(HtmlTextWriterAttribute.Multiple, "multiple");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            for (int i = 0; i < Items.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, i.ToString(CultureInfo.InvariantCulture));
                writer.AddAttribute("data-v", ValueString(Items[i].Value));
                if (Items[i].Selected) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                string text = Items[i].Text;
                // Column Caption and Width are not used here. Visible column values are joined
                // with " | " into a single option text, whereas the DevExpress list box draws a
                // table with column headers and widths.
                if (_columns.Count > 0 && Items[i].Fields != null)
                    text = string.Join(" | ", _columns.Where(c => c.Visible).Select(c => DataItemHelper.Format(Items[i].GetValue(c.FieldName), null)));
                writer.WriteEncodedText(text ?? string.Empty);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    /// <summary>Base of the check box list and radio button list.</summary>
    public abstract class ASPxCheckListBase : ASPxListEdit
    {
        /// <summary>
        /// RepeatLayout and RepeatColumns are ignored by this stub, which only switches each item
        /// between block and inline-block by RepeatDirection; in DevExpress, these properties
        /// arrange the items into a table or flow layout with the given number of columns.
        /// </summary>
        public RepeatDirection RepeatDirection { get; set; } = RepeatDirection.Vertical;
        public RepeatLayout RepeatLayout { get; set; } = RepeatLayout.Table;
        public int RepeatColumns { get; set; }
        protected abstract string InputType { get; }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection)
        {
            var indexes = PostedIndexes(postCollection, UniqueID);
            if (!IsMultiSelect && indexes.Count == 0) return false;
            return ApplySelection(indexes);
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Span; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                var id = ClientID + "_RB" + i.ToString(CultureInfo.InvariantCulture);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, RepeatDirection == RepeatDirection.Horizontal ? "inline-block" : "block");
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginRight, "1em");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                writer.AddAttribute(HtmlTextWriterAttribute.Value, i.ToString(CultureInfo.InvariantCulture));
                writer.AddAttribute("data-v", ValueString(Items[i].Value));
                if (Items[i].Selected) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                if (!IsClientEnabled || ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dxShim.changed('" + ClientID + "')");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
                writer.AddAttribute(HtmlTextWriterAttribute.For, id);
                writer.RenderBeginTag(HtmlTextWriterTag.Label);
                writer.WriteEncodedText(Items[i].Text ?? string.Empty);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }
    }

    /// <summary>List of check boxes; several items can be selected.</summary>
    public class ASPxCheckBoxList : ASPxCheckListBase
    {
        internal override bool IsMultiSelect { get { return true; } }
        protected override string InputType { get { return "checkbox"; } }
        protected override string ClientTypeName { get { return "CheckBoxList"; } }
    }

    /// <summary>List of radio buttons; one item can be selected.</summary>
    public class ASPxRadioButtonList : ASPxCheckListBase
    {
        protected override string InputType { get { return "radio"; } }
        protected override string ClientTypeName { get { return "RadioButtonList"; } }

        /// <summary>The selected value (typed by ValueType).</summary>
        public object SelectedValue { get { return Value; } set { Value = value; } }
    }
}
