using System.ComponentModel;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma coluna de comandos do GridViewCommandColumn alterada para o padrão do sistema.
    /// </summary>
    public class GridCommandColumn : GridViewCommandColumn
    {
        #region Construtores

        /// <summary>
        /// Construtor da classe GridCommandColumn.
        /// </summary>
        public GridCommandColumn() : this(EnumCommandType.None)
        {            
        }

        /// <summary>
        /// Construtor da classe GridCommandColumn.
        /// </summary>
        /// <param name="type">Tipo da coluna.</param>
        public GridCommandColumn(EnumCommandType type)
        {
            if (!IsDesignMode())
            {
                // A single space keeps the header cell from showing the column's default caption.
                Caption = " ";
                Width = Unit.Percentage(3);
                VisibleIndex = 0;
                CommandType = type;
                // The name comes from the enum description, so command columns can be found by
                // type.
                Name = type.GetDescription();
            }
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Especifica o tipo de comando da coluna
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        public EnumCommandType CommandType
        {
            // A missing view-state value becomes whatever GetEnumByValue returns for null.
            get { return EnumHelper.GetEnumByValue<EnumCommandType>(ViewState["CommandType"]); }
            protected set { ViewState["CommandType"] = value; }
        }

        #endregion
    }
}
