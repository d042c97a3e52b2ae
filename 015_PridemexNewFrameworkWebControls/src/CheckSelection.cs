/*
 * A composite ASP.NET control that lets the user pick several records in one of two ways: typing
 * comma-separated values into a text box, or choosing rows in a SearchSelection popup.
 * CreateChildControls wraps both children in an UpdatePanel whose triggers make typing and popup
 * events refresh only that panel. Typed text, a popup selection and a Keys assignment made in code
 * each resolve a set of keys, store them in ViewState["Keys"], write the matching display values
 * into the text box and raise DataSelected. Searching is left to the page: the child's DataSearch
 * is raised again from here, and Source reads back whatever data the child holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Pridemex.NewFramework;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    #region CheckSelection
    /// <summary>
    /// Checkbox Selection
    /// </summary>
    [ToolboxData("<{0}:CheckSelection runat=server></{0}:CheckSelection>")]
    public class CheckSelection : WebControl, INamingContainer
    {
        #region Private
        #region Variables
        /// <summary>
        /// Shows the selected display values joined with commas; editing it posts back and runs
        /// SearchByInput.
        /// </summary>
        private ASPxTextBox txtValue;
        /// <summary>
        /// Popup selector that holds the data source and the grid selection; its KeyFieldName is
        /// the key column for every search path.
        /// </summary>
        private SearchSelection slnSearchSelection;
        #endregion
        #endregion

        #region Protected
        #region Inherit
        /// <summary>
        /// Both child fields stay null until this runs, which is why every accessor that touches
        /// them calls EnsureChildControls first.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Clearing first means that a rebuild replaces the child tree instead of adding a
            // second copy of it.
            this.Controls.Clear();

            HtmlGenericControl div = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-CheckSelection-Wrapper");

            // txtValue
            txtValue = ControlHelper.Create<ASPxTextBox>("txtValueField");
            txtValue.CssClass = "Pridemex-CheckSelection-ValueField";
            // AutoPostBack makes TextChanged reach the server as soon as the text is edited, and
            // that is what drives SearchByInput.
            txtValue.AutoPostBack = true;
            txtValue.TextChanged += txtValue_TextChanged;

            // slnSearchSelection
            slnSearchSelection = ControlHelper.Create<SearchSelection>("slnSearchSelection");
            slnSearchSelection.ButtonImageUrl = ResourceHelper.GetImageResourceUrl(this, "ico-magnifier.png");
            slnSearchSelection.DataSelected += slnSearchSelection_DataSelected;
            slnSearchSelection.DataSearch += slnSearchSelection_DataSearch;
            slnSearchSelection.PersistSelection = true;
            slnSearchSelection.Enabled = true;
            slnSearchSelection.FloatRight = false;


            // update panel
            UpdatePanel upp = new UpdatePanel();
            upp.ID = "uppCheckSelection";
            // The triggers read the IDs from the child objects, so they follow whatever ID
            // ControlHelper.Create assigned to each child.
            upp.Triggers.Add(new AsyncPostBackTrigger()
            {
                ControlID = txtValue.ID,
                EventName = "TextChanged"
            });
            upp.Triggers.Add(new AsyncPostBackTrigger()
            {
                ControlID = slnSearchSelection.ID,
                EventName = "DataSearch"
            });
            upp.Triggers.Add(new AsyncPostBackTrigger()
            {
                ControlID = slnSearchSelection.ID,
                EventName = "DataSelected"
            });
            // The children are created outside the template and handed to it, so the fields point
            // at the same instances that the UpdatePanel places into its content.
            upp.ContentTemplate = new CheckSelectionTemplate(txtValue, slnSearchSelection);

            div.Controls.Add(upp);

            // add wrapper
            this.Controls.Add(div);

            base.CreateChildControls();
        }
        #endregion
        #endregion

        #region Handles

        /// <summary>
        /// Trigguered when get Data for search
        /// </summary>
        public event SearchEventHandler DataSearch;

        /// <summary>
        /// Triggered when records was selected
        /// </summary>
        public event MultiSelectedEventHandler DataSelected;

        #endregion

        #region Properties

        /// <summary>
        /// Width to main control
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Width
        {
            get
            {
                // Width is kept only in ViewState, so reading it never builds the children; the
                // setter applies it to the text box straight away.
                return ConvertHelper.ToString(ViewState["Width"]);
            }
            set
            {
                EnsureChildControls();
                ViewState["Width"] = value;
                ControlHelper.ConfigWidth(Width, txtValue, txtValue);
            }
        }

        /// <summary>
        /// Key column to be send
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string KeyFieldName
        {
            get
            {
                // The key column is stored on the child, not in ViewState, and every search path
                // reads it from there.
                EnsureChildControls();
                return slnSearchSelection.KeyFieldName;
            }
            set
            {
                EnsureChildControls();
                slnSearchSelection.KeyFieldName = value;
            }
        }

        /// <summary>
        /// A validation group
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ValidationGroup
        {
            get
            {
                EnsureChildControls();
                // Validation is attached to the text box, so it checks the displayed values and
                // not ViewState["Keys"].
                return txtValue.ValidationSettings.ValidationGroup;
            }
            set
            {
                EnsureChildControls();
                txtValue.ValidationSettings.ValidationGroup = value;
            }
        }

        /// <summary>
        /// A field required
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool IsRequired
        {
            get
            {
                EnsureChildControls();
                // Required checking works on the text box, which is cleared when no values
                // resolve, so an unmatched entry fails it once the postback has run.
                return txtValue.ValidationSettings.RequiredField.IsRequired;
            }
            set
            {
                EnsureChildControls();
                txtValue.ValidationSettings.RequiredField.IsRequired = value;
            }
        }

        /// <summary>
        /// Value column to be send
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ValueFieldName
        {
            get
            {
                // ValueFieldName is the column that is shown in the text box and compared against
                // typed entries; it lives in ViewState, unlike the other column settings.
                return ConvertHelper.ToString(ViewState["ValueFieldName"]);
            }
            set
            {
                ViewState["ValueFieldName"] = value;
            }
        }

        /// <summary>
        /// Column Caption
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnCaption
        {
            get
            {
                EnsureChildControls();
                return slnSearchSelection.ColumnCaption;
            }
            set
            {
                EnsureChildControls();
                slnSearchSelection.ColumnCaption = value;
            }
        }

        /// <summary>
        /// Column Field Name
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnFieldName
        {
            get
            {
                EnsureChildControls();
                return slnSearchSelection.ColumnFieldName;
            }
            set
            {
                EnsureChildControls();
                slnSearchSelection.ColumnFieldName = value;
            }
        }

        /// <summary>
        /// Column Width
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnWidth
        {
            get
            {
                EnsureChildControls();
                return slnSearchSelection.ColumnWidth;
            }
            set
            {
                EnsureChildControls();
                slnSearchSelection.ColumnWidth = value;
            }
        }

        /// <summary>
        /// Column Format
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnFormat
        {
            get
            {
                EnsureChildControls();
                return slnSearchSelection.ColumnFormat;
            }
            set
            {
                EnsureChildControls();
                slnSearchSelection.ColumnFormat = value;
            }
        }

        /// <summary>
        /// Column MaxLength
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ColumnMaxLength
        {
            get
            {
                EnsureChildControls();
                return slnSearchSelection.ColumnMaxLength;
            }
            set
            {
                EnsureChildControls();
                slnSearchSelection.ColumnMaxLength = value;
            }
        }

        /// <summary>
        /// Popup Caption
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public string PopupCaption
        {
            get
            {
                EnsureChildControls();
                return slnSearchSelection.PopupCaption;
            }
            set
            {
                EnsureChildControls();
                slnSearchSelection.PopupCaption = value;
            }
        }

        /// <summary>
        /// Data
        /// </summary>
        [Bindable(true)]
        [Category("Data")]
        [DefaultValue(null)]
        [Localizable(true)]
        public IEnumerable Keys
        {
            get
            {
                // When the stored value yields no items, an empty sequence is returned instead, so
                // callers can enumerate the result without a null check.
                IEnumerable keys = ViewState["Keys"].CastAs<IEnumerable>();

                if (keys.HasNotItems())
                {
                    keys = Enumerable.Empty<object>();
                }

                return keys;
            }
            set
            {
                EnsureChildControls();

                // Assigning keys does not store them directly: SearchByKeys stores them, refreshes
                // the text and also raises DataSelected.
                List<object> keys = value.ToList<object>();

                SearchByKeys(keys);
            }
        }

        /// <summary>
        /// Data
        /// </summary>
        [Bindable(true)]
        [Category("Data")]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Source
        {
            get
            {
                // This control never sets the data; it only reads what the child holds, so Source
                // has no setter.
                return GetDataSource();
            }
        }

        /// <summary>
        /// Client Enabled
        /// </summary>
        [Bindable(true)]
        [DefaultValue(true)]
        [Localizable(true)]
        public bool ClientEnabled
        {
            get
            {
                // Returns true when nothing has been stored yet.
                return ConvertHelper.ConvertTo<bool>(ViewState["ClientEnabled"], true);
            }
            set
            {
                EnsureChildControls();

                ViewState["ClientEnabled"] = value;

                // The getter reads back the ViewState value, while the setter pushes the flag to
                // both children.
                txtValue.ClientEnabled = value;
                slnSearchSelection.ClientEnabled = value;
            }
        }


        /// <summary>
        /// Like the other pass-through properties, this one calls EnsureChildControls, so it
        /// can be used before the child controls are created.
        /// </summary>
        public bool IsAccentInsensitiveFilter
        {
            get { EnsureChildControls(); return slnSearchSelection.IsAccentInsensitiveFilter; }
            set { EnsureChildControls(); slnSearchSelection.IsAccentInsensitiveFilter = value; }
        }

        #endregion

        #region Public

        // @Override

        /// <summary>
        /// Focus in Control
        /// </summary>
        public override void Focus()
        {
            EnsureChildControls();
            // Focus goes to the text box, the editable part of the control.
            txtValue.Focus();
        }

        /// <summary>
        /// Clear caontrol
        /// </summary>
        public void Clear()
        {
            EnsureChildControls();
            // Text, child selection and stored keys are all reset; DataSelected is not raised.
            txtValue.Text = string.Empty;

            slnSearchSelection.Clear();

            ViewState["Keys"] = null;
        }

        /// <summary>
        /// Get selected Keys
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> GetSelectedKeys<T>()
        {

            // Reads through Keys, so when nothing is selected the conversion receives an empty
            // sequence rather than null.
            return Keys.ConvertAllTo<T>();

        }

        #endregion

        #region Internal

        /// <summary>
        /// Get Current Data
        /// </summary>
        /// <returns></returns>
        private object GetDataSource()
        {
            EnsureChildControls();

            object data = slnSearchSelection.Source;

            return data;
        }

        #endregion

        #region Action

        /// <summary>
        /// Search by txtValue
        /// </summary>
        private void SearchByInput()
        {
            // Splits on commas and keeps at most the first 100 entries; for example "A, B,C" gives
            // "A", " B" and "C", and these are trimmed below.
            IEnumerable<string> keys = txtValue.Text.SplitWith<string>(",").Take(100);  // Limitar pesquisa em 100 itens

            IEnumerable<object> result = Enumerable.Empty<object>();

            // The "as" cast gives null unless the data is an IEnumerable<object>, such as a list
            // of a reference type; on null, no rows match.
            IEnumerable<object> source = Source as IEnumerable<object>;

            if (keys.HasItems() && source.HasItems())
            {
                string[] sKeys = keys.ToArray(k => k.Trim());

                // Keeps the rows whose ValueFieldName value matches any typed entry; ToList runs
                // the filter once, so the two Select calls below do not repeat it.
                result = source.Where(x => x.Eval(ValueFieldName).AsString().EquivalentAny(sKeys)).ToList();
            }

            // Keys come only from matched rows, so typed entries with no match drop out; typing
            // "A,Z" where only A exists yields a single key.
            List<object> keysResult = result.Select(x => x.Eval(KeyFieldName)).ToList();

            // Pushes the resolved keys into the child so that its grid selection agrees with the
            // typed text.
            slnSearchSelection.SetKeys(keysResult.ToParams());

            ViewState["Keys"] = keysResult;

            // The text box is rewritten from the matched rows, so after the postback it holds
            // those values without duplicates and sorted, as FillValues produces them.
            List<object> valuesResult = result.Select(x => x.Eval(ValueFieldName)).ToList();

            FillValues(valuesResult);

            // The event is null when no handler is attached.
            if (DataSelected.IsNotNull())
            {
                MultiSelectedEventArgs e = new MultiSelectedEventArgs(keysResult);

                DataSelected(this, e);
            }
        }

        /// <summary>
        /// Search by Keys
        /// </summary>
        /// <param name="keys"></param>
        private void SearchByKeys(IEnumerable<object> keys)
        {
            IEnumerable<object> result = Enumerable.Empty<object>();

            // Keys are turned into strings so they can be compared with the string form of each
            // row's KeyFieldName value.
            IEnumerable<string> sKeysResult = keys.ConvertAllTo<string>();

            IEnumerable<object> source = Source as IEnumerable<object>;

            if (sKeysResult.HasItems() && source.HasItems())
            {
                string[] sKeys = sKeysResult.ToArray(k => k.Trim());

                result = source.Where(x => x.Eval(KeyFieldName).AsString().EquivalentAny(sKeys)).ToList();
            }

            // Unlike SearchByInput, the child and ViewState get the keys exactly as given,
            // including those with no matching row; only the display text is limited to matched
            // rows.
            slnSearchSelection.SetKeys(keys.ToParams());

            ViewState["Keys"] = keys;

            List<object> valuesResult = result.Select(x => x.Eval(ValueFieldName)).ToList();

            FillValues(valuesResult);

            if (DataSelected.IsNotNull())
            {
                MultiSelectedEventArgs e = new MultiSelectedEventArgs(keys);

                DataSelected(this, e);
            }
        }

        /// <summary>
        /// Search by grdSearch → Select
        /// </summary>
        private void SearchBySelect()
        {
            // Each returned item is read as an object array holding the key at index 0 and the
            // value at index 1, the same order as the field names passed here.
            List<object> result = slnSearchSelection.GetSelectedFieldValues(KeyFieldName, ValueFieldName).ToList();

            List<object> keys = result.Select(x => x.CastAs<object[]>()[0]).ToList();

            List<object> values = result.Select(x => x.CastAs<object[]>()[1]).ToList();

            // SetKeys is not called here because the selection came from the child itself.
            ViewState["Keys"] = keys;

            FillValues(values);

            if (DataSelected.IsNotNull())
            {
                MultiSelectedEventArgs e = new MultiSelectedEventArgs(keys);

                DataSelected(this, e);
            }
        }

        /// <summary>
        /// Fill txtFieldCheckSelection
        /// </summary>
        /// <param name="values"></param>
        private void FillValues(IEnumerable<object> values)
        {
            object value = null;

            // With no values, value stays null, which clears the text box.
            if (values.HasItems())
            {
                // For example, the values "B", "A", "B" become "A,B"; at most 100 distinct values
                // are joined.
                value = values.ConvertAllTo<string>()    // Converter tudo para string 
                                .Distinct()                 // Valores únicos
                                .OrderBy(x => x)            // Ordenados
                                .Take(100)                  // Pegar os 100 primeiros
                                .JoinWith(",");             // Juntando com ","
            }

            // The variable is typed object, so overload resolution picks the object overload and
            // this call does not recurse.
            FillValues(value);
        }

        /// <summary>
        /// Fill txtFieldCheckSelection
        /// </summary>
        /// <param name="value"></param>
        private void FillValues(object value)
        {
            // Every path that changes the displayed text ends here.
            txtValue.Value = value;
        }

        #endregion

        #region Events

        /// <summary>
        /// trigger DataSearch
        /// </summary>
        /// <param name="e"></param>
        private void RaiseDataSearch(SearchEventArgs e)
        {
            // Without subscribers the event is null and the search request is dropped.
            if (DataSearch.IsNotNull())
            {
                DataSearch(this, e);
            }
        }

        /// <summary>
        /// DataSaerch Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void slnSearchSelection_DataSearch(object sender, SearchEventArgs e)
        {
            // The same SearchEventArgs instance is passed on to the page's handlers.
            RaiseDataSearch(e);
        }

        /// <summary>
        /// Event DataSelected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void slnSearchSelection_DataSelected(object sender, MultiSelectedEventArgs e)
        {
            // The child's event arguments are not used; the selection is read again from the child
            // so that the values can be taken along with the keys.
            SearchBySelect();
        }

        /// <summary>
        /// Event of txtValueField
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void txtValue_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on the postback that AutoPostBack causes.
            SearchByInput();
        }



        #endregion

        #region Templates

        /// <summary>
        /// Holds references to controls that already exist and adds those same instances whenever
        /// the UpdatePanel instantiates its content.
        /// </summary>
        private class CheckSelectionTemplate : ITemplate
        {
            ASPxTextBox _txtValue;
            SearchSelection _msl;

            public CheckSelectionTemplate(ASPxTextBox txtValue, SearchSelection msl)
            {
                _txtValue = txtValue;
                _msl = msl;
            }

            public void InstantiateIn(Control container)
            {
                // The text box is added before the selector, which sets their render order inside
                // the panel.
                container.Controls.Add(_txtValue);
                container.Controls.Add(_msl);
            }
        }



        #endregion
    }
    #endregion
}
