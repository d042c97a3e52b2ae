// Small working stand-in for the DevExpress ASP.NET controls' shared pieces (DevExpress.Utils,
// DevExpress.Data, DevExpress.Web.ASPxClasses: the base web control, appearance settings, client-side
// event holders and the client-script plumbing), written from the callers in this repository.
// It is not the maker's code: only the members the callers touch exist, and appearance settings are
// plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Utils
{
    /// <summary>Three-state boolean used by appearance and edit-form settings.</summary>
    public enum DefaultBoolean { True = 0, False = 1, Default = 2 }
}

namespace DevExpress.Data
{
    /// <summary>Aggregate computed by a summary item.</summary>
    public enum SummaryItemType { Sum = 0, Min = 1, Max = 2, Count = 3, Custom = 4, Average = 5, None = 6 }

    /// <summary>Sort direction of a column.</summary>
    public enum ColumnSortOrder { None = 0, Ascending = 1, Descending = 2 }
}

namespace DevExpress.Web
{
    /// <summary>Marks the stand-in assembly; the namespace itself is imported by callers.</summary>
    public static class StandInInfo
    {
        public const string Description = "Small working stand-in for the DevExpress ASP.NET web controls, written from the callers.";
    }
}

namespace DevExpress.Web.ASPxClasses
{
    public enum AnimationType { None = 0, Fade = 1, Slide = 2, Auto = 3 }
    public enum CloseAction { None = 0, CloseButton = 1, OuterMouseClick = 2, MouseOut = 3 }
    public enum DragElement { Header = 0, Window = 1 }
    public enum PopupHorizontalAlign { NotSet = 0, WindowCenter = 1, LeftSides = 2, RightSides = 3, Center = 4, OutsideLeft = 5, OutsideRight = 6 }
    public enum PopupVerticalAlign { NotSet = 0, WindowCenter = 1, TopSides = 2, BottomSides = 3, Middle = 4, Above = 5, Below = 6 }

    /// <summary>Inner spacing of an element (appearance only).</summary>
    public class Paddings
    {
        public Unit Padding { get; set; }
        public Unit PaddingLeft { get; set; }
        public Unit PaddingTop { get; set; }
        public Unit PaddingRight { get; set; }
        public Unit PaddingBottom { get; set; }

