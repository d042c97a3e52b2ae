using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;

namespace Pridemex.NewFramework.Web.Controls {

    /// <summary>
    /// Grid that routes searching, row creation, validation, insert, update, delete and custom
    /// buttons to page events; without a DataSourceID the page supplies rows through DataSearch and
    /// edits go through those events instead of the built-in data layer.
    /// </summary>
    public class GridView : ASPxGridView {

        private CustomDataSource _dataSourceHandler;

        #region CustomEvents

        public event DataCommandEventHandler DataCommand;

        public event DataCreateEventHandler DataCreating;

        public event DataSelectEventHandler DataSelecting;

        public event DataInsertEventHandler DataInserting;

        public event DataUpdateEventHandler DataUpdating;

        public event DataDeleteEventHandler DataDeleting;

        public event DataValidateEventHandler DataValidating;

        public event DataInitEventHandler DataIniting;

        public event SearchEventHandler DataSearch;

        public event DataCommandCreatedEventHandler DataCommandCreated;

        public event DataRowCreatedEventHandler DataRowCreated;

        public event DataCellCreatedEventHandler DataCellCreated;

        public event DataEditFormCreatedEventHandler DataEditFormCreated;

        public event FilterColumnEventHandler DataFilterColumn;

        #endregion /CustomEvents

        /// <summary>
        /// Initializes a new instance of the <see cref="GridView"/> class.
        /// </summary>
        public GridView() {
            // Handlers are only wired at run time, so the designer renders the plain base grid
            // without calling into page events.
            if (!DesignMode) {
                // Callbacks are off so edits and commands arrive as full postbacks, where the
                // page's own event handlers can run.
                EnableCallBacks = false;
                CellEditorInitialize += GridView_CellEditorInitialize;
                ParseValue += GridView_ParseValue;
                HtmlCommandCellPrepared += GridView_HtmlCommandCellPrepared;
                HtmlDataCellPrepared += GridView_HtmlDataCellPrepared;
                HtmlRowPrepared += GridView_HtmlRowPrepared;
                HtmlEditFormCreated += GridView_HtmlEditFormCreated;
                InitNewRow += GridView_InitNewRow;
                AutoFilterCellEditorInitialize += GridView_AutoFilterCellEditorInitialize;
            }
        }

        /// <summary>
        /// Performs the actual data-binding process.
        /// </summary>
        protected override void DataBindInternal() { base.DataBindInternal(); }

        /// <summary>
        /// Binds a data source to the stored data of this control.
        /// </summary>
        protected override void DataBindCore() { base.DataBindCore(); }

        /// <summary>
        /// Binds a data source to the invoked server control and all its child controls.
        /// </summary>
        /// <param name="raiseOnDataBinding">true if the <see cref="E:DataBinding"/> event must be raised; otherwise, false. The default is true.</param>
        protected override void DataBind(bool raiseOnDataBinding) { base.DataBind(raiseOnDataBinding); }

        /// <summary>
        /// When overridden in a derived class, assigns any data sources to the appropriate data-bound server controls.
        /// </summary>
        protected override void DataBindChildren() { base.DataBindChildren(); }

        #region Properties

        public bool ClientEnabled {
            // Settings live in ViewState so they survive postbacks; an unset value reads as false.
            get { return ConvertHelper.ConvertTo<bool>(this.ViewState["ClientEnabled"], false); }
            set { this.ViewState["ClientEnabled"] = value; }
        }

        public bool HandlerEnabled {
            get { return ConvertHelper.ConvertTo<bool>(this.ViewState["HandlerEnabled"], false); }
            set { this.ViewState["HandlerEnabled"] = value; }
        }

        protected Type DataRowType {
            get { return this.ViewState["DataRowType"].CastAs<Type>(); }
            set { this.ViewState["DataRowType"] = value; }
        }

