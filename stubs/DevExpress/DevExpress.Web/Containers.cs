// Small working stand-in for the DevExpress ASP.NET container and navigation controls
// (ASPxPopupControl, ASPxRoundPanel, ASPxPanel, ASPxLoadingPanel, ASPxTabControl, ASPxMenu,
// ASPxCallback, ASPxPager, ASPxScheduler), written from the callers in this repository. It is not the
// maker's code. Panels are System.Web Panels; the popup's client-side shown/hidden state is posted
// back so ShowOnPageLoad follows what the user did.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;

namespace DevExpress.Web.ASPxClasses
{
    /// <summary>Container for content declared in markup inside a panel's PanelCollection.</summary>
    public class PanelContent : Control { }

    /// <summary>
    /// A System.Web Panel that takes markup children directly; wrapper tags such as
    /// &lt;PanelCollection&gt; or &lt;ContentCollection&gt; are dropped.
    /// </summary>
    public abstract class ASPxPanelBase : Panel
    {
        private static readonly Regex Wrapper = new Regex(@"^\s*(</?(PanelCollection|ContentCollection)\s*>\s*)+$", RegexOptions.IgnoreCase);
        private ClientSideEvents _clientSideEvents;

        public string ClientInstanceName { get { return (string)ViewState["ClientInstanceName"] ?? string.Empty; } set { ViewState["ClientInstanceName"] = value; } }
        public bool ClientVisible { get { object o = ViewState["ClientVisible"]; return o == null || (bool)o; } set { ViewState["ClientVisible"] = value; } }
        public bool ClientEnabled { get { object o = ViewState["ClientEnabled"]; return o == null || (bool)o; } set { ViewState["ClientEnabled"] = value; } }
        public ClientSideEvents ClientSideEvents { get { return _clientSideEvents ?? (_clientSideEvents = new ClientSideEvents(() => ViewState)); } }
        public Paddings ContentPaddings { get; } = new Paddings();
        public Paddings Paddings { get; } = new Paddings();
        public Border Border { get; } = new Border();
        public bool EnableDefaultAppearance { get; set; } = true;
        public bool EnableAnimation { get; set; }
        public string Cursor { get; set; }

        protected override void AddParsedSubObject(object obj)
        {
            var literal = obj as LiteralControl;
            if (literal != null && Wrapper.IsMatch(literal.Text)) return;
            base.AddParsedSubObject(obj);
        }

        protected virtual string ClientTypeName { get { return "Panel"; } }
        protected virtual void AddClientConfig(IDictionary<string, object> config) { }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientScriptHelper.RegisterClientObject(this, ClientTypeName, ClientInstanceName, ClientSideEvents, AddClientConfig);
        }

        protected void WriteOuterAttributes(HtmlTextWriter writer, string cssClass)
        {
            Border.AddTo(Style);
            Paddings.AddTo(Style);
            if (!string.IsNullOrEmpty(Cursor)) Style["cursor"] = Cursor;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, (cssClass + " " + CssClass).Trim());
            if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString(CultureInfo.InvariantCulture));
            if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString(CultureInfo.InvariantCulture));
            if (!BackColor.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(BackColor));
            foreach (string key in Style.Keys) writer.AddStyleAttribute(key, Style[key]);
        }

        protected void RenderContent(HtmlTextWriter writer)
        {
            var css = new CssStyleCollection2();
            ContentPaddings.AddTo(css.Styles);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxContent");
            foreach (string key in css.Styles.Keys) writer.AddStyleAttribute(key, css.Styles[key]);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderChildren(writer);
            writer.RenderEndTag();
        }

        /// <summary>A free-standing CSS collection (System.Web's has no public constructor).</summary>
        protected sealed class CssStyleCollection2
        {
            private readonly WebControl _holder = new WebControl(HtmlTextWriterTag.Div);
            public CssStyleCollection Styles { get { return _holder.Style; } }
        }
    }
}

namespace DevExpress.Web.ASPxPopupControl
{
    /// <summary>Container for popup content declared in markup.</summary>
    public class PopupControlContentControl : Control { }