        internal void AddTo(CssStyleCollection style)
        {
            if (!Padding.IsEmpty) style["padding"] = Padding.ToString(CultureInfo.InvariantCulture);
            if (!PaddingLeft.IsEmpty) style["padding-left"] = PaddingLeft.ToString(CultureInfo.InvariantCulture);
            if (!PaddingTop.IsEmpty) style["padding-top"] = PaddingTop.ToString(CultureInfo.InvariantCulture);
            if (!PaddingRight.IsEmpty) style["padding-right"] = PaddingRight.ToString(CultureInfo.InvariantCulture);
            if (!PaddingBottom.IsEmpty) style["padding-bottom"] = PaddingBottom.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Border settings of an element (appearance only).</summary>
    public class Border
    {
        public BorderStyle BorderStyle { get; set; }
        public Color BorderColor { get; set; }
        public Unit BorderWidth { get; set; }

        internal void AddTo(CssStyleCollection style)
        {
            if (BorderStyle != BorderStyle.NotSet) style["border-style"] = BorderStyle.ToString().ToLowerInvariant();
            if (!BorderColor.IsEmpty) style["border-color"] = ColorTranslator.ToHtml(BorderColor);
            if (!BorderWidth.IsEmpty) style["border-width"] = BorderWidth.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Appearance settings of a part of a control. Built on System.Web's TableItemStyle; Wrap is the
    /// three-state DefaultBoolean the callers assign.
    /// </summary>
    public class AppearanceStyleBase : TableItemStyle
    {
        private Paddings _paddings;
        private Border _border;

        public new DevExpress.Utils.DefaultBoolean Wrap
        {
            get { return _wrap; }
            set { _wrap = value; if (value != DevExpress.Utils.DefaultBoolean.Default) base.Wrap = value == DevExpress.Utils.DefaultBoolean.True; }
        }
        private DevExpress.Utils.DefaultBoolean _wrap = DevExpress.Utils.DefaultBoolean.Default;

        public Paddings Paddings { get { return _paddings ?? (_paddings = new Paddings()); } }
        public Border Border { get { return _border ?? (_border = new Border()); } }
        public string Cursor { get; set; }
        public DevExpress.Utils.DefaultBoolean Enabled { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public Unit Spacing { get; set; }

        /// <summary>Writes this style's CSS onto a target collection (only the set parts).</summary>
        internal void ApplyTo(CssStyleCollection target, IUrlResolutionService resolver)
        {
            if (IsEmpty && _paddings == null && _border == null && string.IsNullOrEmpty(Cursor)) return;
            CssStyleCollection css = GetStyleAttributes(resolver);
            foreach (string key in css.Keys) target[key] = css[key];
            if (HorizontalAlign != HorizontalAlign.NotSet) target["text-align"] = HorizontalAlign.ToString().ToLowerInvariant();
            if (VerticalAlign != VerticalAlign.NotSet) target["vertical-align"] = VerticalAlign.ToString().ToLowerInvariant();
            if (_wrap == DevExpress.Utils.DefaultBoolean.False) target["white-space"] = "nowrap";
            if (_paddings != null) _paddings.AddTo(target);
            if (_border != null) _border.AddTo(target);
            if (!string.IsNullOrEmpty(Cursor)) target["cursor"] = Cursor;
        }

        internal void ApplyTo(WebControl control)
        {
            if (!string.IsNullOrEmpty(CssClass)) control.CssClass = (control.CssClass + " " + CssClass).Trim();
            ApplyTo(control.Style, control);
        }
    }

    public class AppearanceStyle : AppearanceStyleBase { }
    public class AppearanceItemStyle : AppearanceStyle { }
    public class EditorStyles : AppearanceStyle { }

    /// <summary>An image reference (URL plus tooltip and size).</summary>
    public class ImageProperties
    {
        public string Url { get; set; }
        public string ToolTip { get; set; }
        public string AlternateText { get; set; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        public bool IsEmpty { get { return string.IsNullOrEmpty(Url); } }
    }

    /// <summary>
    /// Client-side event handlers of a control. Each handler is a JavaScript expression (a function
    /// literal or the name of a global function) kept in the owner's ViewState so it survives
    /// postbacks; the client shim calls it with (s, e).
    /// </summary>
    public class ClientSideEventsBase
    {
        private readonly Func<StateBag> _state;
        private readonly Dictionary<string, string> _local = new Dictionary<string, string>();

        public ClientSideEventsBase() { }
        internal ClientSideEventsBase(Func<StateBag> state) { _state = state; }

        protected string GetEventHandler(string name)
        {
            if (_state != null) return (string)_state()["CSE." + name] ?? string.Empty;
            string v; return _local.TryGetValue(name, out v) ? v : string.Empty;
        }

        protected void SetEventHandler(string name, string value)
        {
            if (_state != null) _state()["CSE." + name] = value;
            else _local[name] = value;
        }

        public string Init { get { return GetEventHandler("Init"); } set { SetEventHandler("Init", value); } }

        /// <summary>The handlers that are set, as name → script.</summary>
        internal IDictionary<string, string> GetHandlers()
        {
            var result = new Dictionary<string, string>();
            if (_state != null)
            {
                foreach (string key in _state().Keys)
                    if (key.StartsWith("CSE.", StringComparison.Ordinal))
                    {
                        var v = _state()[key] as string;
                        if (!string.IsNullOrEmpty(v)) result[key.Substring(4)] = v;
                    }
            }
            else
            {
                foreach (var kv in _local) if (!string.IsNullOrEmpty(kv.Value)) result[kv.Key] = kv.Value;
            }
            return result;
        }
    }

    /// <summary>Client events of plain controls (Init and Click are the ones the callers set).</summary>
    public class ClientSideEvents : ClientSideEventsBase
    {
        public ClientSideEvents() { }
        internal ClientSideEvents(Func<StateBag> state) : base(state) { }
        public string Click { get { return GetEventHandler("Click"); } set { SetEventHandler("Click", value); } }
        public string CloseButtonClick { get { return GetEventHandler("CloseButtonClick"); } set { SetEventHandler("CloseButtonClick", value); } }
        public string Shown { get { return GetEventHandler("Shown"); } set { SetEventHandler("Shown", value); } }
        public string PopUp { get { return GetEventHandler("PopUp"); } set { SetEventHandler("PopUp", value); } }
        public string CloseUp { get { return GetEventHandler("CloseUp"); } set { SetEventHandler("CloseUp", value); } }
        public string TabClick { get { return GetEventHandler("TabClick"); } set { SetEventHandler("TabClick", value); } }
        public string ActiveTabChanged { get { return GetEventHandler("ActiveTabChanged"); } set { SetEventHandler("ActiveTabChanged", value); } }
        public string ItemClick { get { return GetEventHandler("ItemClick"); } set { SetEventHandler("ItemClick", value); } }
        public string BeginCallback { get { return GetEventHandler("BeginCallback"); } set { SetEventHandler("BeginCallback", value); } }
        public string EndCallback { get { return GetEventHandler("EndCallback"); } set { SetEventHandler("EndCallback", value); } }
        public string CallbackComplete { get { return GetEventHandler("CallbackComplete"); } set { SetEventHandler("CallbackComplete", value); } }
    }

    /// <summary>
    /// Base of the stand-in's own controls (System.Web WebControl underneath): client instance name,
    /// client enabled/visible state, appearance-only settings and the client object the shim creates.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public abstract class ASPxWebControl : WebControl
    {
        private Border _border;
        private Paddings _paddings;

        protected ASPxWebControl() { }
        protected ASPxWebControl(HtmlTextWriterTag tag) : base(tag) { }

        /// <summary>Name of the global client object (the ClientID is used as well).</summary>
        public string ClientInstanceName
        {
            get { return (string)ViewState["ClientInstanceName"] ?? string.Empty; }
            set { ViewState["ClientInstanceName"] = value; }
        }

        /// <summary>False renders the control disabled on the client; its server value is kept.</summary>
        public virtual bool ClientEnabled
        {
            get { object o = ViewState["ClientEnabled"]; return o == null || (bool)o; }
            set { ViewState["ClientEnabled"] = value; }
        }

        /// <summary>False renders the control hidden on the client (it is still rendered).</summary>
        public bool ClientVisible
        {
            get { object o = ViewState["ClientVisible"]; return o == null || (bool)o; }
            set { ViewState["ClientVisible"] = value; }
        }

        /// <summary>
        /// DevExpress turns its built-in default styles off when this is false; in this stub it is
        /// a plain stored value, and nothing in the rendering here reads it.
        /// </summary>
        public bool EnableDefaultAppearance { get; set; } = true;
        public bool EnableClientSideAPI { get; set; } = true;
        public bool EnableTheming2 { get; set; }
        public string Cursor { get; set; }
        /// <summary>
        /// DevExpress applies the styles of the named theme to the control; here the name is only
        /// stored, and nothing in the rendering here reads it.
        /// </summary>
        public string Theme { get; set; }
        public Border Border { get { return _border ?? (_border = new Border()); } }
        public Paddings Paddings { get { return _paddings ?? (_paddings = new Paddings()); } }

        /// <summary>Type name handed to the client shim.</summary>
        protected virtual string ClientTypeName { get { return "Control"; } }

        /// <summary>Client-side events to hand to the shim, or null.</summary>
        protected virtual ClientSideEventsBase GetClientSideEventsBase() { return null; }

        /// <summary>Extra settings for the client object.</summary>
        protected virtual void AddClientConfig(IDictionary<string, object> config) { }

        /// <summary>True when the control is enabled on the server and the client.</summary>
        protected bool IsClientEnabled { get { return IsEnabled && ClientEnabled; } }

        internal StateBag State { get { return ViewState; } }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientScriptHelper.RegisterClientObject(this, ClientTypeName, ClientInstanceName, GetClientSideEventsBase(), AddClientConfig);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (_border != null) _border.AddTo(Style);
            if (_paddings != null) _paddings.AddTo(Style);
            if (!string.IsNullOrEmpty(Cursor)) Style["cursor"] = Cursor;
            if (!ClientVisible) Style["display"] = "none";
            base.AddAttributesToRender(writer);
        }

        /// <summary>True while the page is being designed (never, at run time).</summary>
        protected internal bool IsDesignMode() { return DesignMode; }
    }

    /// <summary>
    /// Client-script plumbing shared by every stand-in control: the JavaScript shim (embedded in this
    /// assembly, written once into the page) and one client object per control.
    /// </summary>
    public static class ClientScriptHelper
    {
        private static string _shim;

        /// <summary>The text of the embedded client shim.</summary>
        public static string ShimScript
        {
            get
            {
                if (_shim == null)
                {
                    using (var s = typeof(ClientScriptHelper).Assembly.GetManifestResourceStream("DevExpress.Web.Scripts.dx-shim.js"))
                    using (var r = new StreamReader(s, Encoding.UTF8))
                        _shim = r.ReadToEnd();
                }
                return _shim;
            }
        }

        /// <summary>Makes sure the page has the shim and __doPostBack.</summary>
        public static void RegisterShim(Control control)
        {
            var page = control.Page;
            if (page == null) return;
            page.ClientScript.GetPostBackEventReference(control, string.Empty);
            if (ScriptManager.GetCurrent(page) != null)
                ScriptManager.RegisterClientScriptBlock(control, typeof(ClientScriptHelper), "dxShim", ShimScript, true);
            else
                page.ClientScript.RegisterClientScriptBlock(typeof(ClientScriptHelper), "dxShim", ShimScript, true);
        }

        /// <summary>Registers a startup script (through the ScriptManager when the page has one, so partial updates run it).</summary>
        public static void RegisterStartupScript(Control control, string key, string script)
        {
            var page = control.Page;
            if (page == null) return;
            if (ScriptManager.GetCurrent(page) != null)
                ScriptManager.RegisterStartupScript(control, typeof(ClientScriptHelper), key, script, true);
            else
                page.ClientScript.RegisterStartupScript(typeof(ClientScriptHelper), key, script, true);
        }

        /// <summary>Registers the startup script that creates the control's client object.</summary>
        public static void RegisterClientObject(Control control, string type, string clientInstanceName,
            ClientSideEventsBase events, Action<IDictionary<string, object>> addConfig)
        {
            if (control.Page == null) return;
            RegisterShim(control);
            var config = new Dictionary<string, object>();
            config["type"] = type;
            config["id"] = control.ClientID;
            config["uid"] = control.UniqueID;
            if (!string.IsNullOrEmpty(clientInstanceName)) config["name"] = clientInstanceName;
            if (addConfig != null) addConfig(config);
            var sb = new StringBuilder();
            sb.Append("dxShim.init(");
            WriteJson(sb, config);
            if (events != null)
            {
                var handlers = events.GetHandlers();
                if (handlers.Count > 0)
                {
                    sb.Append(",{");
                    bool first = true;
                    foreach (var h in handlers)
                    {
                        if (!first) sb.Append(',');
                        first = false;
                        WriteString(sb, h.Key);
                        // Handlers are resolved lazily, so a named function from a script loaded
                        // later is still found.
                        sb.Append(":function(){return (").Append(h.Value).Append(");}");
                    }
                    sb.Append('}');
                }
            }
            sb.Append(");");
            RegisterStartupScript(control, "dxObj_" + control.ClientID, sb.ToString());
        }

        /// <summary>A postback call for the control with the given argument.</summary>
        public static string PostBack(Control control, string argument)
        {
            return "__doPostBack(" + JsString(control.UniqueID) + "," + JsString(argument) + ")";
        }

        public static string JsString(string value)
        {
            var sb = new StringBuilder();
            WriteString(sb, value);
            return sb.ToString();
        }

        internal static void WriteJson(StringBuilder sb, object value)
        {
            if (value == null) { sb.Append("null"); return; }
            if (value is string) { WriteString(sb, (string)value); return; }
            if (value is bool) { sb.Append((bool)value ? "true" : "false"); return; }
            if (value is DateTime) { WriteString(sb, ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)); return; }
            if (value is Enum) { WriteString(sb, value.ToString()); return; }
            if (value is IConvertible && !(value is char))
            {
                var tc = Type.GetTypeCode(value.GetType());
                if (tc >= TypeCode.SByte && tc <= TypeCode.Decimal) { sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture)); return; }
            }
            var dict = value as IDictionary<string, object>;
            if (dict != null)
            {
                sb.Append('{');
                bool first = true;
                foreach (var kv in dict)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    WriteString(sb, kv.Key);
                    sb.Append(':');
                    WriteJson(sb, kv.Value);
                }
                sb.Append('}');
                return;
            }
            var list = value as IEnumerable;
            if (list != null)
            {
                sb.Append('[');
                bool first = true;
                foreach (var item in list)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    WriteJson(sb, item);
                }
                sb.Append(']');
                return;
            }
            WriteString(sb, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s ?? string.Empty)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '<': sb.Append("\\u003c"); break;
                    case '>': sb.Append("\\u003e"); break;
                    case '\'': sb.Append("\\u0027"); break;
                    default:
                        if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c); else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }

