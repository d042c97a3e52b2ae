namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface para uso como entidades que possuem chave primária.
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Identificador único da entidade.
        /// </summary>
        int Id { get; set; }
    }
}
