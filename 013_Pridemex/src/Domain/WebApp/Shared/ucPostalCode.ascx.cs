/*
 * A user control for choosing a postal code, either by typing its number or by picking state, city
 * and code in a popup grid. A typed number goes through FindValueByNumber. A grid double-click
 * comes back as a postback argument that is read when the update panel loads. Both paths end in
 * SelectData, which writes the id into the hidden field and the number into the text box, and
 * raises DataSelected when the key differs from the previous one. IsActive, kept in ViewState and
 * set together with the popup's visibility, gates the popup's data searches and the handling of
 * the double-click argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Domain.WebApp.Shared
{
    public partial class ucPostalCode : BaseUserControl
    {
        public event SelectedEventHandler DataSelected;

        protected bool IsActive
        {
            // With no ViewState entry this yields true, so Page_Load stores false on the first
            // request to make the popup start inactive.
            get { return this.ViewState["Active"].ConvertTo<bool>(true); }
            set { this.ViewState["Active"] = value; }
        }

        public System.Web.UI.WebControls.Unit Width
        {
            get { return this.txtValue.Width; }
            set { this.txtValue.Width = value; }
        }

        public bool IsRequired
        {
            get { return this.txtValue.IsRequired; }
            set { this.txtValue.IsRequired = value; }
        }

        [System.ComponentModel.Bindable(true)]
        public object Key
        {
            // The key is the hidden field's text, or null when it is empty; the setter looks the
            // code up by id, so an id that resolves to no code leaves the current selection as it
            // is.
            get { return this.hdnId.Value.IsNotEmpty() ? this.hdnId.Value : null; }
            set { this.FindValueById(value); }
        }

        public object Value
        {
            get { return this.txtValue.Value; }
            set { this.txtValue.Value = value; }
        }

        public string PopupCaption
        {
            get { return this.popAddress.HeaderText; }
            set { this.popAddress.HeaderText = value; }
        }

        public bool ClientEnabled
        {
            // This reports enabled only when both the text box and the button are; the setter also
            // switches the popup's state, city and grid controls.
            get { return this.txtValue.ClientEnabled && this.btnSearch.ClientEnabled; }
            set
            {
                this.txtValue.ClientEnabled = value;
                this.btnSearch.ClientEnabled = value;
                this.ddlState.ClientEnabled = value;
                this.cbsCity.ClientEnabled = value;
                this.grvAddress.ClientEnabled = value;
            }
        }

        public string ValidationGroup
        {
            get { return this.txtValue.ValidationGroup; }
            set { this.txtValue.ValidationGroup = value; }
        }

        #region Métodos

        /// <summary>
        /// Resets the popup's state, city, grid focus, paging, filter and data source so each
        /// search starts from an empty selection.
        /// </summary>
        private void Clear()
        {
            this.DataSelected = null;
            this.ddlState.SelectedValue = null;
            this.cbsCity.Clear();
            this.grvAddress.FocusedRowIndex = -1;
            this.grvAddress.PageIndex = 0;
            this.grvAddress.FilterExpression = string.Empty;
            this.grvAddress.DataSource = null;
        }

        private void FindValueById(object value)
        {
            // The value is converted to an int id and resolved through the address facade; the
            // selection changes only when a code is found.
            var id = ConvertHelper.ToInt(value);
            IEnderecoFacade facade = DomainFactory.Current.GetEndereco();
            Cep cep = facade.ObterCep(id);
            if (cep.IsNotNull())
            {
                this.SelectData(cep, cep.Id);
            }
        }

        private void FindValueByNumber(object value)
        {
            var number = ConvertHelper.ToString(value);
            IEnderecoFacade facade = DomainFactory.Current.GetEndereco();
            Cep cep = facade.ObterCep(number).EnsureNotNull();
            if (cep.IsNotNull())
            {
                this.SelectData(cep, cep.Id);
            }
        }

        private void GetRequest()
        {
            if (this.IsActive)
            {
                // __EVENTARGUMENT is the ASP.NET postback argument, and it is only acted on while
                // the popup is active.
                string request = ConvertHelper.ToString(this.Request["__EVENTARGUMENT"]);
                if (request.IsNotDefault())
                    this.ExecuteRequest(request);
            }
        }

        private void ExecuteRequest(string req)
        {
            // The argument has the form built in GetConfig, "<grid client id>_DoubleClick_<visible
            // index>"; taking the text after the last underscore, "..._DoubleClick_3" yields row
            // 3, even if the client id itself contains underscores.
            string grvKey = NewFramework.StringHelper.Format("{0}_DoubleClick", this.grvAddress.ClientID);
            bool isDoubleClick = req.StartsWith(grvKey);
            if (isDoubleClick)
            {
                int index = ConvertHelper.ToInt(req.Split('_').Last());
                object key = this.grvAddress.GetKey(index);
                object itemsource = this.grvAddress.GetRow(index);
                this.SelectData(itemsource, key);
                // Closing the popup also clears IsActive, so later postbacks stop loading the
                // lists.
                this.ShowPopUp(false);
            }
        }

        private void SelectData(object item, object newKey)
        {
            // The old key must be read before FillFields overwrites the hidden field, or the
            // comparison would always see the new key.
            object oldKey = this.Key;
            this.FillFields(item);
            if (this.DataSelected.IsNotNull() && this.KeyChanged(oldKey, newKey))
            {
                var e = new SelectedEventArgs(newKey, item);
                this.DataSelected(this, e);
            }
        }

        private bool KeyChanged(object oldKey, object newKey)
        {
            // Both keys are compared as strings, so an int key and a string key with the same text
            // count as unchanged and raise no event.
            return !newKey.AsString().EquivalentTo(oldKey.AsString());
        }

        private void FillFields(object item)
        {
            // The number is copied into the text box only for a code with a positive id, while the
            // hidden field always receives the id.
            var cep = item.CastAs<Cep>();
            if (cep.IsNotDefault() && cep.Id > 0)
            {
                this.txtValue.Value = cep.Numero;
            }
            this.hdnId.Value = ConvertHelper.ToString(cep.Id);
        }

        private void ShowPopUp(bool exibe = true)
        {
            this.popAddress.ShowOnPageLoad = exibe;
            this.IsActive = exibe;
        }

        private void GetConfig()
        {
            // On double-click the script stops the grid's own server processing and posts back
            // through the update panel with the argument that ExecuteRequest parses; the doubled
            // braces escape the format string.
            this.grvAddress.ClientSideEvents.RowDblClick = NewFramework.StringHelper.Format("function(s, e) {{ e.processOnServer = false; __doPostBack('{0}','{1}_DoubleClick_' + e.visibleIndex.toString()); }}", this.uppEndereco.ClientID, this.grvAddress.ClientID);
        }

        private IList<Municipio> GetSourceMunicipio()
        {
            IList<Municipio> source = new List<Municipio>();
            // With no state selected the city list stays empty.
            var estado = this.ddlState.SelectedValue.GetEnum<EnumTipoEstado>();
            IEnderecoFacade facade = DomainFactory.Current.GetEndereco();
            if (estado.IsNotDefault())
                source = facade.ListarMunicipioPorEstado(estado);
            return source;
        }

        private IList<Cep> GetSourceCep()
        {
            IList<Cep> source = new List<Cep>();
            // With no city chosen no codes are queried and the grid gets an empty list.
            var municipioId = this.cbsCity.Key.AsInt();
            var estado = this.ddlState.SelectedValue.GetEnumByValue<EnumTipoEstado>();
            IEnderecoFacade facade = DomainFactory.Current.GetEndereco();
            if (municipioId.IsNotDefault())
                source = facade.ListarCepPorMunicipio(municipioId);
            return source;
        }

        #endregion

        #region Eventos

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.IsActive = false;
            }
        }

        protected void txtValue_TextChanged(object sender, EventArgs e)
        {
            this.FindValueByNumber(this.txtValue.Value);
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // ShowPopUp runs first so IsActive is true when the binds below fire their data
            // searches, and Clear runs before the binds so they start with no state or city.
            this.ShowPopUp(true);
            this.Clear();
            if (this.IsActive)
            {
                this.GetConfig();
                this.ddlState.DataBind();
                this.cbsCity.DataBind();
                this.grvAddress.DataBind();
            }
        }

        protected void ddlState_DataSearch(object sender, SearchEventArgs e)
        {
            if (this.IsActive)
            {
                e.DataSource = Pridemex.NewFramework.EnumHelper.GetDictionary<EnumTipoEstado>();
            }
        }

        protected void ddlState_ValueChanged(object sender, EventArgs e)
        {
            // Changing the state empties and rebinds the city list so it follows the new state.
            this.cbsCity.Clear();
            this.cbsCity.DataBind();
        }

        protected void cbsCity_DataSearch(object sender, SearchEventArgs e)
        {
            if (this.IsActive)
            {
                e.DataSource = this.GetSourceMunicipio();
            }
        }

        protected void grvAddress_DataSearch(object sender, SearchEventArgs e)
        {
            if (this.IsActive)
            {
                e.DataSource = this.GetSourceCep();
            }
        }

        protected void uppEndereco_Load(object sender, EventArgs e)
        {
            // Grid double-clicks post back through this update panel, so their argument is handled
            // here.
            this.GetRequest();
        }

        protected void btnFindAdress_Click(object sender, EventArgs e)
        {
            // Rebinding runs grvAddress_DataSearch again with the city currently chosen.
            this.grvAddress.DataBind();
        }

        #endregion 
    }
}