    /// <summary>Renders another control at its own place in the tree (puts an edit form inside a table row).</summary>
    public sealed class RenderProxy : Control
    {
        private readonly Control _target;
        public RenderProxy(Control target) { _target = target; }
        protected override void Render(HtmlTextWriter writer) { _target.RenderControl(writer); }
    }

    /// <summary>A row that supplies its own field values (used by criteria evaluation).</summary>
    public interface IFieldValueProvider { object GetFieldValue(string fieldName); }

    /// <summary>Reads field values from data items (objects, DataRowView, dictionaries).</summary>
    public static class DataItemHelper
    {
        public static object GetValue(object item, string fieldName)
        {
            if (item == null || string.IsNullOrEmpty(fieldName)) return null;
            var provider = item as IFieldValueProvider;
            if (provider != null) return provider.GetFieldValue(fieldName);
            var rowView = item as System.Data.DataRowView;
            if (rowView != null)
                return rowView.Row.Table.Columns.Contains(fieldName) ? Normalize(rowView[fieldName]) : null;
            var row = item as System.Data.DataRow;
            if (row != null) return row.Table.Columns.Contains(fieldName) ? Normalize(row[fieldName]) : null;
            var dict = item as IDictionary;
            if (dict != null) return dict.Contains(fieldName) ? dict[fieldName] : null;
            object current = item;
            foreach (var part in fieldName.Split('.'))
            {
                if (current == null) return null;
                var prop = TypeDescriptor.GetProperties(current).Find(part, true);
                if (prop == null) return null;
                current = prop.GetValue(current);
            }
            return current;
        }

