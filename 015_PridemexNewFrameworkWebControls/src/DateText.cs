using DevExpress.Web.ASPxClasses;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma caixa de texto campo de data do DateEdit alterada para o padrão do sistema.
    /// </summary>
    public class DateText : DateEdit
    {
        #region Construtores

        /// <summary>
        /// Construtor da classe DateText.
        /// </summary>
        public DateText()
        {
            if (!DesignMode)
            {
                // The calendar drop-down is hidden and disabled, so the date can only be typed,
                // through the mask.
                DropDownButton.Enabled = false;
                DropDownButton.Visible = false;
                Properties.UseMaskBehavior = true;
            }
        }

        #endregion
    }
}
