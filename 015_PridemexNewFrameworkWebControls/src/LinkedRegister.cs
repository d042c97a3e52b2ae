using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxEditors;
using Pridemex.NewFramework;


namespace Pridemex.NewFramework.Web.Controls {
    /// <summary>
    /// Composite field holding a label, a code box, a search popup and a description box, all
    /// inside one UpdatePanel. A typed code or a popup pick fills the key, code and description and
    /// raises DataSelected.
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:LinkedRegister runat=\"server\" ></{0}:LinkedRegister>")]
    public class LinkedRegister : WebControl, INamingContainer, IMaskControl, IExtendedControl {
        #region " Controles "

        private Label lblLabel;
        private TextBox txtValueField;
        private Search schSearch;
        private TextBox txtTextField;

        #endregion

        #region " Eventos "

        /// <summary>
        /// DataSearch and DataFilterColumn are forwarded from the inner search only when the page
        /// has subscribed to them. The page supplies the data through these.
        /// </summary>
        public event SearchEventHandler DataSearch;
        public event SelectedEventHandler DataSelected;
        public event FilterColumnEventHandler DataFilterColumn;

        #endregion

        #region " Propriedades "

        #region " Search "

        /// <summary>
        /// Passed through to the search control. The key read through this field is what this
        /// control stores as Key.
        /// </summary>
        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string KeyFieldName {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.schSearch.KeyFieldName;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.schSearch.KeyFieldName = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string PopupCaption {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.schSearch.PopupCaption;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.schSearch.PopupCaption = value;
            }
        }

        /// <summary>
        /// Names the property on each source row that holds the code shown in the code box. It is
        /// kept in ViewState because it is not passed to the search control.
        /// </summary>
        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ValueFieldName {
            get {
                return this.ViewState["ValueFieldName"].AsString();
            }
            set {
                this.ViewState["ValueFieldName"] = value;
            }
        }

        /// <summary>
        /// Names the property on each source row that fills the description box.
        /// </summary>
        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string TextFieldName {
            get {
                return this.ViewState["TextFieldName"].AsString();
            }
            set {
                this.ViewState["TextFieldName"] = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(true), Localizable(true)]
        public string ColumnCaption {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.schSearch.ColumnCaption;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.schSearch.ColumnCaption = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ColumnFieldName {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.schSearch.ColumnFieldName;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.schSearch.ColumnFieldName = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ColumnWidth {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.schSearch.ColumnWidth;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.schSearch.ColumnWidth = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ColumnFormat {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.schSearch.ColumnFormat;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.schSearch.ColumnFormat = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ColumnMaxLength {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.schSearch.ColumnMaxLength;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.schSearch.ColumnMaxLength = value;
            }
        }

        #endregion

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string LabelCaption {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.lblLabel.Text;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.lblLabel.Text = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string Width {
            get {
                return this.ViewState["Width"].AsString();
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.ViewState["Width"] = value;

                // Must run after ViewState is updated, since it reads this.Width. Children are
                // ensured above so the boxes exist when the width is applied.
                ControlHelper.ConfigWidth(this.Width, this.txtValueField, this.lblLabel, this.txtValueField, this.txtTextField);
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(false), Localizable(true)]
        public bool IsRequired {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.txtValueField.ValidationSettings.RequiredField.IsRequired;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                // Both boxes share the required flag and validation group, so the field validates
                // as one unit.
                this.txtValueField.ValidationSettings.RequiredField.IsRequired = value;
                this.txtTextField.ValidationSettings.RequiredField.IsRequired = value;
            }
        }

        [Bindable(true), Category("Behavior"), Localizable(true)]
        public string Mask {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.txtValueField.Mask;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.txtValueField.Mask = value;
            }
        }

        [Bindable(true), Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
        public MaskSettings MaskSettings {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.txtValueField.MaskSettings;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string ValidationGroup {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.txtValueField.ValidationSettings.ValidationGroup;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                // Keeps the code and description boxes in the same validation group.
                this.txtValueField.ValidationSettings.ValidationGroup = value;
                this.txtTextField.ValidationSettings.ValidationGroup = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(0), Localizable(true)]
        public int ValueMaxLength {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.txtValueField.MaxLength;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.txtValueField.MaxLength = value;
            }
        }

        [Bindable(true), Category("Behavior"), DefaultValue(true), Localizable(true)]
        public int TextMaxLength {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.txtTextField.MaxLength;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.txtTextField.MaxLength = value;
            }
        }

        [Bindable(true), Category("Data"), DefaultValue(null), Localizable(true)]
        public object Key {
            get {
                // Reads ViewState without building the child controls, which makes it usable
                // before CreateChildControls has run.
                return this.ViewState["Key"];
            }
            // Does not store the value directly. It looks the key up in the source and fills all
            // fields from the matching row, so the key that is stored comes from the row.
            set {
                //Garanto que os controles existam
                EnsureChildControls();
                this.SearchByKey(value);
            }
        }

        [Bindable(true), Category("Data"), DefaultValue(null), Localizable(true)]
        public object Value {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.txtValueField.Value;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.txtValueField.Value = value.AsString();
            }
        }

        [Bindable(true), Category("Data"), DefaultValue(null), Localizable(true)]
        public object Text {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.txtTextField.Value;
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.txtTextField.Value = value.AsString();
            }
        }

        [Bindable(true), Category("Data"), DefaultValue(null), Localizable(true)]
        public object Item {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.GetItem();
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                this.SearchByItem(value);
            }
        }

        [Bindable(true), DefaultValue(true), Localizable(true)]
        public bool ClientEnabled {
            get {
                // Defaults to true while nothing has been stored in ViewState.
                return this.ViewState["ClientEnabled"].ConvertTo<bool>(true);
            }
            set {
                //Garanto que os controles existam
                EnsureChildControls();

                // Stored in ViewState so the getter survives postbacks, and also pushed to each
                // child so they render with the same state.
                this.ViewState["ClientEnabled"] = value;
                this.txtValueField.ClientEnabled = value;
                this.schSearch.ClientEnabled = value;
                this.txtTextField.ClientEnabled = value;
            }
        }

        #endregion

        #region " Construção do controle "

        /// <summary>
        /// Clears first so that a repeated call rebuilds the tree instead of adding a second copy
        /// of the controls.
        /// </summary>
        protected override void CreateChildControls() {
            //Construo a interface
            Controls.Clear();

            //Configuro o DIV Principal
            HtmlGenericControl divWrapper = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-LinkedSearch-Wrapper");

            #region " Configuração dos controles "

            this.lblLabel = ControlHelper.Create<Label>("lblLabel");
            this.lblLabel.CssClass = "Pridemex-LinkedSearch-Label";

            this.txtValueField = ControlHelper.Create<TextBox>("txtValueField");
            this.txtValueField.CssClass = "Pridemex-LinkedSearch-ValueField";
            this.txtValueField.TextChanged += new EventHandler(txtValueField_TextChanged);
            // The code box posts back on change so TextChanged can run the lookup. The trigger
            // added below turns that postback into a partial update of the panel.
            this.txtValueField.AutoPostBack = true;

            // Only the decimal symbol of the mask is kept in the value, so other mask literals do
            // not take part in the code lookup.
            this.txtValueField.MaskSettings.IncludeLiterals = MaskIncludeLiteralsMode.DecimalSymbol;

            this.schSearch = ControlHelper.Create<Search>("schSearch");
            this.schSearch.DataSelected += new SelectedEventHandler(schSearch_DataSelected);
            this.schSearch.DataSearch += new SearchEventHandler(schSearch_DataSearch);
            this.schSearch.DataFilterColumn += new FilterColumnEventHandler(schSearch_DataFilterColumn);

            this.txtTextField = ControlHelper.Create<TextBox>("txtTextField");
            this.txtTextField.CssClass = "Pridemex-LinkedSearch-TextField";
            #endregion

            #region " Criação do update panel "
            //Utilizo um UpdatePanel para encapsular os 3 componentes
            UpdatePanel uppLinkedSearch = new UpdatePanel();
            uppLinkedSearch.ID = "uppLinkedSearch";
            // With Conditional mode the panel refreshes only on its own triggers, not on every
            // async postback of the page.
            uppLinkedSearch.UpdateMode = UpdatePanelUpdateMode.Conditional;

            //Adiciono o método que libera esse componente para utilização da busca
            uppLinkedSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = txtValueField.ID, EventName = "TextChanged" });
            uppLinkedSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = schSearch.ID, EventName = "DataSelected" });
            uppLinkedSearch.Triggers.Add(new AsyncPostBackTrigger { ControlID = schSearch.ID, EventName = "DataSearch" });

            // The template receives the controls already built here. Properties assigned through
            // EnsureChildControls before the panel instantiates its content therefore stay on the
            // same instances.
            uppLinkedSearch.ContentTemplate = new LinkedSearchTemplate(lblLabel, txtValueField, schSearch, txtTextField);

            divWrapper.Controls.Add(uppLinkedSearch);
            this.Controls.Add(divWrapper);

            #endregion

            //Atualizo os dados
            base.CreateChildControls();
        }

        /// <summary>
        /// Focus goes to the code box, because that is where input starts.
        /// </summary>
        public override void Focus() {
            EnsureChildControls();
            txtValueField.Focus();
        }

        /// <summary>
        /// Clears the stored key first, then both boxes through the properties and again through
        /// Text, and finally resets the popup's selection.
        /// </summary>
        public void Clear() {
            //Garanto que os controles existam
            EnsureChildControls();

            //Limpo os dados
            this.ViewState["Key"] = null;
            // AsString turns these nulls into the boxes' empty value.
            this.Value = null;
            this.Text = null;

            this.txtTextField.Text = string.Empty;
            this.txtValueField.Text = string.Empty;

            this.schSearch.Clear();
        }
        #endregion

        #region " Busca "

        /// <summary>
        /// Typing uses Change only, so a code that matches no row keeps what was typed.
        /// DataSelected is still raised for every edit.
        /// </summary>
        private void SearchByInput() {
            //Obtenho o valor input
            object value = this.txtValueField.Value;

            //Busco o item no data source do search
            object selectedItem = this.GetSelectedItemByValue(value);

            //Seleciono o item
            this.SelectData(selectedItem, EnumControlActions.Change);
        }

        /// <summary>
        /// Setting the key programmatically overwrites the code box without Change. Subscribers
        /// hear about it only when the key actually differs.
        /// </summary>
        private void SearchByKey(object key) {
            //Busco o item no data source do search
            object selectedItem = this.GetSelectedItemByKey(key);

            //Seleciono o item
            this.SelectData(selectedItem, EnumControlActions.Override);
        }

        /// <summary>
        /// Keeps the caller's object when its key is not in the search source. That way a record
        /// absent from the loaded data can still be shown.
        /// </summary>
        private void SearchByItem(object item) {
            //Obtenho a chave do item
            object key = ControlHelper.Eval(item, this.KeyFieldName);

            //Busco o item no data source do search
            object selectedItem = this.GetSelectedItemByKey(key);
            if (selectedItem.IsNotNull()) item = selectedItem;

            //Seleciono o item
            this.SelectData(item, EnumControlActions.Override);
        }

        /// <summary>
        /// Picking in the popup carries all three flags. The row always overwrites the code box,
        /// focus is set when the picked row yields no key, and DataSelected is raised even when the
        /// same key is chosen again.
        /// </summary>
        private void SearchBySelect(object item) {
            //Seleciono o item
            this.SelectData(item, EnumControlActions.Focus | EnumControlActions.Override | EnumControlActions.Change);
        }

        /// <summary>
        /// Returns null when the source has no items. Otherwise it returns the first row whose key
        /// field matches by string form, so with duplicate keys the earliest row wins.
        /// </summary>
        private object GetSelectedItemByKey(object key) {
            //Inicializo o retorno
            object item = null;

            var source = this.Source.CastAs<IEnumerable<object>>();
            if (source.HasItems()) {
                //Obtenho o valor como string
                string sKey = key.AsString();

                //Busco o item na datasource
                item = source.FirstOrDefault(x => ControlHelper.Eval(x, this.KeyFieldName).AsString().EquivalentTo(sKey));
            }

            return item;
        }

        /// <summary>
        /// Same lookup as by key, but on ValueFieldName. This is how a typed code finds its row.
        /// </summary>
        private object GetSelectedItemByValue(object value) {
            //Inicializo o retorno
            object item = null;

            var source = this.Source.CastAs<IEnumerable<object>>();
            if (source.HasItems()) {
                //Obtenho o valor como string
                string sValue = value.AsString();

                //Busco o item na datasource
                item = source.FirstOrDefault(x => ControlHelper.Eval(x, this.ValueFieldName).AsString().EquivalentTo(sValue));
            }

            return item;
        }

        #endregion

        #region " Operações do objeto "

        /// <summary>
        /// Reads the current key before FillValues runs, because FillValues overwrites
        /// ViewState["Key"]. Swapping these steps would make the old key equal the new one, and a
        /// changed key could no longer be detected.
        /// </summary>
        private void SelectData(object selectedItem, EnumControlActions action) {
            //Obtenho a chave nova
            object key = ControlHelper.Eval(selectedItem, this.KeyFieldName);

            //Mantenho a chave atual para consultas internas
            object oldKey = this.Key;

            //Pegando os valores do item e setando no controle
            this.FillValues(selectedItem, action.HasFlag(EnumControlActions.Override), action.HasFlag(EnumControlActions.Focus));

            //Verifico se o método foi adicionado e se a chave foi alterada, caso positivo, executo o método
            if (this.DataSelected.IsNotNull() && (action.HasFlag(EnumControlActions.Change) || this.KeyChanged(key, oldKey))) {
                // DataSelected is raised when the action carries Change, or when the key's string
                // form differs from the one held before the fill. With Override alone, as from Key
                // or Item, it fires only on a real key change.
                SelectedEventArgs e = new SelectedEventArgs(key, selectedItem);
                this.DataSelected(this, e);
            }
        }

        /// <summary>
        /// Compares keys by their string form, so 5 and "5" count as the same key.
        /// </summary>
        private bool KeyChanged(object key, object oldKey) {
            return !key.AsString().EquivalentTo(oldKey.AsString());
        }

        /// <summary>
        /// Takes the key from the item and stores it first, because the value and focus steps below
        /// test this.Key. When nothing matched and overrideValue is false, the typed code is kept
        /// while the description is refilled from the item.
        /// </summary>
        private void FillValues(object item, bool overrideValue, bool setFocus) {
            //Salvo a chave
            this.ViewState["Key"] = ControlHelper.Eval(item, this.KeyFieldName);

            //Mantenho o valor digitado quando o item não foi encontrado, a menos que o usuário tenha clicado na seleção
            this.Value = this.Key.IsNotNull() || overrideValue ? ControlHelper.Eval(item, this.ValueFieldName).AsString() : this.Value;

            //Seto o texto
            this.Text = ControlHelper.Eval(item, this.TextFieldName).ParseToString();

            //Verifico se deve ser setado o focus e se a operação foi efetuada por um item do search
            if (setFocus && this.Key.IsNull()) this.Focus();
        }

        /// <summary>
        /// Writes the current code and description back onto the item before returning it. A found
        /// item is a row from the search source, so that row itself is changed. When no row matches
        /// the key, a new instance of the source's element type is created instead.
        /// </summary>
        private object GetItem() {
            //Busco o item na datasource
            object item = this.GetSelectedItemByKey(this.Key);
            if (item.IsNull()) {
                //Se chegar aqui é porque está sendo adicionado um item que não está no banco
                Type type = this.Source.TryGetElementType(0);

                //Crio o item
                item = Reflector.CreateInstance(type);
            }

            //Setando o valor e o texto informados no item
            Reflector.SetPropertyValue(item, this.ValueFieldName, this.Value);
            Reflector.SetPropertyValue(item, this.TextFieldName, this.Text);

            return item;
        }

        #endregion

        #region " Operações do search "

        /// <summary>
        /// Does nothing when no handler is attached, so the search then has no data.
        /// </summary>
        private void RaiseDataSearch(SearchEventArgs e) {
            //Chamo o método que recupera os dados do banco caso o delegate tenha sido setado
            if (this.DataSearch.IsNotNull()) this.DataSearch(this, e);
        }

        #endregion

        #region " Eventos do controle "

        protected void txtValueField_TextChanged(object sender, EventArgs e) {
            this.SearchByInput();
        }

        #endregion


        #region " Eventos do search "

        protected void schSearch_DataSearch(object sender, SearchEventArgs e) {
            this.RaiseDataSearch(e);
        }

        protected void schSearch_DataSelected(object sender, SelectedEventArgs e) {
            this.SearchBySelect(e.Item);
        }

        private void schSearch_DataFilterColumn(object sender, FilterColumnEventArgs e) {
            //Chamo o método que recupera os dados da coluna do banco caso o delegate tenha sido setado
            if (this.DataFilterColumn.IsNotNull()) this.DataFilterColumn(this, e);
        }

        #endregion

        #region " Acesso as datas sources "

        #region " Search "

        public bool IsAccentInsensitiveFilter {
            get { EnsureChildControls(); return this.schSearch.IsAccentInsensitiveFilter; }
            set { EnsureChildControls(); this.schSearch.IsAccentInsensitiveFilter = value; }
        }

        #endregion

        /// <summary>
        /// Read-only view of the search control's data. All lookups here run against it, so it must
        /// be loaded before a typed code can resolve.
        /// </summary>
        public object Source {
            get {
                //Garanto que os controles existam
                EnsureChildControls();

                return this.schSearch.Source;
            }
        }

        #endregion

        #region " Classe para configuração do update panel "

        /// <summary>
        /// Adds the prebuilt controls in display order: label, code, search, description.
        /// </summary>
        private class LinkedSearchTemplate : ITemplate {
            private Label lblLabel;
            private TextBox txtValueField;
            private Search schSearch;
            private TextBox txtTextField;

            public LinkedSearchTemplate() { }
            public LinkedSearchTemplate(Label lbl, TextBox txtValue, Search search, TextBox txtText) {
                this.lblLabel = lbl;
                this.txtValueField = txtValue;
                this.schSearch = search;
                this.txtTextField = txtText;
            }

            public void InstantiateIn(Control container) {
                container.Controls.Add(this.lblLabel);
                container.Controls.Add(this.txtValueField);
                container.Controls.Add(this.schSearch);
                container.Controls.Add(this.txtTextField);
            }
        }

        #endregion
    }
}
