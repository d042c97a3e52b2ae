using System.Drawing;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma caixa de texto com calendário do ASPxDateEdit alterada para o padrão do sistema.
    /// </summary>
    public class DateEdit : ASPxDateEdit
    {
        #region Construtores

        /// <summary>
        /// Construtor da classe DateEdit
        /// </summary>
        public DateEdit()
        {
            if (!DesignMode)
            {
                // Static display keeps the space for the message reserved, so the layout holds
                // steady.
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
        /// Determina o tipo do dado.
        /// </summary>
        public override string DisplayFormatString
        {
            get { return base.DisplayFormatString; }
            set
            {
                // Display and edit formats are kept the same, so the value looks the same while
                // typing as when shown.
                base.DisplayFormatString = value;
                base.EditFormatString = value;
            }
        }

        #endregion
    }
}
