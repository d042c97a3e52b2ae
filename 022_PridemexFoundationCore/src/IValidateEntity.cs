namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface para entidades que indicam se são válidas.
    /// </summary>
    public interface IValidateEntity
    {
        /// <summary>
        /// Marks whether the entity passed validation.
        /// </summary>
        bool IsValido { get; set; }
    }
}
