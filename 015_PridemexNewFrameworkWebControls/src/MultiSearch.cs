/*
 * A composite web control lets the user pick several records by key, combining a caption label, an
 * editable value box, a popup search selection and a disabled text box inside an update panel. A
 * selection can come from three paths: typing comma-separated values (TextChanged →
 * SearchByInput), picking rows in the popup (DataSelected → SearchBySelect), or assigning the Keys
 * property (SearchByKeys). Each path stores its keys in ViewState["Keys"] and ends in FillValues,
 * which writes both boxes and raises DataSelected. The popup's DataSearch is passed straight on to
 * this control's DataSearch subscribers. Most properties call EnsureChildControls and forward to a
 * child control, while Width, TextFieldName, ValueFieldName, ClientEnabled and the keys live in
 * this control's ViewState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    [ToolboxData("<{0}:MultiSearch runat=server></{0}:MultiSearch>")]
    public class MultiSearch : System.Web.UI.WebControls.WebControl, INamingContainer
    {
        #region template

        /// <summary>
        /// Adds the four child controls that MultiSearch already created, not new ones, to the
        /// update panel's container, in the order label, value box, selection, text box. Because
        /// the instances are shared, the outer fields keep pointing at the live controls.
        /// </summary>
        private class MultiSearchTemplate : ITemplate
        {
            #region Variables

            private System.Web.UI.WebControls.Label _lbl;
            private SearchSelection _msl;
            private TextBox _txtText;
            private TextBox _txtValue;

            #endregion

            #region Constructors

            public MultiSearchTemplate(System.Web.UI.WebControls.Label lbl, TextBox txtValue, SearchSelection msl, TextBox txtText)
            {
                _lbl = lbl;
                _txtValue = txtValue;
                _msl = msl;
                _txtText = txtText;
            }

            #endregion

            #region Methods

            public void InstantiateIn(Control container)
            {
                container.Controls.Add(_lbl);
                container.Controls.Add(_txtValue);
                container.Controls.Add(_msl);
                container.Controls.Add(_txtText);
            }

            #endregion
        }

        #endregion
        #region Controls

        /// <summary>
        /// These fields exist only after CreateChildControls has run, which is why every member
        /// touching them calls EnsureChildControls first.
        /// </summary>
        private UpdatePanel uppMultiSearch;
        private System.Web.UI.WebControls.Label lblLabel;
        private SearchSelection slnSearchSelection;
        private TextBox txtText;
        private TextBox txtValue;

        #endregion

        #region Events

        /// <summary>
        /// Raised with the selection's own arguments whenever the selection raises DataSearch.
        /// </summary>
        public event SearchEventHandler DataSearch;
        /// <summary>
        /// Raised by FillValues at the end of every search path, with the keys currently stored in
        /// ViewState.
        /// </summary>
        public event MultiSelectedEventHandler DataSelected;

        #endregion

        #region Properties

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string LabelCaption
        {
            get
            {
                EnsureChildControls();
                return lblLabel.Text;
            }
            set
            {
                EnsureChildControls();
                lblLabel.Text = value;
            }
        }

        /// <summary>
        /// This string property hides the inherited WebControl.Width; the setter stores the text
        /// and then hands it to ControlHelper.ConfigWidth together with the child controls.
        /// </summary>
        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string Width
        {
            get { return ConvertHelper.ToString(ViewState["Width"]); }
            set
            {
                EnsureChildControls();
                ViewState["Width"] = value;
                ControlHelper.ConfigWidth(Width, txtValue, lblLabel, txtValue, txtText);
            }
        }

        /// <summary>
        /// Stored on the selection control; also the field read from each source item to produce
        /// the keys kept in ViewState.
        /// </summary>
        [Bindable(true), DefaultValue(""), Localizable(true), Category("Behavior")]
        public string KeyFieldName
        {
            get
            {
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
        /// Read from the matched item only when typed input matches exactly one item, to fill the
        /// text box.
        /// </summary>
        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string TextFieldName
        {
            get { return ConvertHelper.ToString(ViewState["TextFieldName"]); }
            set { ViewState["TextFieldName"] = value; }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ValidationGroup
        {
            get
            {
                EnsureChildControls();
                return txtValue.ValidationSettings.ValidationGroup;
            }
            set
            {
                EnsureChildControls();
                txtValue.ValidationSettings.ValidationGroup = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(false), Localizable(true)]
        public bool IsRequired
        {
            get
            {
                EnsureChildControls();
                return txtValue.ValidationSettings.RequiredField.IsRequired;
            }
            set
            {
                EnsureChildControls();
                txtValue.ValidationSettings.RequiredField.IsRequired = value;
            }
        }

        /// <summary>
        /// Typed input is matched against this field, and its values are what the value box shows.
        /// </summary>
        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ValueFieldName
        {
            get { return ConvertHelper.ToString(ViewState["ValueFieldName"]); }
            set { ViewState["ValueFieldName"] = value; }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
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

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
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

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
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

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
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

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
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

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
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
        /// Read with a fallback of true when ViewState has no entry; the setter updates the value
        /// box and selection but not the text box, which stays disabled.
        /// </summary>
        [Bindable(true), DefaultValue(true), Localizable(true)]
        public bool ClientEnabled
        {
            get { return ConvertHelper.ConvertTo<bool>(ViewState["ClientEnabled"], true); }
            set
            {
                EnsureChildControls();
                ViewState["ClientEnabled"] = value;
                txtValue.ClientEnabled = value;
                slnSearchSelection.ClientEnabled = value;
            }
        }

        /// <summary>
        /// The getter never returns null: a missing or empty ViewState entry becomes an empty
        /// sequence. Assigning runs SearchByKeys, so the selection, both boxes and DataSelected are
        /// all updated, not just the stored keys.
        /// </summary>
        [Bindable(true), Category("Data"), DefaultValue(null), Localizable(true)]
        public System.Collections.IEnumerable Keys
        {
            get
            {
                System.Collections.IEnumerable keys = ViewState["Keys"].CastAs<System.Collections.IEnumerable>();
                if (keys.HasNotItems())
                {
                    keys = Enumerable.Empty<object>();
                }
                return keys;
            }
            set
            {
                EnsureChildControls();
                List<object> keys = value.ToList<object>();
                SearchByKeys(keys);
            }
        }

        /// <summary>
        /// Read-only; the data comes from the selection control's Source.
        /// </summary>
        [Bindable(true), Category("Data"), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Source
        {
            get
            {
                return GetDataSource();
            }
        }

        #endregion

        #region eventos

        /// <summary>
        /// Controls.Clear keeps a rebuild from adding the children twice. CreateUpdatePanel must
        /// come after the value box and selection are created, because its triggers use their IDs
        /// and its template takes their instances.
        /// </summary>
        protected override void CreateChildControls()
        {
            Controls.Clear();

            var divWrapper = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-MultiSearch-Wrapper");

            CreateLabel();
            CreateTextValue();
            CreateMultiSelection();
            CreateTextField();
            CreateUpdatePanel();

            divWrapper.Controls.Add(uppMultiSearch);
            Controls.Add(divWrapper);

            base.CreateChildControls();
        }

        /// <summary>
        /// Focus goes to the value box, the only box the user types into.
        /// </summary>
        public override void Focus()
        {
            EnsureChildControls();
            txtValue.Focus();
        }

        #endregion

        #region methodos

        /// <summary>
        /// Resets both boxes, the selection and the stored keys; unlike the search paths it does
        /// not raise DataSelected.
        /// </summary>
        public void Clear()
        {
            EnsureChildControls();
            txtText.Text = string.Empty;
            txtValue.Text = string.Empty;
            slnSearchSelection.Clear();
            ViewState["Keys"] = null;
        }

        /// <summary>
        /// Converts each stored key to T; yields nothing when no keys are stored.
        /// </summary>
        public IEnumerable<T> GetSelectedKeys<T>()
        {
            return Keys.ConvertAllTo<T>();
        }

        #endregion

        #region criadores

        private void CreateLabel()
        {
            lblLabel = ControlHelper.Create<System.Web.UI.WebControls.Label>("lblLabel");
            lblLabel.CssClass = "Pridemex-MultiSearch-Label";
        }

        private void CreateTextValue()
        {
            txtValue = ControlHelper.Create<TextBox>("txtValueField");
            txtValue.CssClass = "Pridemex-MultiSearch-ValueField";
            // AutoPostBack makes an edit post back and raise TextChanged, which the trigger set in
            // CreateUpdatePanel turns into a partial update.
            txtValue.AutoPostBack = true;
            txtValue.TextChanged += txtValue_TextChanged;
        }

        private void CreateMultiSelection()
        {
            slnSearchSelection = ControlHelper.Create<SearchSelection>("slnSearchSelection");
            slnSearchSelection.ButtonImageUrl = ResourceHelper.GetImageResourceUrl(this, "ico-magnifier.png");
            slnSearchSelection.DataSelected += slnSearchSelection_DataSelected;
            slnSearchSelection.DataSearch += slnSearchSelection_DataSearch;
            slnSearchSelection.Enabled = true;
            slnSearchSelection.FloatRight = false;
        }

        private void CreateTextField()
        {
            txtText = ControlHelper.Create<TextBox>("txtTextField");
            txtText.CssClass = "Pridemex-MultiSearch-TextField";
            txtText.ValidationSettings.Display = Display.Dynamic;
            // The text box is display only; FillValues is the only code here that writes it.
            txtText.Enabled = false;
        }

        private void CreateUpdatePanel()
        {
            uppMultiSearch = new UpdatePanel();
            uppMultiSearch.ID = "uppMultiSearch";
            // The update panel refreshes on the value box's TextChanged and on the selection's
            // DataSearch and DataSelected.
            uppMultiSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = txtValue.ID, EventName = "TextChanged" });
            uppMultiSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = slnSearchSelection.ID, EventName = "DataSearch" });
            uppMultiSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = slnSearchSelection.ID, EventName = "DataSelected" });
            uppMultiSearch.ContentTemplate = new MultiSearchTemplate(lblLabel, txtValue, slnSearchSelection, txtText);
        }

        #endregion

        #region logicas

        private object GetDataSource()
        {
            EnsureChildControls();
            object source = slnSearchSelection.Source;
            return source;
        }

        /// <summary>
        /// The value-box text is cut into at most 100 pieces with SplitWith and each piece is
        /// trimmed. Example: input "A, B" keeps the items whose ValueFieldName value is equivalent
        /// to "A" or "B". If exactly one item matches, its own value and TextFieldName text are
        /// shown; for zero or several matches the matched values go through the list overload of
        /// FillValues, and zero matches store an empty key list and leave both boxes empty.
        /// </summary>
        private void SearchByInput()
        {
            IEnumerable<string> searchKeys = txtValue.Text.SplitWith<string>(",").Take(100);
            IEnumerable<object> filter = Enumerable.Empty<object>();
            IEnumerable<object> source = this.Source.CastAs<IEnumerable<object>>();
            if (searchKeys.HasItems() && source.HasItems())
            {
                string[] keys = searchKeys.ToArray(k => k.Trim());
                // ToList fixes the matches once, so the later Select and Count calls do not
                // evaluate the fields again.
                filter = source.Where(x => ControlHelper.Eval(x, ValueFieldName).AsString().EquivalentAny(keys)).ToList();
            }
            // Keys are stored before FillValues because FillValues reads Keys for the DataSelected
            // arguments.
            this.ViewState["Keys"] = filter.Select(x => ControlHelper.Eval(x, KeyFieldName)).ToList();
            if (filter.Count() == 1)
            {
                object data = filter.FirstOrDefault();
                FillValues(ControlHelper.Eval(data, ValueFieldName), ControlHelper.Eval(data, TextFieldName));
            }
            else
            {
                List<object> values = filter.Select(x => ControlHelper.Eval(x, ValueFieldName)).ToList();
                FillValues(values);
            }
        }

        /// <summary>
        /// Matches source items on KeyFieldName rather than ValueFieldName. The keys are stored and
        /// passed to the selection as given, not narrowed to the matches, so a key absent from the
        /// source stays selected but adds no value to the box.
        /// </summary>
        private void SearchByKeys(IEnumerable<object> keys)
        {
            IEnumerable<object> filter = Enumerable.Empty<object>();
            IEnumerable<string> searchKeys = keys.ConvertAllTo<string>();
            IEnumerable<object> source = Source.CastAs<IEnumerable<object>>();
            if (searchKeys.HasItems() && source.HasItems())
            {
                string[] sKeys = searchKeys.ToArray(k => k.Trim());
                filter = source.Where(x => ControlHelper.Eval(x, KeyFieldName).AsString().EquivalentAny(sKeys)).ToList();
            }
            slnSearchSelection.SetKeys(keys.ToParams());
            ViewState["Keys"] = keys;
            List<object> texts = filter.Select(x => ControlHelper.Eval(x, ValueFieldName)).ToList();
            FillValues(texts);
        }

        /// <summary>
        /// Each selected row arrives as an array in the order the field names are passed: index 0
        /// holds the KeyFieldName value and index 1 the ValueFieldName value.
        /// </summary>
        private void SearchBySelect()
        {
            List<object> keyVals = slnSearchSelection.GetSelectedFieldValues(KeyFieldName, ValueFieldName).ToList();
            List<object> keys = keyVals.Select(x => x.CastAs<object[]>()[0]).ToList();
            List<object> texts = keyVals.Select(x => x.CastAs<object[]>()[1]).ToList();
            ViewState["Keys"] = keys;
            FillValues(texts);
        }

        /// <summary>
        /// Values are turned into strings, duplicates removed, sorted and capped at 100, then
        /// joined with commas; for values 3, 1, 3 the box gets "1,3". The text box gets a fixed
        /// marker when any value exists and is emptied when none does.
        /// </summary>
        private void FillValues(IEnumerable<object> values)
        {
            object val = null;
            object txt = null;
            if (values.HasItems())
            {
                val = values.ConvertAllTo<string>().Distinct().OrderBy(x => x).Take(100).JoinWith(",");
                txt = "SELECAO";
            }
            FillValues(val, txt);
        }

        /// <summary>
        /// Every search path stores ViewState["Keys"] before calling here, so the event arguments
        /// built from Keys match what was just shown.
        /// </summary>
        private void FillValues(object value, object text)
        {
            txtValue.Value = value;
            txtText.Value = text.ParseToString();
            if (DataSelected.IsNotNull())
            {
                MultiSelectedEventArgs args = new MultiSelectedEventArgs(Keys.Cast<object>());
                DataSelected(this, args);
            }
        }

        /// <summary>
        /// Does nothing when the page has not subscribed to DataSearch.
        /// </summary>
        private void RaiseDataSearch(SearchEventArgs e)
        {
            if (DataSearch.IsNotNull())
            {
                DataSearch(this, e);
            }
        }

        #endregion

        #region delegates

        protected void slnSearchSelection_DataSearch(object sender, SearchEventArgs e)
        {
            RaiseDataSearch(e);
        }

        /// <summary>
        /// The selection's event arguments are ignored; the current rows are read back from the
        /// selection in SearchBySelect.
        /// </summary>
        protected void slnSearchSelection_DataSelected(object sender, MultiSelectedEventArgs e)
        {
            SearchBySelect();
        }

        protected void txtValue_TextChanged(object sender, EventArgs e)
        {
            SearchByInput();
        }

        #endregion
    }
}
