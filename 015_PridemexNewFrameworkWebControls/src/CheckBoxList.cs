using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma lista de checkboxs do ASPxCheckBoxList alterada para o padrão do sistema.
    /// </summary>
    public class CheckBoxList : ASPxCheckBoxList
    {
        /// <summary>
        /// Ocorre quando o controle precisa recuperar a fonte de dados.
        /// </summary>
        public event SearchEventHandler DataSearch;

        #region Construtores

        /// <summary>
        /// Construtor da classe CheckBoxList.
        /// </summary>
        public CheckBoxList()
        {
            if (!DesignMode)
            {
                ValidationSettings.Display = Display.Static;
                InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                Border.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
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
        /// Especifica os itens que estão selecionados.
        /// </summary>
        public IEnumerable<object> Values
        {
            get
            {
                EnsureChildControls();
                // Children are ensured first so that the item list exists before the selection is
                // read.
                return this.GetSelectedValues();
            }
            set
            {
                EnsureChildControls();
                // A null value throws here, because ToArray runs before any check.
                this.CheckAll(value.ToArray());
            }
        }

        #endregion

        #region Eventos methods

        /// <summary>
        /// Chama metodo base completando itens com base no invoke do evento.
        /// </summary>
        public override void DataBind()
        {
            // With no DataSearch subscriber, the DataSource already set is kept and bound as it
            // stands.
            var args = new SearchEventArgs();
            if (DataSearch.IsNotNull())
            {
                DataSearch(this, args);
                // Replaces any DataSource set earlier; if the handler leaves args.DataSource
                // unset, the bind runs with that unset value.
                DataSource = args.DataSource;
            }
            base.DataBind();
        }

        #endregion
    }
}
