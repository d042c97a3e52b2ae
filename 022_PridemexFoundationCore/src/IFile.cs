namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de arquivo.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IFile
    {
        /// <summary>
        /// Writes the model as text for type T and returns it.
        /// </summary>
        string Write<T>(object model);
    }
}
