namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Finds an entity by its code.
    /// </summary>
    public interface ICodeQuery<T> : IIndexQuery<T>
    {
    }
}