    /// <summary>
    /// Popup window: a fixed, centred box (with a modal backdrop when Modal) shown when ShowOnPageLoad
    /// is true or when client code calls Show(); Hide() on the client posts the hidden state back.
    /// </summary>
    public class ASPxPopupControl : ASPxPanelBase, IPostBackDataHandler
    {
        private readonly AppearanceStyle _headerStyle = new AppearanceStyle();
        private readonly AppearanceStyle _contentStyle = new AppearanceStyle();

        public bool ShowOnPageLoad { get { object o = ViewState["ShowOnPageLoad"]; return o != null && (bool)o; } set { ViewState["ShowOnPageLoad"] = value; } }
        public string HeaderText { get { return (string)ViewState["HeaderText"] ?? string.Empty; } set { ViewState["HeaderText"] = value; } }
        public string FooterText { get; set; }
        public AppearanceStyle HeaderStyle { get { return _headerStyle; } }
        public AppearanceStyle ContentStyle { get { return _contentStyle; } }
        public bool Modal { get; set; }
        /// <summary>
        /// AllowDragging and AllowResize are only stored in this stub, so the box can be neither
        /// dragged nor resized, unlike DevExpress, where these settings let the user drag the popup
        /// and resize it.
        /// </summary>
        public bool AllowDragging { get; set; }
        public bool AllowResize { get; set; }
        public bool AutoUpdatePosition { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowShadow { get; set; } = true;
        public bool ShowPageScrollbarWhenModal { get; set; }
        public CloseAction CloseAction { get; set; } = CloseAction.OuterMouseClick;
        public DragElement DragElement { get; set; }
        public AnimationType PopupAnimationType { get; set; }
        /// <summary>
        /// PopupHorizontalAlign, PopupVerticalAlign, both offsets and PopupElementID are only
        /// stored in this stub, and Render always centres the box in the viewport, unlike
        /// DevExpress, which places the popup by these settings, for example beside the element
        /// named by PopupElementID.
        /// </summary>
        public PopupHorizontalAlign PopupHorizontalAlign { get; set; }
        public PopupVerticalAlign PopupVerticalAlign { get; set; }
        public string PopupElementID { get; set; }
        public Unit MinHeight { get; set; }
        public Unit MinWidth { get; set; }
        public int PopupHorizontalOffset { get; set; }
        public int PopupVerticalOffset { get; set; }

        protected override string ClientTypeName { get { return "Popup"; } }

        protected override void AddClientConfig(IDictionary<string, object> config)
        {
            config["modal"] = Modal;
            config["closeOnOuterClick"] = CloseAction == CloseAction.OuterMouseClick;
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            var v = postCollection[postDataKey];
            if (v == "1") ShowOnPageLoad = true;
            else if (v == "0") ShowOnPageLoad = false;
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent() { }

        protected override void Render(HtmlTextWriter writer)
        {
            bool shown = ShowOnPageLoad;
            if (Modal)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_MW");
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxpcModalBackground");
                writer.AddStyleAttribute("position", "fixed");
                writer.AddStyleAttribute("left", "0");
                writer.AddStyleAttribute("top", "0");
                writer.AddStyleAttribute("right", "0");
                writer.AddStyleAttribute("bottom", "0");
                writer.AddStyleAttribute("background-color", "rgba(0,0,0,0.35)");
                writer.AddStyleAttribute("z-index", "9998");
                writer.AddStyleAttribute("display", shown ? "block" : "none");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.RenderEndTag();
            }
            Style["position"] = "fixed";
            Style["left"] = "50%";
            Style["top"] = "50%";
            Style["transform"] = "translate(-50%,-50%)";
            Style["z-index"] = "9999";
            Style["background-color"] = BackColor.IsEmpty ? "#fff" : ColorTranslator.ToHtml(BackColor);
            Style["border"] = "1px solid #8a8a8a";
            Style["max-height"] = "95vh";
            Style["overflow"] = "auto";
            if (ShowShadow) Style["box-shadow"] = "0 4px 16px rgba(0,0,0,0.3)";
            if (!MinHeight.IsEmpty) Style["min-height"] = MinHeight.ToString(CultureInfo.InvariantCulture);
            if (!MinWidth.IsEmpty) Style["min-width"] = MinWidth.ToString(CultureInfo.InvariantCulture);
            Style["display"] = shown ? "block" : "none";
            WriteOuterAttributes(writer, "dxpcControl");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_VS");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, shown ? "1" : "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            if (ShowHeader)
            {
                var header = new CssStyleCollection2();
                _headerStyle.ApplyTo(header.Styles, this);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, ("dxpcHeader " + _headerStyle.CssClass).Trim());
                writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "4px 8px");
                foreach (string key in header.Styles.Keys) writer.AddStyleAttribute(key, header.Styles[key]);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                if (ShowCloseButton)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:void(0)");
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxpcCloseButton");
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dxShim.popupClose('" + ClientID + "');return false;");
                    writer.AddStyleAttribute("float", "right");
                    writer.AddStyleAttribute("text-decoration", "none");
                    writer.AddStyleAttribute("color", "inherit");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.Write("&#10005;");
                    writer.RenderEndTag();
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.WriteEncodedText(HeaderText);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            RenderContent(writer);
            if (ShowFooter && !string.IsNullOrEmpty(FooterText))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxpcFooter");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(FooterText);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}

namespace DevExpress.Web.ASPxRoundPanel
{
    public enum View { Standard, GroupBox }

    /// <summary>Panel with a header (HeaderText) around its children.</summary>
    public class ASPxRoundPanel : ASPxPanelBase
    {
        public string HeaderText { get { return (string)ViewState["HeaderText"] ?? string.Empty; } set { ViewState["HeaderText"] = value; } }
        public bool ShowHeader { get; set; } = true;
        /// <summary>
        /// ShowCollapseButton, AllowCollapsingByHeaderClick, View, CornerRadius and
        /// HeaderNavigateUrl are only stored in this stub, so the header gets no collapse button or
        /// link and Collapsed changes only when server code sets it, unlike DevExpress, which
        /// renders a collapse button, a group-box view and a header link from these settings.
        /// </summary>
        public bool ShowCollapseButton { get; set; }
        public bool Collapsed { get { object o = ViewState["Collapsed"]; return o != null && (bool)o; } set { ViewState["Collapsed"] = value; } }
        public bool AllowCollapsingByHeaderClick { get; set; }
        public AppearanceStyle HeaderStyle { get; } = new AppearanceStyle();
        public View View { get; set; }
        public int CornerRadius { get; set; }
        public string HeaderNavigateUrl { get; set; }
        public string GroupBoxCaptionOffsetY { get; set; }

        protected override string ClientTypeName { get { return "RoundPanel"; } }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!ClientVisible) Style["display"] = "none";
            Style["border"] = Style["border"] ?? "1px solid #c8c8c8";
            WriteOuterAttributes(writer, "dxrpControl");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (ShowHeader && !string.IsNullOrEmpty(HeaderText))
            {
                var header = new CssStyleCollection2();
                HeaderStyle.ApplyTo(header.Styles, this);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxrpHeader");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "4px 8px");
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
                foreach (string key in header.Styles.Keys) writer.AddStyleAttribute(key, header.Styles[key]);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(HeaderText);
                writer.RenderEndTag();
            }
            if (!Collapsed)
            {
                if (ContentPaddings.Padding.IsEmpty) ContentPaddings.Padding = Unit.Pixel(6);
                RenderContent(writer);
            }
            writer.RenderEndTag();
        }
    }
}

namespace DevExpress.Web.ASPxPanel
{
    /// <summary>Plain panel whose client visibility can be switched (ClientVisible, client SetVisible).</summary>
    public class ASPxPanel : ASPxPanelBase
    {
        protected override string ClientTypeName { get { return "Panel"; } }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!ClientVisible) Style["display"] = "none";
            WriteOuterAttributes(writer, "dxpnlControl");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderChildren(writer);
            writer.RenderEndTag();
        }
    }
}

