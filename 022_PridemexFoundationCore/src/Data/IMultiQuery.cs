namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Finds an entity by its several keys.
    /// </summary>
    public interface IMultiQuery<T> : IIndexQuery<T>
    {
    }
}
