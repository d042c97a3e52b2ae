using System.Drawing;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa um checkbox do ASPxCheckBox alterado para o padrão do sistema.
    /// </summary>
    public class CheckBox : ASPxCheckBox
    {
        #region Construtores

        /// <summary>
        /// Construtor da classe CheckBox
        /// </summary>
        public CheckBox()
        {
            if (!DesignMode)
            {
                // Same validation display and error highlight as the other editors, so the pages
                // look the same.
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
        /// Especifica se o controle está checado.
        /// </summary>
        public object CheckedValue
        {
            // Returns the Checked boolean, not a raw stored value.
            get
            {
                EnsureChildControls();
                return Checked;
            }
            set
            {
                // Children are ensured before Checked is set; any value is turned into a boolean
                // by ConvertHelper.ToBoolean.
                EnsureChildControls();
                Checked = ConvertHelper.ToBoolean(value);
            }
        }

        #endregion
    }
}
