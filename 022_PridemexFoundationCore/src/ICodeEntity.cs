namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface para uso de entidades que possuem chave primária diferente do padrão.
    /// </summary>
    public interface ICodeEntity
    {
        /// <summary>
        /// Property Código
        /// </summary>
        int Codigo { get; set; }
    }
}
