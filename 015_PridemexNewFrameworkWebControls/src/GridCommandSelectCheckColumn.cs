namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Representa uma coluna de comandos do GridViewCommandColumn alterada para o padrão do sistema como selecionador.
    /// </summary>
    public class GridCommandSelectCheckColumn : GridCommandColumn
    {
        /// <summary>
        /// Construtor da classe GridCommandSelectCheckColumn.
        /// </summary>
        public GridCommandSelectCheckColumn()
            : base(EnumCommandType.Check)
        {
            if (!IsDesignMode())
            {
                // The check box in this column is what lets rows be selected.
                ShowSelectCheckbox = true;
            }
        }
    }
}
