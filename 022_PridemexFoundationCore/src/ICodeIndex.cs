namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface para uso de entidades que usam chave composta com código string e índice numérico auto incremental.
    /// </summary>
    public interface ICodeIndex : IIndexEntity
    {
        /// <summary>
        /// String part of the composite key; the numeric Index part comes from IIndexEntity.
        /// </summary>
        string Codigo { get; set; }
    }
}
