namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface para entidades com exclusão lógica.
    /// </summary>
    public interface IDelEntity
    {
        /// <summary>
        /// When true, the record is logically deleted rather than physically removed.
        /// </summary>
        bool IsExcluido { get; set; }
    }
}