        private static object Normalize(object value) { return value == DBNull.Value ? null : value; }

        /// <summary>Turns a data source (a DataSet's first table, IListSource, IEnumerable) into a list of items.</summary>
        public static List<object> ToList(object dataSource)
        {
            var result = new List<object>();
            var set = dataSource as System.Data.DataSet;
            if (set != null) dataSource = set.Tables.Count > 0 ? set.Tables[0] : null;
            if (dataSource == null) return result;
            var listSource = dataSource as IListSource;
            if (listSource != null) dataSource = listSource.GetList();
            var table = dataSource as System.Data.DataTable;
            if (table != null) dataSource = table.DefaultView;
            var enumerable = dataSource as IEnumerable;
            if (enumerable == null || dataSource is string) { result.Add(dataSource); return result; }
            foreach (var item in enumerable) result.Add(item);
            return result;
        }

        /// <summary>Selects the data of a data source control named by id, searching up the naming containers.</summary>
        public static IEnumerable SelectFromDataSourceID(Control owner, string dataSourceID, string dataMember)
        {
            Control found = null;
            for (Control container = owner.NamingContainer; container != null && found == null; container = container.NamingContainer)
                found = container.FindControl(dataSourceID);
            if (found == null && owner.Page != null) found = owner.Page.FindControl(dataSourceID);
            var dataSource = found as IDataSource;
            if (dataSource == null) throw new HttpException("The data source '" + dataSourceID + "' of '" + owner.ID + "' was not found or is not an IDataSource.");
            IEnumerable data = null;
            var view = dataSource.GetView(dataMember ?? string.Empty);
            view.Select(DataSourceSelectArguments.Empty, d => { data = d; });
            return data;
        }

