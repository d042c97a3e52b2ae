namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Marks the arguments of a file.
    /// </summary>
    public interface IFileArgs
    {
    }
}
