using System.Drawing;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa um calendário asp alterado para o padrão do sistema.
    /// </summary>
    public class Calendar : ASPxCalendar
    {
        #region Construtores

        /// <summary>
        /// Construtor da classe Calendar
        /// </summary>
        public Calendar()
        {
            if (!DesignMode)
            {
                // Static display keeps the space for the error text reserved, so the layout does
                // not shift when validation fails.
                ValidationSettings.Display = Display.Static;
                InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
            }
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Especifica se o controle é requerido.
        /// </summary>
        public bool IsRequired
        {
            // A pass-through to the required-field rule, so setting this is the same as setting
            // ValidationSettings directly.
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

        #endregion
    }
}