namespace DevExpress.Web.ASPxLoadingPanel
{
    /// <summary>A "loading" box shown by client Show() and hidden by Hide().</summary>
    public class ASPxLoadingPanel : ASPxWebControl
    {
        public string Text { get; set; } = "Loading…";
        /// <summary>
        /// Modal and ContainerElementID are only stored in this stub, and the box is always fixed
        /// at the viewport centre with no backdrop, unlike DevExpress, which can shade the page and
        /// centre the panel over the element named by ContainerElementID.
        /// </summary>
        public bool Modal { get; set; }
        public bool ShowImage { get; set; } = true;
        public string ContainerElementID { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
        protected override string ClientTypeName { get { return "LoadingPanel"; } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["display"] = "none";
            Style["position"] = "fixed";
            Style["left"] = "50%";
            Style["top"] = "50%";
            Style["transform"] = "translate(-50%,-50%)";
            Style["z-index"] = "10000";
            Style["background-color"] = "#fff";
            Style["border"] = "1px solid #888";
            Style["padding"] = "8px 16px";
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (ShowImage && !Image.IsEmpty)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(Image.Url));
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            writer.WriteEncodedText(Text ?? string.Empty);
        }
    }
}

namespace DevExpress.Web.ASPxTabControl
{
    public enum TabAlign { Left, Center, Right, Justify }

