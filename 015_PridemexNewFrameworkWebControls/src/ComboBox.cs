using System;
using System.Drawing;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma lista suspensa do ASPxComboBox alterada para o padrão do sistema.
    /// </summary>
    public class ComboBox : ASPxComboBox
    {
        /// <summary>
        /// Ocorre quando o controle precisa recuperar a fonte de dados.
        /// </summary>
        public event SearchEventHandler DataSearch;

        #region Construtores

        /// <summary>
        /// Construtor da classe ComboBox.
        /// </summary>
        public ComboBox()
        {
            if (!DesignMode)
            {
                ValidationSettings.Display = Display.Static;
                InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                // Callback mode with 10 items per page loads the list in pages rather than
                // rendering every item at once.
                EnableCallbackMode = true;
                CallbackPageSize = 10;
                // Values are typed as Int32, so item values must convert to int.
                ValueType = typeof(Int32);
            }
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Especifica se o controle é requerido.
        /// </summary>
        public bool IsRequired
        {
            get { return ValidationSettings.RequiredField.IsRequired; }
            set { ValidationSettings.RequiredField.IsRequired = value; }
        }

        /// <summary>
        /// Especifica o grupo ao qual o controle pertence.
        /// </summary>
        public string ValidationGroup
        {
            get { return ValidationSettings.ValidationGroup; }
            set { ValidationSettings.ValidationGroup = value; }
        }

        /// <summary>
        /// Especifica o valor selecionado.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                EnsureChildControls();
                return this.GetSelectedValue();
            }
            set
            {
                EnsureChildControls();
                this.SetItemByValue(value);
            }
        }

        /// <summary>
        /// Especifica o texto selecionado.
        /// </summary>
        public string SelectedText
        {
            get
            {
                EnsureChildControls();
                return this.GetSelectedText();
            }
            set
            {
                EnsureChildControls();
                this.SetItemByText(value);
            }
        }

        /// <summary>
        /// Especifica o item padrão da lista.
        /// </summary>
        public string DefaultItem
        {
            // Stored in view state so the default entry survives postbacks and is added again on
            // each DataBind.
            get { return ConvertHelper.ToString(ViewState["DefaultItem"]); }
            set { ViewState["DefaultItem"] = value; }
        }

        #endregion            

        #region Eventos methods

        /// <summary>
        /// Chama metodo base completando itens com base no invoke do evento.
        /// </summary>
        public override void DataBind()
        {
            var args = new SearchEventArgs();

            if (DataSearch.IsNotNull())
            {
                // The handler fills args.DataSource, which replaces the current DataSource before
                // binding.
                DataSearch(this, args);
                DataSource = args.DataSource;
            }

            base.DataBind();
            // The default entry is added after the base bind, so binding does not wipe it out.
            this.AddDefaultItem(DefaultItem);
        }

        #endregion
    }
}
