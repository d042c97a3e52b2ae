/*
 * Wraps a grid-based lookup editor in an update panel inside a wrapper div. Most appearance and
 * behavior properties either forward to the lookup, building the child controls on demand, or are
 * kept in ViewState. On every load and explicit DataBind, SetConfigGrid rebuilds the lookup's
 * column from the ViewState settings, picks single or multiple selection from Mode, and installs a
 * client script. That script turns a value change into a postback aimed at the update panel. The
 * panel's Load handler recognizes that postback and raises DataSelected with the lookup's value
 * and the keys selected in its grid. Search requests from the lookup are relayed as DataSearch.
 */
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridLookup;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Pridemex.NewFramework.Web.Controls
{
    [ToolboxData("<{0}:ComboSelection runat=server></{0}:ComboSelection>")]
    public class ComboSelection : WebControl, INamingContainer
    {
        /// <summary>
        /// The lookup that the forwarding properties act on. It is null until CreateChildControls
        /// runs, which is why those accessors call EnsureChildControls first.
        /// </summary>
        private GridLookup grlSelection;
        /// <summary>
        /// Holds the lookup. Its ClientID is the postback target written into the ValueChanged
        /// script, and its Load handler turns that postback into DataSelected.
        /// </summary>
        private UpdatePanel uppCallBack;
        /// <summary>
        /// OK button for multiple mode. It never enters the control tree directly; it gets there
        /// only through CloseButtonTemplate, which SetConfigGrid attaches as the grid's status bar.
        /// </summary>
        private Button btnClose;

        /// <summary>
        /// The lookup's own SearchEventArgs instance is passed on, so anything a handler sets on it
        /// is seen by the lookup.
        /// </summary>
        public event SearchEventHandler DataSearch;
        /// <summary>
        /// Raised from the update panel's Load when the postback argument marks a value change. It
        /// carries the lookup Value and the list of keys selected in its grid.
        /// </summary>
        public event MultiSelectedEventHandler DataSelected;

        #region Propriedades

        [Bindable(true)]
        [Category("Behavior")]
        [Localizable(true)]
        public EnumSelectionMode Mode
        {
            get
            {
                // Kept in ViewState because SetConfigGrid reads it on every load to choose the
                // selection mode and to decide whether the OK button is shown.
                return ViewState["Mode"].GetEnumByValue<EnumSelectionMode>();
            }
            set
            {
                ViewState["Mode"] = value;
                this.EnsureChildControls();
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [Localizable(true)]
        public override Unit Width
        {
            get
            {
                this.EnsureChildControls();
                return grlSelection.Width;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.Width = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [Localizable(true)]
        public Unit GridViewWidth
        {
            get
            {
                this.EnsureChildControls();
                return grlSelection.GridViewWidth;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.GridViewWidth = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue(10)]
        [Localizable(true)]
        public int PageSize
        {
            get
            {
                this.EnsureChildControls();
                // The page size goes to the lookup's inner grid pager, not to the editor itself.
                return grlSelection.GridView.SettingsPager.PageSize;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.GridView.SettingsPager.PageSize = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ValidationGroup
        {
            get
            {
                this.EnsureChildControls();
                return grlSelection.ValidationGroup;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.ValidationGroup = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        [Localizable(true)]
        public bool IsRequired
        {
            get
            {
                this.EnsureChildControls();
                return grlSelection.IsRequired;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.IsRequired = value;

            }
        }


        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnCaption
        {
            get
            {
                // Column settings live in ViewState rather than on the grid because SetConfigGrid
                // clears and rebuilds the columns from them. A change therefore takes effect at
                // the next load or DataBind.
                return ConvertHelper.ToString(ViewState["ColumnCaption"]);
            }
            set
            {
                ViewState["ColumnCaption"] = value;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnFieldName
        {
            get
            {
                return ConvertHelper.ToString(ViewState["ColumnFieldName"]);
            }
            set
            {
                ViewState["ColumnFieldName"] = value;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnWidth
        {
            get
            {
                return ConvertHelper.ToString(ViewState["ColumnWidth"]);
            }
            set
            {
                ViewState["ColumnWidth"] = value;
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnFormat
        {
            get
            {
                return ConvertHelper.ToString(ViewState["ColumnFormat"]);
            }
            set
            {
                ViewState["ColumnFormat"] = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string KeyFieldName
        {
            get
            {
                this.EnsureChildControls();
                return grlSelection.KeyFieldName;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.KeyFieldName = value;
                // Set on both the lookup and its inner grid so that the grid's selected keys and
                // the lookup's selected values refer to the same field.
                grlSelection.GridView.KeyFieldName = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ValueFieldName
        {
            get
            {
                return ConvertHelper.ToString(ViewState["ValueFieldName"]);
            }
            set
            {
                ViewState["ValueFieldName"] = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue(null)]
        [Localizable(true)]
        [TypeConverter(typeof(ListEditValueTypeTypeConverter))]
        public Type ValueType
        {
            get
            {
                this.EnsureChildControls();
                return grlSelection.ValueType;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.ValueType = value;
            }
        }

        [Bindable(true)]
        [Category("Data")]
        [DefaultValue(null)]
        [Localizable(true)]
        public object Key
        {
            get
            {
                this.EnsureChildControls();
                return grlSelection.SelectedValue;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.SelectedValue = value;
            }
        }

        [Bindable(true)]
        [Category("Data")]
        [DefaultValue(null)]
        [Localizable(true)]
        public IEnumerable Keys
        {
            get
            {
                this.EnsureChildControls();
                // Key reads the lookup's SelectedValue and Keys reads SelectedValues. Keys is the
                // one to use when the lookup is in multiple mode.
                return grlSelection.SelectedValues;
            }
            set
            {
                this.EnsureChildControls();
                grlSelection.SelectedValues = value;
            }
        }

        [Bindable(true)]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool ClientEnabled
        {
            get
            {
                // The getter reads only ViewState and defaults to true when never set. The
                // lookup's ClientEnabled changes only when the setter runs.
                return ViewState["ClientEnabled"].ConvertTo<bool>(true);
            }
            set
            {
                this.EnsureChildControls();
                ViewState["ClientEnabled"] = value;
                grlSelection.ClientEnabled = value;
            }
        }

        [Bindable(true)]
        [Category("Data")]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Source
        {
            get
            {
                return GetDataSource();
            }
        }

        #endregion

        #region Template

        /// <summary>
        /// Puts the single button it was given into whatever container the grid supplies for its
        /// status bar.
        /// </summary>
        private class CloseButtonTemplate : ITemplate
        {
            private Button _btnClose;

            public CloseButtonTemplate(Button btnClose)
            {
                _btnClose = btnClose;
            }

            public void InstantiateIn(Control container)
            {
                container.Controls.Add(_btnClose);
            }
        }

        #endregion

        #region Métodos

        protected override void CreateChildControls()
        {
            //Limpa os controles
            this.Controls.Clear();

            //Instância os componentes do 'ComboSelection'
            grlSelection = ControlHelper.Create<GridLookup>("grlSelection");
            grlSelection.CssClass = "Pridemex-ComboSelection-GridLookup";
            grlSelection.SkinID = "Pridemex-Selection";
            // Fills the wrapper. The public Width property later overwrites this by writing
            // straight to the lookup.
            grlSelection.Width = Unit.Percentage(100);
            grlSelection.GridView.Width = Unit.Percentage(100);
            grlSelection.DataSearch += grlSelection_DataSearch;
            // The editor text shows only the first column's value. With several rows selected the
            // texts are joined by commas, e.g. "A,B".
            grlSelection.TextFormatString = "{0}";
            grlSelection.MultiTextSeparator = ",";
            // The editor does not post back by itself. The ValueChanged script set in
            // SetConfigGrid posts back to the update panel instead.
            grlSelection.AutoPostBack = false;
            grlSelection.GridView.SettingsBehavior.AllowSort = true;
            grlSelection.GridView.SettingsBehavior.AllowGroup = false;
            grlSelection.GridView.SettingsBehavior.AllowFocusedRow = true;
            grlSelection.GridView.Settings.ShowFilterRow = true;
            grlSelection.GridView.Settings.ShowFilterRowMenu = true;
            grlSelection.GridView.Settings.ShowGroupPanel = false;

            // Only the button is created here. Its click script and its placement in the status
            // bar are set in SetConfigGrid, because they depend on Mode and on the lookup's
            // ClientID.
            btnClose = ControlHelper.Create<Button>("grlSelection");
            btnClose.ImageUrl = this.GetImageResourceUrl("bt-OK.png");
            btnClose.CssClass = "Pridemex-ComboSelection-Close";
            btnClose.AutoPostBack = false;

            uppCallBack = new System.Web.UI.UpdatePanel();
            uppCallBack.ID = "uppCallBack";
            // In conditional mode the panel content refreshes only on postbacks aimed at it, such
            // as the __doPostBack that the ValueChanged script issues with the panel's ClientID.
            uppCallBack.UpdateMode = UpdatePanelUpdateMode.Conditional;
            uppCallBack.Load += uppSearch_Load;

            uppCallBack.ContentTemplateContainer.Controls.Add(grlSelection);

            // The resulting tree is wrapper div > update panel > lookup. No outer tag of this
            // control itself is rendered (see RenderBeginTag).
            var div = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-ComboSelection-Wrapper");
            div.Controls.Add(uppCallBack);
            this.Controls.Add(div);

            base.CreateChildControls();
        }

        /// <summary>
        /// The empty override drops WebControl's outer span, so the wrapper div is the top element.
        /// Style or CssClass set on this control itself does not reach the markup; Width does only
        /// because it is forwarded to the lookup.
        /// </summary>
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            ////Não renderiza a Tag inicial
        }

        public override void RenderEndTag(HtmlTextWriter writer)
        {
            ////Não renderiza a Tag final
        }

        /// <summary>
        /// Columns and client scripts are set before the lookup binds, so binding sees the current
        /// column settings. This runs on every request, postbacks included.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            SetConfigGrid();
            grlSelection.DataBind();
            base.OnLoad(e);
        }

        /// <summary>
        /// Rebuilds the configuration before the standard binding of this control and its children.
        /// </summary>
        public override void DataBind()
        {
            SetConfigGrid();
            base.DataBind();
        }

        public void Clear()
        {
            this.EnsureChildControls();
            grlSelection.Clear();
        }

        public IEnumerable<T> GetSelectedKeys<T>()
        {
            return grlSelection.GetSelectedKeys<T>();
        }

        /// <summary>
        /// Builds the children if needed and returns what the lookup's GetDataSource(false) yields.
        /// The read-only Source property goes through here.
        /// </summary>
        private object GetDataSource()
        {
            this.EnsureChildControls();
            var source = grlSelection.GetDataSource(false);
            return source;
        }

        private void RaiseDataSearch(SearchEventArgs e)
        {
            if (DataSearch.IsNotNull())
            {
                DataSearch(this, e);
            }
        }

        #endregion

        #region Métodos Auxiliares
        private void SetConfigGrid()
        {
            var isMultipleMode = (this.Mode == EnumSelectionMode.Multiple);

            grlSelection.AutoGenerateColumns = false;
            grlSelection.Columns.Clear();
            // Columns are cleared first, so repeated calls (OnLoad followed by DataBind) do not
            // stack duplicate columns.
            grlSelection.AddColumns(ColumnFieldName, ColumnCaption, ColumnWidth, ColumnFormat, isMultipleMode, ValueFieldName);
            if (isMultipleMode)
            {
                // On the client the OK button confirms the current choice and closes the dropdown,
                // addressing the lookup's client object by its ClientID.
                btnClose.ClientSideEvents.Click = string.Format("function(s,e) {{ {0}.ConfirmCurrentSelection(); {1}.HideDropDown();}}"
                                                                , grlSelection.ClientID
                                                                , grlSelection.ClientID);
                // Attaching the template is what places btnClose on the page. In single mode the
                // button never appears.
                grlSelection.GridViewProperties.Templates.StatusBar = new CloseButtonTemplate(btnClose);
            }
            // Mode Single maps to single selection; every other Mode value gives multiple
            // selection.
            grlSelection.SelectionMode = (this.Mode == EnumSelectionMode.Single) ? GridLookupSelectionMode.Single : GridLookupSelectionMode.Multiple;
            // e.processOnServer = false stops the editor's own postback. __doPostBack targets the
            // update panel with an argument such as "p_grlSelection_DataSelected" for a lookup
            // whose ClientID is "p_grlSelection", which uppSearch_Load then matches by prefix.
            grlSelection.ClientSideEvents.ValueChanged = string.Format("function(s, e) {{ e.processOnServer = false; __doPostBack('{0}','{1}_DataSelected'); }}"
                                                                        , uppCallBack.ClientID
                                                                        , grlSelection.ClientID);
        }

        #endregion

        #region Tratamento de Eventos

        /// <summary>
        /// Relays the lookup's search request with this control as sender.
        /// </summary>
        protected void grlSelection_DataSearch(object sender, SearchEventArgs e)
        {
            RaiseDataSearch(e);
        }

        /// <summary>
        /// Runs whenever the update panel loads, not only after a value change, so the postback
        /// argument decides whether anything happens.
        /// </summary>
        protected void uppSearch_Load(object sender, EventArgs e)
        {
            var eventName = this.Page.GetEventArgument();
            // With no DataSelected handler the argument is not examined at all.
            if (DataSelected.IsNotNull())
            {
                var dataSelectedEvent = string.Format("{0}_DataSelected", grlSelection.ClientID);
                // A prefix match on "<lookup ClientID>_DataSelected" separates this control's
                // value-change postback from any other postback on the page.
                var isDataSelected = eventName.StartsWith(dataSelectedEvent);
                if (isDataSelected)
                {
                    // Selected keys are read from the inner grid and copied into a list before the
                    // event fires, alongside the lookup's current Value.
                    var itemsDataSelected = ASPxGridViewExtensions.GetSelectedKeys<object>(grlSelection.GridView).ToList();
                    var arg = new MultiSelectedEventArgs(grlSelection.Value, itemsDataSelected);
                    DataSelected(this, arg);
                }
            }

        }

        #endregion
    }
}
