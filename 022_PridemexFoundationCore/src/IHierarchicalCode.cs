namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// A node of a tree whose code is built from the codes of its parents.
    /// </summary>
    public interface IHierarchicalCode<T> : IHierarchical<T>, ICodeIndex
        where T : IHierarchical
    {
    }
}