    /// <summary>One tab.</summary>
    public class Tab
    {
        public Tab() { Enabled = true; Visible = true; }
        public Tab(string text) : this() { Text = text; }
        public Tab(string text, string name) : this(text) { Name = name; }
        public string Text { get; set; }
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public string NavigateUrl { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool NewLine { get; set; }
        public int Index { get; internal set; }
        /// <summary>
        /// TabImage is neither rendered nor saved in view state by this stub, unlike DevExpress,
        /// which draws the image beside the tab text.
        /// </summary>
        public ImageProperties TabImage { get; } = new ImageProperties();
    }

    public class TabCollection : IList, IEnumerable<Tab>
    {
        private readonly List<Tab> _items = new List<Tab>();
        private void Renumber() { for (int i = 0; i < _items.Count; i++) _items[i].Index = i; }
        public int Count { get { return _items.Count; } }
        public Tab this[int index] { get { return _items[index]; } }
        public Tab this[string name] { get { return FindByName(name); } }
        public Tab Add(Tab tab) { _items.Add(tab); Renumber(); return tab; }
        public Tab Add(string text) { return Add(new Tab(text)); }
        public Tab Add(string text, string name) { return Add(new Tab(text, name)); }
        public void Insert(int index, Tab tab) { _items.Insert(index, tab); Renumber(); }
        public void Remove(Tab tab) { _items.Remove(tab); Renumber(); }
        public void RemoveAt(int index) { _items.RemoveAt(index); Renumber(); }
        public void Clear() { _items.Clear(); }
        public Tab FindByName(string name) { return _items.FirstOrDefault(t => t.Name == name); }
        public Tab FindByText(string text) { return _items.FirstOrDefault(t => t.Text == text); }
        public int IndexOf(Tab tab) { return _items.IndexOf(tab); }
        public IEnumerator<Tab> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
        object IList.this[int index] { get { return _items[index]; } set { _items[index] = (Tab)value; Renumber(); } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { Add((Tab)value); return _items.Count - 1; }
        bool IList.Contains(object value) { return _items.Contains(value as Tab); }
        int IList.IndexOf(object value) { return _items.IndexOf(value as Tab); }
        void IList.Insert(int index, object value) { Insert(index, (Tab)value); }
        void IList.Remove(object value) { Remove(value as Tab); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
    }

    public class TabControlEventArgs : EventArgs
    {
        public TabControlEventArgs(Tab tab) { Tab = tab; }
        public Tab Tab { get; private set; }
    }

    public class TabControlCancelEventArgs : TabControlEventArgs
    {
        public TabControlCancelEventArgs(Tab tab) : base(tab) { }
        public bool Cancel { get; set; }
    }

    public delegate void TabControlEventHandler(object source, TabControlEventArgs e);
    public delegate void TabControlCancelEventHandler(object source, TabControlCancelEventArgs e);

    public class TabControlClientSideEvents : ClientSideEvents
    {
        public TabControlClientSideEvents() { }
        internal TabControlClientSideEvents(Func<StateBag> state) : base(state) { }
    }

