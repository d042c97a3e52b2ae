namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface para entidades versionadas.
    /// </summary>
    public interface IVersion
    {
        /// <summary>
        /// Null Versao means the entity has no assigned version.
        /// </summary>
        int? Versao { get; set; }
    }

    /// <summary>
    /// Interface para entidades versionadas identificadas por chave.
    /// </summary>
    public interface IVersionEntity : IVersion
    {
        /// <summary>
        /// Key that groups all versions of the same record.
        /// </summary>
        string Chave { get; set; }
    }
}
