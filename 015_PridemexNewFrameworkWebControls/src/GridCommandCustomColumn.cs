using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma coluna de comandos do GridViewCommandColumn alterada para o padrão do sistema como custombutton.
    /// </summary>
    public class GridCommandCustomColumn : GridCommandColumn
    {
        #region Construtor

        /// <summary>
        /// Construtor da classe GridCommandCustomColumn.
        /// </summary>
        public GridCommandCustomColumn() : this(EnumCommandType.Custom)
        {
        }

        /// <summary>
        /// Construtor da classe GridCommandColumn.
        /// </summary>
        /// <param name="type">Tipo da coluna.</param>
        public GridCommandCustomColumn(EnumCommandType type)
            : base(type)
        {
            if (!IsDesignMode())
            {
                ButtonType = GridViewCommandButtonType.Image;
                var custom = new GridViewCommandColumnCustomButton();
                // Exactly one custom button is added; the properties below reach it at index 0 and
                // throw in the designer, where none is added.
                CustomButtons.Add(custom);
            }
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Especifica a url da imagem do botão custom.
        /// </summary>
        public string ImageUrl
        {
            get { return CustomButtons[0].Image.Url; }
            set { CustomButtons[0].Image.Url = value; }
        }

        /// <summary>
        /// Especifica o tooltip da imagem do botão custom.
        /// </summary>
        public string ImageToolTip
        {
            get { return CustomButtons[0].Image.ToolTip; }
            set { CustomButtons[0].Image.ToolTip = value; }
        }

        /// <summary>
        /// Especifica o id da imagem do botão custom.
        /// </summary>
        public string ButtonId
        {
            get { return CustomButtons[0].ID; }
            set { CustomButtons[0].ID = value; }
        }

        #endregion
    }
}