    /// <summary>
    /// Row of tabs. A click runs the client TabClick handler, then posts back (unless the handler
    /// sets e.cancel or e.processOnServer = false); the server raises TabClick (cancellable) and, when
    /// not cancelled, makes the tab active and raises ActiveTabChanged. Tabs survive postbacks.
    /// </summary>
    public class ASPxTabControl : ASPxWebControl, IPostBackEventHandler
    {
        private readonly TabCollection _tabs = new TabCollection();
        private TabControlClientSideEvents _clientSideEvents;
        private static readonly object EventTabClick = new object();
        private static readonly object EventActiveTabChanged = new object();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TabCollection Tabs { get { return _tabs; } }
        public TabControlClientSideEvents ClientSideEvents { get { return _clientSideEvents ?? (_clientSideEvents = new TabControlClientSideEvents(() => ViewState)); } }
        public int ActiveTabIndex { get { object o = ViewState["ActiveTabIndex"]; return o == null ? 0 : (int)o; } set { ViewState["ActiveTabIndex"] = value; } }
        public Tab ActiveTab { get { int i = ActiveTabIndex; return i >= 0 && i < _tabs.Count ? _tabs[i] : null; } set { ActiveTabIndex = value == null ? -1 : _tabs.IndexOf(value); } }
        public TabAlign TabAlign { get; set; }
        /// <summary>
        /// AutoPostBack is only stored in this stub, so a tab click posts back whatever its value
        /// unless the client handler stops it, unlike DevExpress, where AutoPostBack false switches
        /// tabs on the client without a round trip.
        /// </summary>
        public bool AutoPostBack { get; set; }
        public AppearanceStyle TabStyle { get; } = new AppearanceStyle();
        public AppearanceStyle ActiveTabStyle { get; } = new AppearanceStyle();

        public event TabControlCancelEventHandler TabClick { add { Events.AddHandler(EventTabClick, value); } remove { Events.RemoveHandler(EventTabClick, value); } }
        public event TabControlEventHandler ActiveTabChanged { add { Events.AddHandler(EventActiveTabChanged, value); } remove { Events.RemoveHandler(EventActiveTabChanged, value); } }

        protected override ClientSideEventsBase GetClientSideEventsBase() { return ClientSideEvents; }
        protected override string ClientTypeName { get { return "TabControl"; } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == null || !eventArgument.StartsWith("TAB|", StringComparison.Ordinal)) return;
            int index;
            if (!int.TryParse(eventArgument.Substring(4), NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index < 0 || index >= _tabs.Count) return;
            var tab = _tabs[index];
            if (!tab.Enabled) return;
            var e = new TabControlCancelEventArgs(tab);
            var h = (TabControlCancelEventHandler)Events[EventTabClick];
            if (h != null) h(this, e);
            if (e.Cancel || index == ActiveTabIndex) return;
            ActiveTabIndex = index;
            var changed = (TabControlEventHandler)Events[EventActiveTabChanged];
            if (changed != null) changed(this, new TabControlEventArgs(tab));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxtcTabs");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "flex");
            writer.AddStyleAttribute("flex-wrap", "wrap");
            if (TabAlign == TabAlign.Center) writer.AddStyleAttribute("justify-content", "center");
            if (TabAlign == TabAlign.Right) writer.AddStyleAttribute("justify-content", "flex-end");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < _tabs.Count; i++)
            {
                var tab = _tabs[i];
                if (!tab.Visible) continue;
                if (tab.NewLine && i > 0)
                {
                    writer.AddStyleAttribute("flex-basis", "100%");
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.RenderEndTag();
                }
                bool active = i == ActiveTabIndex;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, active ? "dxtcTab dxtcActiveTab" : "dxtcTab");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "4px 12px");
                writer.AddStyleAttribute("border", "1px solid #a0a0a0");
                writer.AddStyleAttribute("border-bottom", active ? "none" : "1px solid #a0a0a0");
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, active ? "#ffffff" : "#ececec");
                if (TabAlign == TabAlign.Justify) writer.AddStyleAttribute("flex", "1 1 auto");
                if (!tab.Enabled) writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "#a0a0a0");
                if (!string.IsNullOrEmpty(tab.ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, tab.ToolTip);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                if (tab.Enabled && IsClientEnabled && !active)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, string.IsNullOrEmpty(tab.NavigateUrl) ? "javascript:void(0)" : ResolveClientUrl(tab.NavigateUrl));
                    if (string.IsNullOrEmpty(tab.NavigateUrl))
                        writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dxShim.tabClick('" + ClientID + "'," + i.ToString(CultureInfo.InvariantCulture) + "," + ClientScriptHelper.JsString(tab.Name ?? string.Empty) + ");return false;");
                    writer.AddStyleAttribute("color", "inherit");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText(tab.Text ?? string.Empty);
                    writer.RenderEndTag();
                }
                else writer.WriteEncodedText(tab.Text ?? string.Empty);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.ClientScript.GetPostBackEventReference(this, string.Empty);
        }

        protected override object SaveViewState()
        {
            var tabs = _tabs.Select(t => (object)new object[] { t.Text, t.Name, t.Enabled, t.Visible, t.NewLine, t.ToolTip, t.NavigateUrl }).ToArray();
            return new Pair(base.SaveViewState(), tabs);
        }

        protected override void LoadViewState(object savedState)
        {
            var pair = savedState as Pair;
            if (pair == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(pair.First);
            var tabs = pair.Second as object[];
            if (tabs == null) return;
            _tabs.Clear();
            foreach (object[] t in tabs)
                _tabs.Add(new Tab { Text = (string)t[0], Name = (string)t[1], Enabled = (bool)t[2], Visible = (bool)t[3], NewLine = (bool)t[4], ToolTip = (string)t[5], NavigateUrl = (string)t[6] });
        }
    }
}

