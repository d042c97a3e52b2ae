namespace Pridemex.NewFramework.Web.Controls
{
    #region [ using ]
    using System.Drawing;
    using DevExpress.Web.ASPxEditors;
    using System.Web.UI.WebControls;
    #endregion

    /// <summary>
    /// Classe de controle customizado, extendido a partir do RadioButtonList do Devexpress, mas com funções simplificadas.
    /// </summary>
    public class RadioButtonList : ASPxRadioButtonList
    {
        public event SearchEventHandler DataSearch;

        #region [ Constructor ]
        /// <summary>
        /// Construtor.
        /// </summary>
        public RadioButtonList()
        {
            if (!this.DesignMode)
            {
                // Validations
                ValidationSettings.Display = Display.Dynamic;
                InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");

                // Appearance
                this.Border.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;

                // Repeat
                RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            }
        }
        #endregion

        #region [ Properties ]


        /// <summary>
        /// Indica se é obrigatório.
        /// </summary>
        public bool IsRequired
        {
            get { return this.ValidationSettings.RequiredField.IsRequired; }
            set { this.ValidationSettings.RequiredField.IsRequired = value; }
        }

        /// <summary>
        /// Indica o grupo de validação
        /// </summary>
        public string ValidationGroup
        {
            get { return this.ValidationSettings.ValidationGroup; }
            set { this.ValidationSettings.ValidationGroup = value; }
        }

        /// <summary>
        /// Indica o valor selecionado caso exista algum.
        /// </summary>
        public new object SelectedValue
        {
            get
            {
                EnsureChildControls();
                return this.GetSelectedValue();
            }
            set
            {
                EnsureChildControls();
                // The matching item is selected by value. What happens when no item matches
                // depends on SetItemByValue.
                this.SetItemByValue(value);
            }
        }

        /// <summary>
        /// Indica o texto selecionado caso exista algum.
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
                // Selection by text follows the same rules as by value, but matches on the item
                // text.
                this.SetItemByText(value);
            }
        }
        #endregion

        #region [ Overrides ]

        /// <summary>
        /// Without a handler, base binding still runs against the existing DataSource.
        /// </summary>
        public override void DataBind()
        {
            SearchEventArgs e = new SearchEventArgs();
            if (DataSearch.IsNotNull())
            {
                this.DataSearch(this, e);
                // The handler's DataSource replaces any earlier source before the base binding,
                // including a null one.
                this.DataSource = e.DataSource;
            }

            base.DataBind();
        }
        #endregion

    }
}
