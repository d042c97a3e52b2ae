/*
 * Extends the DevExpress tree list so that its built-in insert, update, delete, validation and
 * new-node steps are sent to the control's own events, and can also go to a CustomDataSource that
 * wraps an IList source. Rows come either from the DataSearch event or from a
 * CustomObjectDataSource found on the page by DataSourceID. The row type is looked up in order: a
 * Type cached in ViewState, then a type name, then the element type of the source. GetNewNode
 * builds every object that the events receive. It clones the source item that matches the key,
 * overlays the edited values and raises DataCreating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.Data;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeList : ASPxTreeList
    {
        #region Fields

        /// <summary>
        /// Rebuilt each time SetDataSourceHandler runs. It is set to null when the source is not an
        /// IList or no row type can be resolved.
        /// </summary>
        private CustomDataSource _dataSourceHandler;

        #endregion

        #region Events

        /// <summary>
        /// Each Raise method checks for subscribers before it invokes an event, so no handler is
        /// required.
        /// </summary>
        public event DataCommandEventHandler DataCommand;
        public event DataCreateEventHandler DataCreating;
        public event DataSelectEventHandler DataSelecting;
        public event DataInsertEventHandler DataInserting;
        public event DataUpdateEventHandler DataUpdating;
        public event DataDeleteEventHandler DataDeleting;
        public event DataValidateEventHandler DataValidating;
        public event DataInitEventHandler DataIniting;
        /// <summary>
        /// Supplies the rows. GetSource raises it and reads SearchEventArgs.DataSource when no
        /// DataSourceID is set and either a rebind is forced or DataSource is still null.
        /// </summary>
        public event SearchEventHandler DataSearch;
        public event DataCommandCreatedEventHandler DataCommandCreated;
        public event DataRowCreatedEventHandler DataRowCreated;
        public event DataCellCreatedEventHandler DataCellCreated;

        #endregion

        #region Constructors

        /// <summary>
        /// Handlers are wired only outside design mode. Callbacks are turned off, so edits arrive
        /// as full postbacks, which run OnLoad's rebind before the node events fire.
        /// </summary>
        public TreeList()
        {
            if (!DesignMode)
            {
                EnableCallbacks = false;
                Styles.CommandButton.Paddings.Padding = Unit.Pixel(1);

                CellEditorInitialize += TreeList_CellEditorInitialize;
                ParseValue += TreeList_ParseValue;

                NodeInserting += TreeList_NodeInserting;
                NodeUpdating += TreeList_NodeUpdating;
                NodeDeleting += TreeList_NodeDeleting;
                NodeValidating += TreeList_NodeValidating;
                HtmlRowPrepared += TreeList_HtmlRowPrepared;
                HtmlDataCellPrepared += TreeList_HtmlDataCellPrepared;
                HtmlCommandCellPrepared += TreeList_HtmlCommandCellPrepared;
                InitNewNode += TreeList_InitNewNode;
            }
        }
        #endregion

        #region Properties

        public bool ClientEnabled
        {
            // Kept in ViewState and read as false while unset. It is only read when command cells
            // are prepared.
            get { return ConvertHelper.ConvertTo<bool>(ViewState["ClientEnabled"], false); }
            set { ViewState["ClientEnabled"] = value; }
        }

        public bool HandlerEnabled
        {
            // When true, the insert, update and delete paths also apply the built object to
            // DataSourceHandler after raising their events.
            get { return ConvertHelper.ConvertTo<bool>(ViewState["HandlerEnabled"], false); }
            set { ViewState["HandlerEnabled"] = value; }
        }

        protected Type DataRowType
        {
            // Kept in ViewState so the resolved type survives postbacks. SetRowType writes it only
            // while it is empty.
            get { return ViewState["DataRowType"].CastAs<Type>(); }
            set { ViewState["DataRowType"] = value; }
        }

        public string DataRowTypeName
        {
            // Fallback that GetRowType resolves through Reflector.GetType when no Type is cached.
            get { return ((IDictionary)ViewState).TryGetValue("DataRowTypeName").ConvertTo<string>(); }
            set { ((IDictionary)ViewState).TrySetValue("DataRowTypeName", value); }
        }

        protected CustomDataSource DataSourceHandler
        {
            get
            {
                // Builds the handler on first access. If SetDataSource still leaves the field
                // null, a new empty CustomDataSource is returned but not stored, so each such
                // access creates another one.
                if (_dataSourceHandler.IsNull()) SetDataSource(false);
                return _dataSourceHandler ?? new CustomDataSource();
            }
        }

        #endregion

        #region Asp Methods

        /// <summary>
        /// Switches every TreeCommandColumn to image buttons. The new, edit and delete images are
        /// the same in both branches; only the update and cancel images change between Inline mode
        /// and the other edit modes.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            foreach (var item in Columns)
            {
                var commandColumn = item.CastAs<TreeCommandColumn>();
                if (commandColumn.IsNotNull())
                {
                    commandColumn.ButtonType = ButtonType.Image;
                    if (SettingsEditing.Mode == TreeListEditMode.Inline)
                    {
                        commandColumn.NewButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "ico-insert.png");
                        commandColumn.EditButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "ico-edit.png");
                        commandColumn.DeleteButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "ico-delete.png");
                        commandColumn.UpdateButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "ico-update.png");
                        commandColumn.CancelButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "ico-cancel.png");
                    }
                    else
                    {
                        commandColumn.NewButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "ico-insert.png");
                        commandColumn.EditButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "ico-edit.png");
                        commandColumn.DeleteButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "ico-delete.png");
                        commandColumn.UpdateButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "bt-update.png");
                        commandColumn.CancelButton.Image.Url = ResourceHelper.GetImageResourceUrl(this, "bt-cancel.png");
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The first type set wins, and later calls with a different type are ignored.
        /// </summary>
        public void SetRowType(Type type)
        {
            if (DataRowType.IsNull()) DataRowType = type;
        }

        private void ForceDataRowType()
        {
            Type type = GetRowType();
            SetRowType(type);
        }

        private Type GetRowType()
        {
            return GetRowType(DataSource);
        }

        /// <summary>
        /// When no type is cached or named and no source is passed, GetSource(false) is queried,
        /// which can raise DataSearch. The element type of that source is then used.
        /// </summary>
        private Type GetRowType(object source)
        {
            Type type = DataRowType;
            if (type.IsNull()) type = Reflector.GetType(DataRowTypeName);
            if (type.IsNull())
            {
                if (source.IsNull()) source = GetSource(false);
                type = source.TryGetElementType();
            }
            return type;
        }

        /// <summary>
        /// Without DataSourceID, DataSource becomes the handler's Select() result when a handler
        /// was built, or else the raw source. With DataSourceID the handler is still built from the
        /// object data source, but DataSource is left alone. When flag is true the field is already
        /// set, so the DataSourceHandler getter does not call back into this method.
        /// </summary>
        private void SetDataSource(bool bind)
        {
            object source = GetSource(bind);
            bool flag = SetDataSourceHandler(source);

            if (DataSourceID.IsEmpty())
            {
                DataSource = flag ? DataSourceHandler.Select() : source;
            }
        }

        private bool SetDataSourceHandler(object source)
        {
            bool flag = false;
            Type type = GetRowType(source);

            // All three conditions must hold: a non-null source, one assignable to IList, and a
            // resolved row type.
            if (source.IsNotNull() && source.IsAssignableTo<IList>() && type.IsNotNull())
            {
                var collection = source.CastAs<IList>();
                _dataSourceHandler = new CustomDataSource(type, collection);
                flag = true;
            }

            if (!flag) _dataSourceHandler = null;
            return flag;
        }

        /// <summary>
        /// bind=true forces DataSearch even when DataSource is already set, so DataBind always
        /// fetches again. With DataSourceID, the CustomObjectDataSource is searched for recursively
        /// from the Page, and null is returned if it is not found.
        /// </summary>
        private object GetSource(bool bind)
        {
            object source = null;

            if (DataSourceID.IsEmpty())
            {
                if (bind || DataSource.IsNull())
                {
                    var searchEventArgs = new SearchEventArgs();
                    RaiseDataSearch(searchEventArgs);
                    source = searchEventArgs.DataSource;
                }
                else
                {
                    source = DataSource;
                }
            }
            else
            {
                var item = Page.FindControlRecursive<CustomObjectDataSource>(DataSourceID);
                if (item.IsNotNull()) source = item.DataSource;
            }

            return source;
        }

        private void RaiseDataSearch(SearchEventArgs e)
        {
            if (DataSearch.IsNotNull()) DataSearch(this, e);
        }

        #endregion

        /// <summary>
        /// Never forces a search; it returns the current DataSource while one is set.
        /// </summary>
        public object GetSource()
        {
            return GetSource(false);
        }

        #region Event Methods

        /// <summary>
        /// Refreshes the source first. On postbacks without DataSourceID it then rebinds, so the
        /// tree holds its nodes again before the edit events run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            SetDataSource(false);
            if (DataSourceID.IsEmpty() && IsPostBack()) DataBindInternal();
            base.OnLoad(e);
        }

        /// <summary>
        /// ForceDataRowType runs after SetDataSource so that the type taken from the fresh source
        /// is pinned in ViewState.
        /// </summary>
        protected override void OnDataBinding(EventArgs e)
        {
            SetDataSource(false);
            ForceDataRowType();
            base.OnDataBinding(e);
        }

        /// <summary>
        /// Goes through DataBind, which raises DataSearch through SetDataSource(true) when no
        /// DataSourceID is set.
        /// </summary>
        public void RaiseDataSearch()
        {
            DataBind();
        }

        /// <summary>
        /// With DataSourceID, the matching CustomObjectDataSource is bound before the base bind
        /// reads from it.
        /// </summary>
        public override void DataBind()
        {
            if (DataSourceID.IsNotEmpty())
            {
                CustomObjectDataSource source = Page.FindControlRecursive<CustomObjectDataSource>(DataSourceID);
                if (source.IsNotNull()) source.DataBind();
            }
            else
            {
                SetDataSource(true);
            }

            base.DataBind();
        }

        #endregion

        #region Custom

        #region Data Events

        /// <summary>
        /// Called at the end of every GetNewNode that resolves a type. That includes the objects
        /// built only for row and cell rendering, so subscribers see each of them.
        /// </summary>
        protected virtual void RaiseDataCreating(object keyValue, object value)
        {
            if (DataCreating.IsNotNull())
            {
                var args = new DataCreateEventArgs(keyValue, value);
                DataCreating(this, args);
            }
        }

        /// <summary>
        /// Offers a new instance of the row type for subscribers to fill in. Writable properties
        /// whose type passes TypeExtensions.IsValueType are then copied into e.NewValues as editor
        /// defaults, and other properties are skipped. Nothing is copied when DataIniting has no
        /// subscriber.
        /// </summary>
        protected void RaiseDataIniting(ASPxDataInitNewRowEventArgs e)
        {
            var args = new DataInitEventArgs();

            Type type = GetRowType();
            if (type.IsNotNull()) args.NewValue = Reflector.CreateInstance(type);

            if (DataIniting.IsNotNull())
            {
                DataIniting(this, args);

                object value = args.NewValue;
                IOrderedDictionary newValues = e.NewValues;
                if (value.IsNotNull())
                {
                    IEnumerable<PropertyInfo> properties = Reflector.GetProperties(value);
                    foreach (PropertyInfo item in properties)
                    {
                        string name = item.Name;
                        object valor = Reflector.GetPropertyValue(value, name);

                        if (item.CanWrite && TypeExtensions.IsValueType(item.PropertyType))
                        {
                            newValues.TrySetValue(name, valor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the candidate object from the stored item plus the edited values. The
        /// subscriber's ErrorMessage is appended to NodeError rather than replacing it.
        /// </summary>
        protected void RaiseDataValidating(TreeListNodeValidationEventArgs e)
        {
            if (DataValidating.IsNotNull())
            {
                object keyValue = e.Keys.TryGetValue(KeyFieldName);
                object value = GetNewNode(keyValue, e.NewValues);
                var args = new DataValidateEventArgs(keyValue, e.IsNewNode, value);

                DataValidating(this, args);
                e.NodeError += args.ErrorMessage;
            }
        }

        /// <summary>
        /// Only without DataSourceID: the built-in insert is cancelled and the editor is closed
        /// here. The key 0 is used to look for an existing item; when none matches, a new instance
        /// is created and its key property is set to 0, while the event itself receives a null key.
        /// </summary>
        protected void RaiseDataInserting(ASPxDataInsertingEventArgs e)
        {
            if (DataSourceID.IsEmpty())
            {
                e.Cancel = true;
                object value = GetNewNode(0, e.NewValues);

                if (DataInserting.IsNotNull())
                {
                    var args = new DataInsertEventArgs(null, value);
                    DataInserting(this, args);
                }

                if (HandlerEnabled)
                {
                    DataSourceHandler.Insert(value);
                }

                CancelEdit();
            }
        }

        /// <summary>
        /// Finds the stored item by key and clones it, then overwrites it with the non-null edited
        /// values. Subscribers and the handler therefore get a new object, not the stored instance.
        /// </summary>
        protected void RaiseDataUpdating(ASPxDataUpdatingEventArgs e)
        {
            if (DataSourceID.IsEmpty())
            {
                e.Cancel = true;
                object keyValue = e.Keys.TryGetValue(KeyFieldName);
                object value = GetNewNode(keyValue, e.NewValues);

                if (DataUpdating.IsNotNull())
                {
                    var args = new DataUpdateEventArgs(keyValue, value);
                    DataUpdating(this, args);
                }

                if (HandlerEnabled)
                {
                    DataSourceHandler.Update(value);
                }

                CancelEdit();
            }
        }

        /// <summary>
        /// A DataDeleting subscriber can set IsCancel to skip the handler delete. The editor is
        /// closed in either case.
        /// </summary>
        protected void RaiseDataDeleting(ASPxDataDeletingEventArgs e)
        {
            if (DataSourceID.IsEmpty())
            {
                e.Cancel = true;
                object keyValue = e.Keys.TryGetValue(KeyFieldName);
                object value = GetNodeValue(keyValue);
                bool cancel = false;

                if (DataDeleting.IsNotNull())
                {
                    var args = new DataDeleteEventArgs(keyValue, value);
                    DataDeleting(this, args);
                    cancel = args.IsCancel;
                }

                if (HandlerEnabled && !cancel)
                {
                    DataSourceHandler.Delete(value);
                }

                CancelEdit();
            }
        }

        /// <summary>
        /// The exact, case-sensitive name "SELECTEDIT" goes to DataSelecting, and every other
        /// command name goes to DataCommand.
        /// </summary>
        protected virtual void RaiseCustomCommand(int visibleIndex, object keyValue, string commandName)
        {
            if (commandName == "SELECTEDIT")
            {
                var selectArgs = new DataSelectEventArgs(visibleIndex, keyValue);
                if (DataSelecting.IsNotNull()) DataSelecting(this, selectArgs);
            }
            else
            {
                var args = new DataCommandEventArgs(visibleIndex, keyValue, commandName);
                if (DataCommand.IsNotNull()) DataCommand(this, args);
            }
        }

        #endregion

        /// <summary>
        /// Scans the handler's Select() result in order and returns the first item whose
        /// KeyFieldName value matches by WebControlHelper.CompareKeyValue. It returns null when
        /// nothing matches or the list has no items.
        /// </summary>
        public object GetNodeSource(object key)
        {
            object source = null;
            IEnumerable<object> list = DataSourceHandler.Select().CastAs<IEnumerable<object>>();
            if (list.HasItems()) source = list.FirstOrDefault(x => WebControlHelper.CompareKeyValue(ControlHelper.Eval(x, KeyFieldName), key));
            return source;
        }

        /// <summary>
        /// When the row type is known this returns a clone that has been through DataCreating, not
        /// the stored item itself.
        /// </summary>
        public object GetNodeValue(object keyValue)
        {
            return GetNewNode(keyValue, null);
        }

        public object GetNewNode(object keyValue, IDictionary newValues)
        {
            object oldObject = GetNodeSource(keyValue);
            return GetNewNode(keyValue, newValues, oldObject);
        }

        /// <summary>
        /// If no row type resolves, oldObject is returned as is and DataCreating is not raised.
        /// Otherwise, null edited values are skipped, so they leave the cloned value in place.
        /// Example: stored {Id=5, Name="A", Parent=1}, edits {Name:"B", Parent:null}, key 5 gives
        /// {Id=5, Name="B", Parent=1}.
        /// </summary>
        public object GetNewNode(object keyValue, IDictionary newValues, object oldObject)
        {
            object result = oldObject;
            Type type = GetRowType();

            if (type.IsNotNull())
            {
                result = oldObject.IsNotNull() ? oldObject.Clone() : Reflector.CreateInstance(type);

                if (newValues.IsNotNull())
                {
                    IEnumerable<object> keys = newValues.Keys.OfType<object>();
                    if (result.IsNotNull())
                    {
                        for (int i = 0; i < keys.Count(); i++)
                        {
                            // i always stays below Count(), so the string.Empty default is not
                            // reached here.
                            object key = keys.ElementAtOrDefault(i, string.Empty);
                            object item = newValues.TryGetValue(key);

                            if (item.IsNotNull())
                            {
                                string nam = keys.ElementAtOrDefault(i, string.Empty).ToString();
                                Reflector.SetPropertyValue(result, nam, item);
                            }
                        }
                    }
                }

                // Runs last, so keyValue overrides any key value that came in newValues.
                Reflector.SetPropertyValue(result, KeyFieldName, keyValue);
                RaiseDataCreating(keyValue, result);
            }

            return result;
        }

        #endregion

        #region Asp Methods

        #region Events

        protected void TreeList_NodeValidating(object sender, TreeListNodeValidationEventArgs e)
        {
            RaiseDataValidating(e);
        }

        protected void TreeList_NodeInserting(object sender, ASPxDataInsertingEventArgs e)
        {
            RaiseDataInserting(e);
        }

        protected void TreeList_NodeUpdating(object sender, ASPxDataUpdatingEventArgs e)
        {
            RaiseDataUpdating(e);
        }

        protected void TreeList_NodeDeleting(object sender, ASPxDataDeletingEventArgs e)
        {
            RaiseDataDeleting(e);
        }

        /// <summary>
        /// Edited values for enum-typed properties of the row type are converted to that enum type.
        /// Values for other properties, or for names the type does not have, pass through
        /// unchanged.
        /// </summary>
        protected void TreeList_ParseValue(object sender, ASPxParseValueEventArgs e)
        {
            Type type = GetRowType();
            if (type.IsNotNull())
            {
                PropertyInfo property = Reflector.GetProperty(type, e.FieldName);
                if (property.IsNotNull() && property.PropertyType.IsEnum)
                {
                    e.Value = ConvertHelper.ConvertToType(e.Value, property.PropertyType);
                }
            }
        }

        /// <summary>
        /// Disables the editor for columns whose EditFormSettings.Visible is False. Combo columns
        /// rebind their items into each editor and add the column's default item, and spin columns
        /// apply their precision and negative-number setting.
        /// </summary>
        protected void TreeList_CellEditorInitialize(object sender, TreeListColumnEditorEventArgs e)
        {
            if (e.Column.EditFormSettings.Visible == DefaultBoolean.False) e.Editor.Enabled = false;

            var column = e.Column.CastAs<TreeDataComboBoxColumn>();
            if (column.IsNotNull())
            {
                column.DataBind();
                var editor = e.Editor.CastAs<ASPxComboBox>();
                editor.DataSource = column.PropertiesComboBox.DataSource;
                editor.DataBind();
                editor.AddDefaultItem(column.DefaultItem);
            }

            var column2 = e.Column.CastAs<TreeDataSpinEditColumn>();
            if (column2.IsNotNull())
            {
                ASPxSpinEdit editor = e.Editor.CastAs<ASPxSpinEdit>();
                editor.SetPrecision(column2.Precision, column2.AllowNegative);
            }
        }

        protected void TreeList_InitNewNode(object sender, ASPxDataInitNewRowEventArgs e)
        {
            RaiseDataIniting(e);
        }

        /// <summary>
        /// A DataCommandCreated subscriber can hide a node's command buttons by setting Visible to
        /// false, which clears the cell's controls.
        /// </summary>
        protected void TreeList_HtmlCommandCellPrepared(object sender, TreeListHtmlCommandCellEventArgs e)
        {
            var enabled = ClientEnabled;

            var commandColumn = e.Column.CastAs<TreeCommandColumn>();
            if (commandColumn.IsNotNull())
            {
                if (DataCommandCreated.IsNotNull())
                {
                    var args = new DataCommandCreatedEventArgs(e.Level, e.NodeKey, commandColumn);
                    DataCommandCreated(this, args);

                    if (!args.Visible)
                    {
                        e.Cell.Controls.Clear();
                    }

                    enabled = enabled && args.Enabled;
                }
            }
        }

        /// <summary>
        /// DataCellCreated runs once per cell, and each run does a key lookup and clone through
        /// GetNodeValue. Enum values are shown with the column's DisplayFormatString when one is
        /// set, and HTML-encoded.
        /// </summary>
        protected void TreeList_HtmlDataCellPrepared(object sender, TreeListHtmlDataCellEventArgs e)
        {
            if (DataCellCreated.IsNotNull())
            {
                object value = GetNodeValue(e.NodeKey);
                var args = new DataCellCreatedEventArgs(e.Level, e.NodeKey, e.Cell, e.Column, e.CellValue, value);
                DataCellCreated(this, args);
            }

            if (e.CellValue.IsNotNull() && e.CellValue.GetType().IsEnum)
            {
                string format = e.Column.PropertiesEdit.IsNotNull() ? e.Column.PropertiesEdit.DisplayFormatString : string.Empty;
                e.Cell.Text = HttpUtility.HtmlEncode(format.IsNotEmpty() ? e.CellValue.ParseToString(format) : e.CellValue.ParseToString());
            }

            // Text columns overwrite the cell text again, including any enum text set above.
            if (e.Column.IsOfType<TreeDataTextColumn>())
            {
                var column = e.Column.CastAs<TreeDataTextColumn>();

                string valor = e.CellValue.ParseToString();
                int maxLength = column.PropertiesTextEdit.IsNotNull() ? column.PropertiesTextEdit.MaxLength : 0;

                // Example: with MaxLength 5 and a 9-character value, the full value goes into the
                // tooltip and the shown text is Truncate(5) followed by "...". A MaxLength of 0 or
                // no PropertiesTextEdit disables truncation.
                if (maxLength > 0 && maxLength < valor.Length)
                {
                    e.Cell.ToolTip = valor;
                    valor = valor.Truncate(maxLength) + "...";
                }

                e.Cell.Text = HttpUtility.HtmlEncode(valor);
            }
        }

        /// <summary>
        /// Only data rows raise DataRowCreated, with the object built for that node's key.
        /// </summary>
        protected void TreeList_HtmlRowPrepared(object sender, TreeListHtmlRowEventArgs e)
        {
            if (e.RowKind == TreeListRowKind.Data)
            {
                if (DataRowCreated.IsNotNull())
                {
                    object value = GetNodeValue(e.NodeKey);
                    var args = new DataRowCreatedEventArgs(e.Level, e.NodeKey, e.Row, value);
                    DataRowCreated(this, args);
                }
            }
        }

        #endregion

        #endregion
    }
}