namespace DevExpress.Web.ASPxMenu
{
    public enum ItemSubMenuOffset2 { None }

    /// <summary>One menu item (NavigateUrl items are links; others post back and raise ItemClick).</summary>
    public class MenuItem
    {
        private readonly MenuItemCollection _items;
        public MenuItem() { _items = new MenuItemCollection(this); Enabled = true; Visible = true; }
        public MenuItem(string text) : this() { Text = text; }
        public MenuItem(string text, string name) : this(text) { Name = name; }
        public MenuItem(string text, string name, string imageUrl, string navigateUrl) : this(text, name) { Image.Url = imageUrl; NavigateUrl = navigateUrl; }
        public string Text { get; set; }
        public string Name { get; set; }
        public string NavigateUrl { get; set; }
        public string ToolTip { get; set; }
        public string Target { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public ImageProperties Image { get; } = new ImageProperties();
        public MenuItem Parent { get; internal set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public MenuItemCollection Items { get { return _items; } }
        public bool HasChildren { get { return _items.Count > 0; } }
        public override string ToString() { return Text; }
    }

    public class MenuItemCollection : IList, IEnumerable<MenuItem>
    {
        private readonly List<MenuItem> _items = new List<MenuItem>();
        private readonly MenuItem _owner;
        public MenuItemCollection() { }
        internal MenuItemCollection(MenuItem owner) { _owner = owner; }
        public int Count { get { return _items.Count; } }
        public MenuItem this[int index] { get { return _items[index]; } }
        public MenuItem Add(MenuItem item) { item.Parent = _owner; _items.Add(item); return item; }
        public MenuItem Add(string text) { return Add(new MenuItem(text)); }
        public MenuItem Add(string text, string name) { return Add(new MenuItem(text, name)); }
        public MenuItem Add(string text, string name, string imageUrl, string navigateUrl) { return Add(new MenuItem(text, name, imageUrl, navigateUrl)); }
        public void AddRange(IEnumerable<MenuItem> items) { foreach (var i in items.ToList()) Add(i); }
        public void Clear() { _items.Clear(); }
        public void Remove(MenuItem item) { _items.Remove(item); }
        public MenuItem FindByName(string name) { return _items.FirstOrDefault(i => i.Name == name); }
        public MenuItem FindByText(string text) { return _items.FirstOrDefault(i => i.Text == text); }
        public IEnumerator<MenuItem> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
        object IList.this[int index] { get { return _items[index]; } set { _items[index] = (MenuItem)value; } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object value) { Add((MenuItem)value); return _items.Count - 1; }
        bool IList.Contains(object value) { return _items.Contains(value as MenuItem); }
        int IList.IndexOf(object value) { return _items.IndexOf(value as MenuItem); }
        void IList.Insert(int index, object value) { var i = (MenuItem)value; i.Parent = _owner; _items.Insert(index, i); }
        void IList.Remove(object value) { _items.Remove(value as MenuItem); }
        void IList.RemoveAt(int index) { _items.RemoveAt(index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
    }

    public class MenuItemEventArgs : EventArgs
    {
        public MenuItemEventArgs(MenuItem item) { Item = item; }
        public MenuItem Item { get; private set; }
    }

    public delegate void MenuItemEventHandler(object source, MenuItemEventArgs e);

    /// <summary>
    /// Menu rendered as nested lists. DataSource may be a MenuItemCollection (or any list of
    /// MenuItem); binding copies its items. Items survive postbacks in ViewState.
    /// </summary>
    public class ASPxMenu : ASPxWebControl, IPostBackEventHandler
    {
        private readonly MenuItemCollection _items = new MenuItemCollection();
        private static readonly object EventItemClick = new object();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public MenuItemCollection Items { get { return _items; } }
        public object DataSource { get; set; }
        /// <summary>
        /// DataSourceID, TextField and NavigateUrlField are only stored in this stub, and binding
        /// reads only a DataSource that lists MenuItem objects, unlike DevExpress, which binds to a
        /// hierarchical data source control and maps item text and URLs through these field names.
        /// </summary>
        public string DataSourceID { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public bool AutoSeparators2 { get; set; }
        public bool ShowPopOutImages { get; set; }
        public string TextField { get; set; }
        public string NavigateUrlField { get; set; }
        public ClientSideEvents ClientSideEvents { get { return _cse ?? (_cse = new ClientSideEvents(() => ViewState)); } }
        private ClientSideEvents _cse;

        public event MenuItemEventHandler ItemClick { add { Events.AddHandler(EventItemClick, value); } remove { Events.RemoveHandler(EventItemClick, value); } }

        protected override ClientSideEventsBase GetClientSideEventsBase() { return ClientSideEvents; }
        protected override string ClientTypeName { get { return "Menu"; } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            var source = DataSource as IEnumerable;
            if (source == null) return;
            var copy = source.OfType<MenuItem>().ToList();
            _items.Clear();
            _items.AddRange(copy);
        }

        public MenuItem RootItem { get { var root = new MenuItem(); root.Items.AddRange(_items.ToList()); return root; } }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == null || !eventArgument.StartsWith("ITEM|", StringComparison.Ordinal)) return;
            MenuItem item = null;
            var list = _items;
            foreach (var part in eventArgument.Substring(5).Split('.'))
            {
                int i;
                if (!int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) || i < 0 || i >= list.Count) return;
                item = list[i];
                list = item.Items;
            }
            var h = (MenuItemEventHandler)Events[EventItemClick];
            if (item != null && h != null) h(this, new MenuItemEventArgs(item));
        }

        protected override void RenderContents(HtmlTextWriter writer) { RenderLevel(writer, _items, string.Empty, 0); }

        private void RenderLevel(HtmlTextWriter writer, MenuItemCollection items, string path, int level)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, level == 0 ? "dxmMenu" : "dxmSubMenu");
            writer.AddStyleAttribute("list-style", "none");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Margin, "0");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, level == 0 ? "0" : "0 0 0 1em");
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                if (!item.Visible) continue;
                var itemPath = path.Length == 0 ? i.ToString(CultureInfo.InvariantCulture) : path + "." + i.ToString(CultureInfo.InvariantCulture);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxmItem");
                if (level == 0 && Orientation == Orientation.Horizontal) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "inline-block");
                writer.AddStyleAttribute(HtmlTextWriterStyle.VerticalAlign, "top");
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginRight, "1em");
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                if (!string.IsNullOrEmpty(item.ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, item.ToolTip);
                if (!string.IsNullOrEmpty(item.Name)) writer.AddAttribute("data-name", item.Name);
                if (item.Enabled && !string.IsNullOrEmpty(item.NavigateUrl))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveClientUrl(item.NavigateUrl));
                    if (!string.IsNullOrEmpty(item.Target)) writer.AddAttribute(HtmlTextWriterAttribute.Target, item.Target);
                }
                else if (item.Enabled && Events[EventItemClick] != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:void(0)");
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, ClientScriptHelper.PostBack(this, "ITEM|" + itemPath) + ";return false;");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                if (!item.Image.IsEmpty)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(item.Image.Url));
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();
                }
                writer.WriteEncodedText(item.Text ?? string.Empty);
                writer.RenderEndTag();
                if (item.HasChildren) RenderLevel(writer, item.Items, itemPath, level + 1);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        protected override object SaveViewState() { return new Pair(base.SaveViewState(), SaveItems(_items)); }

        protected override void LoadViewState(object savedState)
        {
            var pair = savedState as Pair;
            if (pair == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(pair.First);
            var items = pair.Second as object[];
            if (items == null) return;
            _items.Clear();
            LoadItems(_items, items);
        }

        private static object[] SaveItems(MenuItemCollection items)
        {
            return items.Select(i => (object)new object[] { i.Text, i.Name, i.NavigateUrl, i.ToolTip, i.Target, i.Enabled, i.Visible, i.Image.Url, SaveItems(i.Items) }).ToArray();
        }

        private static void LoadItems(MenuItemCollection target, object[] items)
        {
            foreach (object[] s in items)
            {
                var item = new MenuItem { Text = (string)s[0], Name = (string)s[1], NavigateUrl = (string)s[2], ToolTip = (string)s[3], Target = (string)s[4], Enabled = (bool)s[5], Visible = (bool)s[6] };
                item.Image.Url = (string)s[7];
                target.Add(item);
                LoadItems(item.Items, (object[])s[8]);
            }
        }
    }
}