        /// <summary>Converts a value to a type (null and "" give null; invariant culture first).</summary>
        public static object ConvertTo(object value, Type type)
        {
            if (type == null || value == null) return value;
            if (value is string && ((string)value).Length == 0 && type != typeof(string)) return null;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            try
            {
                if (target.IsEnum)
                    return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
                if (target == typeof(Guid)) return new Guid(value.ToString());
                if (target == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
                if (value is string)
                {
                    var s = (string)value;
                    try { return Convert.ChangeType(s, target, CultureInfo.InvariantCulture); }
                    catch (FormatException) { return Convert.ChangeType(s, target, CultureInfo.CurrentCulture); }
                }
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (Exception) { return null; }
        }

        /// <summary>Equality of two keys/values, tolerant of type differences (5 == "5").</summary>
        public static bool ValuesEqual(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null;
            if (a.Equals(b)) return true;
            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        /// <summary>Formats a value with a DevExpress-style format string ("{0:N2}" or "N2").</summary>
        public static string Format(object value, string format)
        {
            if (value == null) return string.Empty;
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            try
            {
                if (format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, value);
                var f = value as IFormattable;
                return f != null ? f.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
            }
            catch (FormatException) { return Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        /// <summary>Keeps a value only if it can go into ViewState (primitives, strings, dates, enums, Guids).</summary>
        internal static object Storable(object value)
        {
            if (value == null || value is string || value is DateTime || value is Guid || value is Enum || value is TimeSpan) return value;
            var tc = Type.GetTypeCode(value.GetType());
            if (tc != TypeCode.Object && tc != TypeCode.DBNull && tc != TypeCode.Empty) return value;
            return null;
        }
    }
}

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>
    /// Base of the column classes of the grid and the tree list. Columns are state-managed, so a
    /// column added in code keeps its settings across postbacks.
    /// </summary>
    public abstract class WebColumnBase : IStateManager
    {
        private StateBag _viewState;
        private bool _tracking;

        protected StateBag ViewState
        {
            get
            {
                if (_viewState == null) { _viewState = new StateBag(); if (_tracking) ((IStateManager)_viewState).TrackViewState(); }
                return _viewState;
            }
        }

        public string Name { get { return (string)ViewState["Name"] ?? string.Empty; } set { ViewState["Name"] = value; } }
        public string Caption { get { return (string)ViewState["Caption"] ?? string.Empty; } set { ViewState["Caption"] = value; } }
        public string ToolTip { get { return (string)ViewState["ToolTip"] ?? string.Empty; } set { ViewState["ToolTip"] = value; } }
        public virtual bool Visible { get { object o = ViewState["Visible"]; return o == null || (bool)o; } set { ViewState["Visible"] = value; } }
        public Unit Width { get { object o = ViewState["Width"]; return o == null ? Unit.Empty : (Unit)o; } set { ViewState["Width"] = value; } }
        /// <summary>Position among the shown columns (defaults to the position in the collection; -1 hides).</summary>
        public int VisibleIndex { get { object o = ViewState["VisibleIndex"]; return o == null ? Index : (int)o; } set { ViewState["VisibleIndex"] = value; } }
        public int Index { get; internal set; }

        /// <summary>True when the column is shown (Visible, and VisibleIndex not set to -1).</summary>
        internal bool IsShown { get { object o = ViewState["VisibleIndex"]; return Visible && (o == null || (int)o >= 0); } }

        /// <summary>True while the page is being designed (never, at run time).</summary>
        public bool IsDesignMode() { return false; }

        bool IStateManager.IsTrackingViewState { get { return _tracking; } }
        void IStateManager.LoadViewState(object state) { if (state != null) ((IStateManager)ViewState).LoadViewState(state); }
        object IStateManager.SaveViewState() { return _viewState == null ? null : ((IStateManager)_viewState).SaveViewState(); }
        void IStateManager.TrackViewState() { _tracking = true; if (_viewState != null) ((IStateManager)_viewState).TrackViewState(); }

        internal void SetDirty() { if (_viewState != null) _viewState.SetDirty(true); }

        public override string ToString() { return string.IsNullOrEmpty(Caption) ? GetType().Name : Caption; }
    }

    /// <summary>
    /// A state-managed list of columns. Columns declared in markup keep their own state; once the
    /// list is changed in code after tracking began, the whole list is saved with each column's
    /// type, and rebuilt from it on the next postback.
    /// </summary>
    public class WebColumnCollection<T> : IList, IStateManager, IEnumerable<T> where T : WebColumnBase
    {
        private readonly List<T> _items = new List<T>();
        private bool _tracking;
        private bool _saveAll;
        private readonly Action _changed;

        internal WebColumnCollection(Action changed) { _changed = changed; }

        public int Count { get { return _items.Count; } }
        public T this[int index] { get { return _items[index]; } }
        public T this[string name]
        {
            get
            {
                foreach (var c in _items)
                    if (c.Name == name || c.Caption == name || (c is IFieldNameColumn && ((IFieldNameColumn)c).FieldName == name)) return c;
                return null;
            }
        }

        public void Add(T column) { Insert(_items.Count, column); }
        public void Insert(int index, T column)
        {
            _items.Insert(index, column);
            if (_tracking) { ((IStateManager)column).TrackViewState(); column.SetDirty(); _saveAll = true; }
            Renumber();
        }
        public void Remove(T column) { if (_items.Remove(column)) { if (_tracking) _saveAll = true; Renumber(); } }
        public void RemoveAt(int index) { _items.RemoveAt(index); if (_tracking) _saveAll = true; Renumber(); }
        public void Clear() { _items.Clear(); if (_tracking) _saveAll = true; Renumber(); }
        public int IndexOf(T column) { return _items.IndexOf(column); }
        public bool Contains(T column) { return _items.Contains(column); }

        private void Renumber()
        {
            for (int i = 0; i < _items.Count; i++) _items[i].Index = i;
            if (_changed != null) _changed();
        }

        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }

        #region IList (lets the page parser add columns declared in markup)
        object IList.this[int index] { get { return _items[index]; } set { _items[index] = (T)value; Renumber(); } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { Add((T)value); return _items.Count - 1; }
        bool IList.Contains(object value) { return value is T && _items.Contains((T)value); }
        int IList.IndexOf(object value) { return value is T ? _items.IndexOf((T)value) : -1; }
        void IList.Insert(int index, object value) { Insert(index, (T)value); }
        void IList.Remove(object value) { if (value is T) Remove((T)value); }
        int ICollection.Count { get { return _items.Count; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        #endregion

        #region IStateManager
        bool IStateManager.IsTrackingViewState { get { return _tracking; } }
        void IStateManager.TrackViewState()
        {
            _tracking = true;
            foreach (IStateManager c in _items) c.TrackViewState();
        }
        object IStateManager.SaveViewState()
        {
            if (_saveAll)
            {
                var types = new string[_items.Count];
                var states = new object[_items.Count];
                for (int i = 0; i < _items.Count; i++)
                {
                    types[i] = _items[i].GetType().AssemblyQualifiedName;
                    _items[i].SetDirty();
                    states[i] = ((IStateManager)_items[i]).SaveViewState();
                }
                return new Triplet("all", types, states);
            }
            var own = new object[_items.Count];
            bool any = false;
            for (int i = 0; i < _items.Count; i++) { own[i] = ((IStateManager)_items[i]).SaveViewState(); any |= own[i] != null; }
            return any ? new Pair("each", own) : null;
        }
        void IStateManager.LoadViewState(object state)
        {
            var all = state as Triplet;
            if (all != null)
            {
                _items.Clear();
                var types = (string[])all.Second;
                var states = (object[])all.Third;
                for (int i = 0; i < types.Length; i++)
                {
                    var type = Type.GetType(types[i], false);
                    if (type == null) continue;
                    var column = (T)Activator.CreateInstance(type);
                    ((IStateManager)column).LoadViewState(states[i]);
                    _items.Add(column);
                }
                _saveAll = true;
                Renumber();
                return;
            }
            var each = state as Pair;
            if (each != null)
            {
                var own = (object[])each.Second;
                for (int i = 0; i < own.Length && i < _items.Count; i++)
                    if (own[i] != null) ((IStateManager)_items[i]).LoadViewState(own[i]);
            }
        }
        #endregion
    }

    /// <summary>Implemented by columns that show a data field.</summary>
    public interface IFieldNameColumn { string FieldName { get; } }
}