        public string DataRowTypeName {
            get {
                return ViewState.TryGetValue("DataRowTypeName").ConvertTo<string>();
            }
            set {
                ViewState.TrySetValue("DataRowTypeName", value);
            }
        }

        public bool IsAccentInsensitiveFilter {
            get { return ConvertHelper.ConvertTo<bool>(this.ViewState["IsAccentInsensitiveFilter"], false); }
            set { this.ViewState["IsAccentInsensitiveFilter"] = value; }
        }

        /// <summary>
        /// Built lazily on first use; if the source is not a list or no row type is found, an empty
        /// CustomDataSource comes back, so callers never get null.
        /// </summary>
        protected CustomDataSource DataSourceHandler {
            get {
                if (_dataSourceHandler.IsNull())
                    SetDataSource(false);
                return _dataSourceHandler ?? new CustomDataSource();
            }
        }

        #endregion /Properties

        /// <summary>
        /// The first type stored wins: later calls pass the stored type to the base grid and never
        /// replace it.
        /// </summary>
        public void SetRowType(Type type) {
            if (DataRowType.IsNull())
                DataRowType = type;
            base.ForceDataRowType(DataRowType);
        }

        private void ForceDataRowType() {
            var type = GetRowType();
            SetRowType(type);
        }

        /// <summary>
        /// Gets the type of the row.
        /// </summary>
        /// <returns>Type</returns>
        private Type GetRowType() {
            return GetRowType(this.DataSource);
        }