namespace DevExpress.Web.ASPxCallback
{
    public class CallbackEventArgs : EventArgs
    {
        public CallbackEventArgs(string parameter) { Parameter = parameter; }
        public string Parameter { get; private set; }
        public string Result { get; set; }
    }

    public delegate void CallbackEventHandler(object source, CallbackEventArgs e);

    /// <summary>Server round trip started by client PerformCallback(p); here it is a postback raising Callback.</summary>
    public class ASPxCallback : ASPxWebControl, IPostBackEventHandler
    {
        public event CallbackEventHandler Callback;
        public ClientSideEvents ClientSideEvents { get { return _cse ?? (_cse = new ClientSideEvents(() => ViewState)); } }
        private ClientSideEvents _cse;
        protected override ClientSideEventsBase GetClientSideEventsBase() { return ClientSideEvents; }
        protected override string ClientTypeName { get { return "Callback"; } }
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == null || !eventArgument.StartsWith("CB|", StringComparison.Ordinal)) return;
            // Result set by the handler is never sent to the browser in this stub, unlike
            // DevExpress, which hands e.Result to the client CallbackComplete handler.
            if (Callback != null) Callback(this, new CallbackEventArgs(eventArgument.Substring(3)));
        }
    }
}

namespace DevExpress.Web.ASPxPager
{
    /// <summary>Stand-alone pager (page links that post back).</summary>
    public class ASPxPager : ASPxWebControl, IPostBackEventHandler
    {
        public int ItemCount { get; set; }
        public int ItemsPerPage { get; set; } = 10;
        public int PageIndex { get { object o = ViewState["PageIndex"]; return o == null ? 0 : (int)o; } set { ViewState["PageIndex"] = value; } }
        public event EventHandler PageIndexChanged;
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            int p;
            if (int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out p)) { PageIndex = p; if (PageIndexChanged != null) PageIndexChanged(this, EventArgs.Empty); }
        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // This stub renders only a numbered link for each page, with no previous or next
            // buttons, unlike DevExpress's pager, which also draws those buttons.
            int pages = ItemsPerPage <= 0 ? 1 : Math.Max(1, (ItemCount + ItemsPerPage - 1) / ItemsPerPage);
            for (int p = 0; p < pages; p++)
            {
                if (p == PageIndex) { writer.Write("<b> " + (p + 1).ToString(CultureInfo.InvariantCulture) + " </b>"); continue; }
                writer.Write(" <a href=\"javascript:void(0)\" onclick=\"" + HttpUtility.HtmlAttributeEncode(ClientScriptHelper.PostBack(this, p.ToString(CultureInfo.InvariantCulture)) + ";return false;") + "\">" + (p + 1).ToString(CultureInfo.InvariantCulture) + "</a> ");
            }
        }
    }
}

namespace DevExpress.Web.ASPxScheduler
{
    /// <summary>Scheduler placeholder: the callers only derive from it; it renders an empty box.</summary>
    public class ASPxScheduler : ASPxWebControl
    {
        /// <summary>
        /// AppointmentDataSource and Start are only stored in this stub, unlike DevExpress, whose
        /// scheduler draws appointments from the data source in views that begin at Start.
        /// </summary>
        public object AppointmentDataSource { get; set; }
        public DateTime Start { get; set; } = DateTime.Today;
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }
    }
}
