namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Typed builder that converts a model of T to and from text.
    /// </summary>
    public interface IFileBuilder<T> : IFileBuilder
    {
        string Write(T model);

        T Read(string content);
    }

    /// <summary>
    /// Marks a file builder of any model.
    /// </summary>
    public interface IFileBuilder
    {
    }
}
