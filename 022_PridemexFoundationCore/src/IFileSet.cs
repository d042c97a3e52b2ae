namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Marks a set of file builders of one subject.
    /// </summary>
    public interface IFileSet
    {
    }
}
