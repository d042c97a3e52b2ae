namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Interface para controles que um necessitem
    /// de uma máscara de entrada
    /// </summary>
    public interface IMaskControl : IExtendedControl
    {
        /// <summary>
        /// The format of the mask is set by the implementing control.
        /// </summary>
        string Mask { get; set; }
    }

    /// <summary>
    /// Interface adicionada a um controle para complementar
    /// funcionalidades
    /// </summary>
    public interface IExtendedControl
    {
        /// <summary>
        /// Both members are needed so that required-field validation can be tied to a group.
        /// </summary>
        bool IsRequired { get; set; }
        string ValidationGroup { get; set; }
    }
}
