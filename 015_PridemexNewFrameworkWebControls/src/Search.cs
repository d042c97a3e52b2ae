/*
 * A magnifier button opens a popup holding a grid; double-clicking a row raises DataSelected with
 * that row's key and object and closes the popup. The layout is wrapper div > button + update
 * panel, with the panel's template holding the popup and the popup holding the grid. The button is
 * an async trigger of the panel: its click shows the popup, clears the grid, rebuilds columns from
 * ViewState settings and has the grid raise a search, which reaches DataSearch. The ViewState flag
 * Actived gates that forwarding and double-click handling. It is false on the first request, true
 * while the popup is open, and false again after a pick.
 */
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxTreeList;
using System;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Pridemex.NewFramework.Web.Controls
{
    [ToolboxData("<{0}:Search runat=server></{0}:Search>")]
    public class Search : WebControl, INamingContainer
    {
        private UpdatePanel uppSearch;
        private Button btnSearch;
        private GridView grvSearch;
        private Popup ppuSearch;
        /// <summary>
        /// Per-request cache in a plain field, not ViewState. GetDataSource fills it from the grid
        /// or from a DataSearch handler.
        /// </summary>
        protected object _source = null;

        /// <summary>
        /// The handler's DataSource is also copied into _source, so later Source reads reuse it
        /// within the request.
        /// </summary>
        public event SearchEventHandler DataSearch;
        /// <summary>
        /// Raised after a row double-click with the row's key and row object.
        /// </summary>
        public event SelectedEventHandler DataSelected;
        public event FilterColumnEventHandler DataFilterColumn;

        #region Pobriedades

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string PopupCaption
        {
            get
            {
                this.EnsureChildControls();
                return ppuSearch.HeaderText;
            }
            set
            {
                this.EnsureChildControls();
                ppuSearch.HeaderText = value;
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
                return grvSearch.KeyFieldName;
            }
            set
            {
                this.EnsureChildControls();
                grvSearch.KeyFieldName = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnCaption
        {
            get
            {
                return ConvertHelper.ToString(ViewState["ColumnCaption"]);
            }
            set
            {
                ViewState["ColumnCaption"] = value;
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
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
        [Category("Behavior")]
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
        [Category("Behavior")]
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
        public string ColumnMaxLength
        {
            get
            {
                // Passed as the fifth argument of AddColumns in SetConfigGrid. Like the other
                // column settings, it stays in ViewState because the columns are rebuilt each time
                // the search opens.
                return ConvertHelper.ToString(ViewState["ColumnMaxLength"]);
            }
            set
            {
                ViewState["ColumnMaxLength"] = value;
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

        [Bindable(true)]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool ClientEnabled
        {
            get
            {
                // The getter reads only ViewState and defaults to true. The setter disables the
                // button on the client and the grid on the server.
                return ViewState["ClientEnabled"].ConvertTo<bool>(true);
            }
            set
            {
                this.EnsureChildControls();
                ViewState["ClientEnabled"] = value;
                btnSearch.ClientEnabled = value;
                grvSearch.Enabled = value;
            }
        }

        /// <summary>
        /// Defaults to true when absent. OnLoad sets it false on the first request, ShowPopUp(true)
        /// sets it true, and a row pick sets it false. Grid searches and double-click postbacks are
        /// ignored while it is false.
        /// </summary>
        protected bool Actived
        {
            get
            {
                return ViewState["Active"].ConvertTo<bool>(true);
            }
            set
            {
                ViewState["Active"] = value;
            }
        }


        [Bindable(true)]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool AlwaysLoadSource
        {
            get
            {
                // When true, GetDataSource asks the grid for its source on every call instead of
                // reusing _source. It reads false when never set.
                return ViewState["AlwaysLoadSource"].ConvertTo<bool>(false);
            }
            set
            {
                ViewState["AlwaysLoadSource"] = value;
            }
        }

        public bool IsAccentInsensitiveFilter
        {
            // Like the other properties this calls EnsureChildControls before using the grid.
            get { this.EnsureChildControls(); return grvSearch.IsAccentInsensitiveFilter; }
            set { this.EnsureChildControls(); grvSearch.IsAccentInsensitiveFilter = value; }
        }

        #endregion

        #region Template

        /// <summary>
        /// Places the popup inside the update panel's content, so the popup is re-rendered when the
        /// panel refreshes after the button's async postback.
        /// </summary>
        private class SearchTemplate : ITemplate
        {
            public DevExpress.Web.ASPxPopupControl.ASPxPopupControl ppuSearch;

            public SearchTemplate() { }

            public SearchTemplate(ASPxPopupControl ppu)
            {
                ppuSearch = ppu;
            }

            public void InstantiateIn(Control container)
            {
                container.Controls.Add(ppuSearch);
            }
        }
        #endregion

        #region Metodos

        protected override void CreateChildControls()
        {
            //Limpa os controles
            this.Controls.Clear();

            //Cria o html deste controle
            var div = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-Search-Wrapper");

            //Cria os controles do 'Search'
            CreateButton();
            // Order matters: CreateUpdatePannel reads btnSearch.ID for its trigger and wraps
            // ppuSearch in its template, so the button and the popup must exist first.
            CreatePopUp();
            CreateGridView();
            CreateUpdatePannel();

            //Adiciona o grid no componente popUp
            ppuSearch.Controls.Add(grvSearch);

            //Adiciona o botao a div
            div.Controls.Add(btnSearch);

            //Adiciona o UpdatePannel a div
            div.Controls.Add(uppSearch);

            //Adiciona o div ao componente
            this.Controls.Add(div);

            base.CreateChildControls();
        }

        /// <summary>
        /// Executa antes do render do controle da página, após o load..
        /// </summary>
        /// <param name="e"> Tratamento de evento de saída do controle.</param>
        protected override void OnLoad(EventArgs e)
        {
            // On the first request Actived is forced to false, so grid searches are ignored until
            // the button opens the popup.
            base.OnLoad(e);

            //Desabilita o grid fora do postback
            if (!Page.IsPostBack)
            {
                this.Actived = false;
            }
        }

        public void Clear()
        {
            this.EnsureChildControls();
            // Resets the grid to no focused row, the first page, no filter and no data.
            grvSearch.FocusedRowIndex = -1;
            grvSearch.PageIndex = 0;
            grvSearch.FilterExpression = string.Empty;
            grvSearch.DataSource = null;
        }

        #endregion

        #region Métodos Auxiliares

        private void CreateButton()
        {
            btnSearch = ControlHelper.Create<Button>("btnSearch");
            btnSearch.ImageUrl = this.GetImageResourceUrl("ico-magnifier.png");
            // The update panel lists this button as an async trigger, so the click arrives as a
            // partial postback and leads to OpenSearch.
            btnSearch.Click += btnSearch_Click;
        }

        private void CreatePopUp()
        {

            ppuSearch = ControlHelper.Create<Popup>("ppuSearch");
            ppuSearch.Width = Unit.Pixel(800);
            ppuSearch.Height = Unit.Pixel(500);
            ppuSearch.ClientInstanceName = "ppuSearch";
            // Only the header close button closes the popup on the client. After a pick the server
            // closes it through ShowPopUp(false).
            ppuSearch.CloseAction = DevExpress.Web.ASPxClasses.CloseAction.CloseButton;
        }

        private void CreateGridView()
        {
            grvSearch = ControlHelper.Create<GridView>("grvSearch");
            grvSearch.CssClass = "Pridemex-Search-Grid";
            grvSearch.SkinID = "Pridemex-Search";
            grvSearch.Width = System.Web.UI.WebControls.Unit.Percentage(100);
            grvSearch.AutoGenerateColumns = false;
            grvSearch.Styles.AlternatingRow.Enabled = DevExpress.Utils.DefaultBoolean.True;
            
            grvSearch.DataSearch += new SearchEventHandler(grvSearch_DataSearch);
            grvSearch.DataFilterColumn += new FilterColumnEventHandler(grvSearch_DataFilterColumn);

            // Shows 15 rows per page with the pager visible.
            grvSearch.SettingsPager.PageSize = 15;
            grvSearch.SettingsPager.Mode = DevExpress.Web.ASPxGridView.GridViewPagerMode.ShowPager;
            grvSearch.SettingsBehavior.AllowSort = true;
            grvSearch.SettingsBehavior.AllowGroup = false;
            grvSearch.SettingsBehavior.AllowFocusedRow = true;
            grvSearch.Settings.ShowFilterRow = true;
            grvSearch.Settings.ShowFilterRowMenu = true;
            grvSearch.Settings.ShowGroupPanel = false;
        }

        private void CreateUpdatePannel()
        {
            uppSearch = new System.Web.UI.UpdatePanel();
            uppSearch.ID = "uppSearch";
            uppSearch.UpdateMode = UpdatePanelUpdateMode.Conditional;
            // Makes the button's Click an async postback that refreshes this panel.
            uppSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = btnSearch.ID, EventName = "Click" });
            // The Load handler runs on every request, and RequestClick checks the argument for a
            // double-click.
            uppSearch.Load += uppSearch_Load;
            uppSearch.ContentTemplate = new SearchTemplate(((DevExpress.Web.ASPxPopupControl.ASPxPopupControl)ppuSearch));
        }

        private object GetDataSource()
        {
            // With AlwaysLoadSource false and a cached source, the cache is returned without
            // touching the grid. Otherwise the grid is asked first.
            if (AlwaysLoadSource || _source.IsNull())
            {
                _source = grvSearch.GetSource(AlwaysLoadSource);
            }
            // If the grid had nothing, the DataSearch handlers are asked directly with fresh
            // arguments.
            if (_source.IsNull())
            {
              SearchEventArgs s = new SearchEventArgs();
                RaiseDataSearch(s);
                _source = s.DataSource;
            }

            return _source;
        }

        private void RaiseDataSearch(SearchEventArgs e)
        {
            if (DataSearch.IsNotNull())
            {
                DataSearch(this, e);
                _source = e.DataSource;
            }
        }

        private void OpenSearch()
        {
            // Showing the popup also sets Actived to true, so the branch below runs and the grid's
            // search reaches DataSearch.
            ShowPopUp();

            Clear();

            if (Actived)
            {
                SetConfigGrid();
                grvSearch.RaiseDataSearch();
            }
        }

        private void SetConfigGrid()
        {
            Clear();

            // A double-click posts back to the update panel with an argument such as
            // "p_grvSearch_DoubleClick_7", which RequestClick parses.
            grvSearch.ClientSideEvents.RowDblClick = string.Format("function(s, e) {{ e.processOnServer = false; __doPostBack('{0}','{1}_DoubleClick_' + e.visibleIndex.toString()); }}"
                                                                        , uppSearch.ClientID
                                                                        , grvSearch.ClientID);
            // Columns are cleared before being added, so reopening the search does not duplicate
            // them.
            grvSearch.Columns.Clear();
            grvSearch.AddColumns(ColumnFieldName,
                                 ColumnCaption,
                                 ColumnWidth,
                                 ColumnFormat,
                                 ColumnMaxLength);
        }

        private void RequestClick()
        {
            if (Actived)
            {
                var eventName = this.Page.GetEventArgument();
                // An empty argument (e.g. a plain button click) is skipped.
                if (eventName.IsNotEmpty())
                {
                    var searchDoubleClick = string.Format("{0}_{1}", grvSearch.ClientID, "DoubleClick");
                    var isSearchDoubleClick = eventName.StartsWith(searchDoubleClick);
                    if (isSearchDoubleClick)
                    {
                        // From "p_grvSearch_DoubleClick_7" the last piece after '_' is "7", giving
                        // visible index 7. Taking the last piece keeps underscores inside the
                        // ClientID from mattering.
                        var visibleIndex = eventName.Split('_').Last().ToInt();
                        var key = grvSearch.GetKey(visibleIndex);
                        var item = grvSearch.GetRow(visibleIndex);
                        SelectData(key, item);
                        // Hiding the popup also sets Actived to false, so later grid searches are
                        // ignored until the button is clicked again.
                        ShowPopUp(false);
                    }
                }
            }
        }

        private void SelectData(object key, object item)
        {
            if (DataSelected.IsNotNull())
            {
                var args = new SelectedEventArgs(key, item);
                DataSelected(this, args);
            }
        }

        private void ShowPopUp(bool exibe = true)
        {
            // Passes the flag to the popup and mirrors it into Actived, so the gate follows the
            // popup's visibility.
            ppuSearch.Show(exibe);
            Actived = exibe;
        }

        #endregion

        #region Tratamento de Eventos

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            OpenSearch();
        }

        protected void uppSearch_Load(object sender, EventArgs e)
        {
            RequestClick();
        }

        protected void grvSearch_DataSearch(object sender, SearchEventArgs e)
        {
            // Requests are dropped while inactive, so the handler is not called before the popup
            // is opened.
            if (Actived)
            {
                RaiseDataSearch(e);
            }
        }

        private void grvSearch_DataFilterColumn(object sender, FilterColumnEventArgs e)
        {
            // Forwarded with this control as sender, only when a handler is attached.
            if (DataFilterColumn.IsNotNull())
            {
                DataFilterColumn(this, e);
            }
        }

        #endregion
    }
}
