namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Compares two versions of an entity.
    /// </summary>
    public interface IVersionEqualsTo<T> : IEqualsTo<T>
    {
    }
}
