namespace Pridemex.NewFramework
{
    /// <summary>
    /// Interface definitiva para carregamento de lista de dados genérico via Web
    /// </summary>
    public interface IUDataItem
    {
        /// <summary>
        /// Key and Value are untyped objects, so callers must cast them.
        /// </summary>
        object Key { get; set; }

        object Value { get; set; }

        string Text { get; set; }
    }
}