        /// <summary>
        /// Gets the type of the row.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>Type</returns>
        private Type GetRowType(object source) {
            // Lookup order: the stored type, then the type named by DataRowTypeName, then the
            // element type of the source.
            var type = DataRowType;
            if (type.IsNull())
                type = Reflector.GetType(DataRowTypeName);
            if (type.IsNull()) {
                if (source.IsNull())
                    source = GetSource(false);
                type = source.TryGetElementType();
            }
            return type;
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="bind">if set to <c>true</c> [bind].</param>
        private void SetDataSource(bool bind) {
            // With a usable list and row type, the grid binds to the handler's selection rather
            // than the raw source.
            var source = GetSource(bind);
            bool result = SetDataSourceHandler(source);
            // When DataSourceID is set, the linked data source control supplies the rows and
            // DataSource is left alone.
            if (this.DataSourceID.IsEmpty()) {
                this.DataSource = result ? DataSourceHandler.Select() : source;
            }
        }

        /// <summary>
        /// Sets the data source handler.
        /// </summary>
        /// <param name="source">The source.</param>
        private bool SetDataSourceHandler(object source) {
            bool result = false;
            var type = GetRowType(source);
            if (source.IsNotNull() && source.IsAssignableTo<IList>() && type.IsNotNull()) {
                var list = source.CastAs<IList>();
                _dataSourceHandler = new CustomDataSource(type, list);
                result = true;
            }
            if (!result)
                this._dataSourceHandler = null;
            return result;
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <param name="bind">if set to <c>true</c> [bind].</param>
        /// <returns>Object</returns>
        internal object GetSource(bool bind) {
            object obj = null;
            if (this.DataSourceID.IsEmpty()) {
                // A forced bind, or no cached DataSource, asks the page for fresh rows through
                // DataSearch; with no handler the result is null.
                if (bind || this.DataSource.IsNull()) {
                    var e = new SearchEventArgs();
                    RaiseDataSearch(e);
                    obj = e.DataSource;
                } else {
                    obj = this.DataSource;

                }
            } else {
                // Only a CustomObjectDataSource found by this ID is used; any other control or no
                // match yields null.
                var objectDataSource = this.Page.FindControlRecursive<CustomObjectDataSource>(this.DataSourceID);
                if (objectDataSource.IsNotNull())
                    obj = objectDataSource.DataSource;
            }
            return obj;
        }

        /// <summary>
        /// Raises the <see cref="E:DataSearch"/> event.
        /// </summary>
        /// <param name="e">The <see cref="SearchEventArgs" /> instance containing the event data.</param>
        private void RaiseDataSearch(SearchEventArgs e) {
            if (DataSearch.IsNotNull())
                DataSearch(this, e);
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <returns>Object</returns>
        public Object GetSource() { return GetSource(false); }

        /// <summary>
        /// Raises the <see cref="E:DataBinding" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnDataBinding(EventArgs e) {
            // The source must be set before the row type is forced, because the type may be read
            // from the source's elements.
            SetDataSource(false);
            ForceDataRowType();
            base.OnDataBinding(e);
        }

        /// <summary>
        /// Rebinding fetches fresh data from DataSearch, since DataBind passes bind as true.
        /// </summary>
        public void RaiseDataSearch() {
            this.DataBind();
        }

        /// <summary>
        /// Binds a data source to the invoked server control and all its child controls.
        /// </summary>
        public override void DataBind() {
            // A linked data source is rebound first so the grid reads its current data.
            if (this.DataSourceID.IsNotEmpty()) {
                var dataSource = this.Page.FindControlRecursive<CustomObjectDataSource>(this.DataSourceID);
                if (dataSource.IsNotNull())
                    dataSource.DataBind();
            } else {
                SetDataSource(true);
            }
            base.DataBind();
        }

        /// <summary>
        /// Raises the data creating.
        /// </summary>
        /// <param name="keyValue">The key value.</param>
        /// <param name="value">The value.</param>
        protected virtual void RaiseDataCreating(object keyValue, object value) {
            if (DataCreating.IsNotNull())
                DataCreating(this, new DataCreateEventArgs(keyValue, value));
        }

        /// <summary>
        /// Raises the data iniating.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.Web.Data.ASPxDataInitNewRowEventArgs"/> instance containing the event data.</param>
        protected virtual void RaiseDataIniting(ASPxDataInitNewRowEventArgs e) {
            // Batch editing is skipped, so no default row is built there.
            if (this.SettingsEditing.Mode != GridViewEditingMode.Batch) {
                DataInitEventArgs arg = new DataInitEventArgs();
                var type = GetRowType();
                if (type.IsNotNull()) {
                    arg.NewValue = Reflector.CreateInstance(type);
                }
                // Defaults go into the new row only when a DataIniting handler is attached;
                // without one the instance made above is dropped.
                if (DataIniting.IsNotNull()) {
                    DataIniting(this, arg);
                    OrderedDictionary dict = e.NewValues;
                    var newObj = arg.NewValue;
                    if (newObj.IsNotNull()) {
                        var properties = Reflector.GetProperties(newObj);
                        foreach (var property in properties) {
                            string key = property.Name;
                            object value = property.TryGetValue(newObj);
                            // Only writable value-type properties are copied in as defaults, so
                            // reference-typed members stay unset in the edit form.
                            if (property.CanWrite && TypeExtensions.IsValueType(property.PropertyType))
                                dict.TrySetValue(key, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises the row validating.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.Web.Data.ASPxDataValidationEventArgs"/> instance containing the event data.</param>
        protected override void RaiseRowValidating(ASPxDataValidationEventArgs e) {
            if (DataValidating.IsNotNull()) {
                var keyValue = e.Keys.TryGetValue(KeyFieldName);
                var value = GetRowValue(keyValue, e.NewValues);
                var arg = new DataValidateEventArgs(keyValue, e.IsNewRow, value);
                DataValidating(this, arg);
                // The handler's message is appended, so any error the grid already set is kept and
                // the row stays invalid.
                e.RowError += arg.ErrorMessage;
            }
            base.RaiseRowValidating(e);
        }

        /// <summary>
        /// Raises the row inserting.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.Web.Data.ASPxDataInsertingEventArgs"/> instance containing the event data.</param>
        protected override void RaiseRowInserting(ASPxDataInsertingEventArgs e) {
            // Without a DataSourceID the built-in insert is cancelled; the page event and, when
            // HandlerEnabled, the in-memory handler do the insert instead.
            if (this.DataSourceID.IsEmpty()) {
                e.Cancel = true;

                // A new row has no key yet, so 0 is used; the lookup matches no existing row
                // unless one has key 0, and the row is built from the entered values.
                var value = GetRowValue(0, e.NewValues);
                if (DataInserting.IsNotNull()) {
                    var arg = new DataInsertEventArgs(null, value);
                    DataInserting(this, arg);
                }
                if (HandlerEnabled)
                    DataSourceHandler.Insert(value);
                // The edit form is closed even when no handler saved anything.
                CancelEdit();
            }
            base.RaiseRowInserting(e);
        }

        /// <summary>
        /// Raises the row updating.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.Web.Data.ASPxDataUpdatingEventArgs"/> instance containing the event data.</param>
        protected override void RaiseRowUpdating(ASPxDataUpdatingEventArgs e) {
            if (this.DataSourceID.IsEmpty()) {
                e.Cancel = true;

                var keyValue = e.Keys.TryGetValue(KeyFieldName);
                var value = GetRowValue(keyValue, e.NewValues);
                if (DataUpdating.IsNotNull()) {
                    var arg = new DataUpdateEventArgs(keyValue, value);
                    DataUpdating(this, arg);
                }
                if (HandlerEnabled)
                    DataSourceHandler.Update(value);
                CancelEdit();
            }
            base.RaiseRowUpdating(e);
        }

        /// <summary>
        /// Raises the row deleting.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.Web.Data.ASPxDataDeletingEventArgs"/> instance containing the event data.</param>
        protected override void RaiseRowDeleting(ASPxDataDeletingEventArgs e) {
            if (this.DataSourceID.IsEmpty()) {
                // Delete runs through the page; a handler can set IsCancel to keep the row in the
                // in-memory list.
                e.Cancel = true;

                var keyValue = e.Keys.TryGetValue(KeyFieldName);
                var value = GetRowValue(keyValue);
                bool cancel = false;
                if (DataDeleting.IsNotNull()) {
                    var arg = new DataDeleteEventArgs(keyValue, value);
                    DataDeleting(this, arg);
                    cancel = arg.IsCancel;
                }
                if (HandlerEnabled && !cancel)
                    DataSourceHandler.Delete(value);
                CancelEdit();
            }
            base.RaiseRowDeleting(e);
        }

        #region CustomMethods

        /// <summary>
        /// Initializes the editor.
        /// </summary>
        /// <param name="isFilter">if set to <c>true</c> [is filter].</param>
        protected void EditorInitialize(ASPxGridViewEditorEventArgs e, bool isFilter = false) {
            // Combo box columns bind their own list into the editor, adding the column's default
            // item; as filters they are locked to the list.
            var column = e.Column.CastAs<GridDataComboBoxColumn>();
            if (column.IsNotNull()) {
                column.DataBind();
                var editor = e.Editor.CastAs<ASPxComboBox>();
                editor.DataSource = column.PropertiesComboBox.DataSource;
                editor.DataBind();
                editor.AddDefaultItem(column.DefaultItem);
                if (isFilter) editor.DropDownStyle = DropDownStyle.DropDownList;
            }
            var spinColumn = e.Column.CastAs<GridDataSpinEditColumn>();
            if (spinColumn.IsNotNull()) {
                var spinEditor = e.Editor.CastAs<ASPxSpinEdit>();
                spinEditor.SetPrecision(spinColumn.Precision, spinColumn.AllowNegative);
            }
        }

        /// <summary>
        /// Raises the custom column display text.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.Web.ASPxGridView.ASPxGridViewColumnDisplayTextEventArgs"/> instance containing the event data.</param>
        protected override void RaiseCustomColumnDisplayText(ASPxGridViewColumnDisplayTextEventArgs e) {
            // Enum values show as text, using the column's display format when it has one.
            if (e.Value.IsNotNull() && e.Value.GetType().IsEnum) {
                string format = e.Column.PropertiesEdit.IsNotNull() ? e.Column.PropertiesEdit.DisplayFormatString : string.Empty;
                e.DisplayText = format.IsNotEmpty() ? e.Value.ParseToString(format) : e.Value.ParseToString();
            }
            base.RaiseCustomColumnDisplayText(e);
        }

        /// <summary>
        /// Raises the process column auto filter.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.Web.ASPxGridView.ASPxGridViewAutoFilterEventArgs"/> instance containing the event data.</param>
        protected override void RaiseProcessColumnAutoFilter(ASPxGridViewAutoFilterEventArgs e) {
            // Criteria are rebuilt on the accent-stripped, upper-cased text, and the typed text is
            // kept in ViewState per field so the filter row still shows it.
            if (IsAccentInsensitiveFilter && e.Kind == GridViewAutoFilterEventKind.CreateCriteria && e.Criteria.IsNotEmpty()) {
                ViewState[e.Column.FieldName + "_OriginalValue"] = e.Value;
                string value = e.Value.RemoveAcents().ToUpper();
                // Only FunctionOperator criteria, as with text filters such as Contains or
                // BeginsWith, are rebuilt; other criteria are kept as they are.
                var functionOperator = e.Criteria as DevExpress.Data.Filtering.FunctionOperator;
                if (functionOperator != null) {
                    var functionType = functionOperator.OperatorType;
                    var propertyOperand = new DevExpress.Data.Filtering.OperandProperty(e.Column.FieldName);
                    e.Criteria = new DevExpress.Data.Filtering.FunctionOperator(functionType, propertyOperand, value);
                }
            }
            if (IsAccentInsensitiveFilter && e.Kind == GridViewAutoFilterEventKind.ExtractDisplayText) {
                // The filter box shows the text the user typed, not the normalized one.
                e.Value = ViewState[e.Column.FieldName + "_OriginalValue"].AsString();
            }
            base.RaiseProcessColumnAutoFilter(e);
        }

        /// <summary>
        /// Raises the custom button.
        /// </summary>
        /// <param name="buttonID">The button ID.</param>
        /// <param name="visibleIndex">Index of the visible.</param>
        protected override void RaiseCustomButton(string buttonID, int visibleIndex) {
            base.RaiseCustomButton(buttonID, visibleIndex);
            // Keys are read as int, so this path expects an integer key field.
            var key = this.GetKey<int>(visibleIndex);
            // Button IDs are upper-cased, so a button with ID "SelectEdit" goes to DataSelecting
            // and every other ID goes to DataCommand.
            RaiseCustomCommand(visibleIndex, key, buttonID.ToUpper(), null);
        }

        /// <summary>
        /// Raises the custom command.
        /// </summary>
        /// <param name="visibleIndex">Index of the visible.</param>
        /// <param name="keyValue">The key value.</param>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="argument">The argument.</param>
        protected virtual void RaiseCustomCommand(int visibleIndex, object keyValue, string commandName, object argument) {
            // Command names come in upper case, so this comparison is case-sensitive on already
            // upper-cased text.
            if (commandName == "SELECTEDIT") {
                DataSelectEventArgs args = new DataSelectEventArgs(visibleIndex, keyValue);
                if (DataSelecting.IsNotNull())
                    DataSelecting(this, args);
            } else {
                var arg = new DataCommandEventArgs(visibleIndex, keyValue, commandName);
                if (DataCommand.IsNotNull())
                    DataCommand(this, arg);
            }
        }

        /// <summary>
        /// Gets the row source.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Object</returns>
        public object GetRowSource(object key) {
            // Finds the row in the handler's selection whose KeyFieldName value matches key; null
            // when none matches or the list is empty.
            object obj = null;
            var values = DataSourceHandler.Select().CastAs<IEnumerable<object>>();
            if (values.HasItems())
                obj = values.FirstOrDefault(x => WebControlHelper.CompareKeyValue(ControlHelper.Eval(x, this.KeyFieldName), key));
            return obj;
        }

        /// <summary>
        /// Gets the row value.
        /// </summary>
        /// <param name="keyValue">The key value.</param>
        /// <param name="newValues">The new values.</param>
        /// <returns>Object</returns>
        private object GetRowValue(object keyValue, IDictionary newValues = null) {
            var oldObject = GetRowSource(keyValue);
            return GetNewRow(keyValue, newValues, oldObject);
        }

        /// <summary>
        /// Gets the new row.
        /// </summary>
        /// <param name="keyValue">The key value.</param>
        /// <param name="newValues">The new values.</param>
        /// <param name="oldObject">The old object.</param>
        /// <returns>Object</returns>
        protected object GetNewRow(object keyValue, IDictionary newValues, object oldObject) {
            // Builds a copy of the stored row with the edited values applied; the stored row is
            // cloned so it is changed only if the handler writes the copy back.
            object newObject = oldObject;
            var type = GetRowType();
            if (type.IsNotNull()) {
                newObject = (oldObject.IsNotNull() ? oldObject.Clone() : Reflector.CreateInstance(type));
                if (newValues.IsNotNull()) {
                    var keys = newValues.Keys.OfType<object>();
                    if (newObject.IsNotNull()) {
                        for(int i = 0; i < keys.Count(); i++) {
                            object key = keys.ElementAtOrDefault(i, string.Empty);
                            object value = newValues.TryGetValue(key);
                            // Null entries are skipped, so a field cleared in the editor keeps its
                            // old value in the copy.
                            if (value.IsNotNull()) {
                                string name = keys.ElementAtOrDefault(i, string.Empty).ToString();
                                Reflector.SetPropertyValue(newObject, name, value);
                            }
                        }
                    }
                }
                RaiseDataCreating(keyValue, newObject);
            }
            return newObject;
        }

        #endregion /CustomMethods

        #region Events

        /// <summary>
        /// Handles the ParseValue event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Web.Data.ASPxParseValueEventArgs"/> instance containing the event data.</param>
        protected void GridView_ParseValue(object sender, ASPxParseValueEventArgs e) {
            var type = GetRowType();
            if (type.IsNotNull()) {
                var property = Reflector.GetProperty(type, e.FieldName);
                if (property.IsNotNull() && property.PropertyType.IsEnum) {
                    // Editors post enum fields as plain values; they are converted back to the
                    // property's enum type before binding.
                    e.Value = ConvertHelper.ConvertToType(e.Value, property.PropertyType);
                }
            }
        }

        /// <summary>
        /// Handles the CellEditorInitialize event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ASPxGridViewEditorEventArgs" /> instance containing the event data.</param>
        protected void GridView_CellEditorInitialize(object sender, ASPxGridViewEditorEventArgs e) {
            EditorInitialize(e);
        }

        /// <summary>
        /// Handles the AutoFilterCellEditorInitialize event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ASPxGridViewEditorEventArgs" /> instance containing the event data.</param>
        protected void GridView_AutoFilterCellEditorInitialize(object sender, ASPxGridViewEditorEventArgs e) {
            EditorInitialize(e, isFilter: true);
        }

        /// <summary>
        /// Handles the InitNewRow event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Web.Data.ASPxDataInitNewRowEventArgs" /> instance containing the event data.</param>
        protected void GridView_InitNewRow(object sender, ASPxDataInitNewRowEventArgs e) {
            RaiseDataIniting(e);
        }

        /// <summary>
        /// Handles the HtmlCommandCellPrepared event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ASPxGridViewTableCommandCellEventArgs" /> instance containing the event data.</param>
        protected void GridView_HtmlCommandCellPrepared(object sender, ASPxGridViewTableCommandCellEventArgs e) {
            bool enabled = ClientEnabled;
            var command = e.CommandColumn.CastAs<GridCommandColumn>();
            // Only data rows get per-row command control; header and filter cells are left as they
            // are.
            if (e.CommandCellType == GridViewTableCommandCellType.Data && e.VisibleIndex >= 0 && command.IsNotNull()) {
                if (DataCommandCreated.IsNotNull()) {
                    DataCommandCreatedEventArgs args = new DataCommandCreatedEventArgs(e.VisibleIndex, e.KeyValue, command);
                    DataCommandCreated(this, args);
                    if (!args.Visible)
                        e.Cell.Controls.Clear();
                    enabled &= args.Enabled;
                }
            }
        }

        /// <summary>
        /// Handles the HtmlDataCellPrepared event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ASPxGridViewTableDataCellEventArgs" /> instance containing the event data.</param>
        protected void GridView_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e) {
            if (e.VisibleIndex >= 0 && DataCellCreated.IsNotNull()) {
                // The row is looked up and cloned for every cell, but only when a DataCellCreated
                // handler is attached.
                var oldObject = GetRowValue(e.KeyValue);
                DataCellCreatedEventArgs args = new DataCellCreatedEventArgs(e.VisibleIndex, e.KeyValue, e.Cell, e.DataColumn, e.CellValue, oldObject);
                DataCellCreated(this, args);
            }
            if(e.DataColumn.IsOfType<GridDataTextColumn>()) {
                var column = e.DataColumn.CastAs<GridDataTextColumn>();
                var format = column.PropertiesTextEdit.IsNotNull() ? column.PropertiesTextEdit.DisplayFormatString : string.Empty;
                var text = e.CellValue.ParseToString(format);
                int maxLength = column.PropertiesTextEdit.IsNotNull() ? column.PropertiesTextEdit.MaxLength : 0;
                // Text longer than MaxLength shows its first MaxLength characters followed by
                // "...", and the full text goes in the tooltip; a MaxLength of 0 keeps the full
                // text.
                if (maxLength > 0 && maxLength < text.Length) {
                    e.Cell.ToolTip = text;
                    text = StringHelper.Concat(text.Truncate(maxLength), "...");
                }
                // Text is HTML-encoded unless the column turns EncodeHtml off.
                bool encodeHtml = column.PropertiesTextEdit.IsNull() || column.PropertiesTextEdit.EncodeHtml;
                e.Cell.Text = encodeHtml ? HttpUtility.HtmlEncode(text) : text;
            }
        }

        /// <summary>
        /// Handles the HtmlRowPrepared event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ASPxGridViewTableRowEventArgs" /> instance containing the event data.</param>
        protected void GridView_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e) {
            if (e.RowType == GridViewRowType.Data && DataRowCreated.IsNotNull()) {
                var value = GetRowValue(e.KeyValue);
                DataRowCreatedEventArgs args = new DataRowCreatedEventArgs(e.VisibleIndex, e.KeyValue, e.Row, value);
                DataRowCreated(this, args);
            }
        }

        /// <summary>
        /// Handles the HtmlEditFormCreated event of the GridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ASPxGridViewEditFormEventArgs" /> instance containing the event data.</param>
        protected void GridView_HtmlEditFormCreated(object sender, ASPxGridViewEditFormEventArgs e) {
            if (DataEditFormCreated.IsNotNull()) {
                // The index comes from the grid, not the event; for a new row it may not point at
                // an existing row.
                int rowVisibleIndex = this.EditingRowVisibleIndex;
                DataEditFormCreatedEventArgs args = new DataEditFormCreatedEventArgs(rowVisibleIndex, e.EditForm);
                DataEditFormCreated(this, args);
            }
        }

        #endregion /Events
    }
}
