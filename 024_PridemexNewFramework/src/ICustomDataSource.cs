using System.Collections;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Interface para implementação de Data Source customizado
    /// </summary>
    public interface ICustomDataSource<T>
    {
        /// <summary>
        /// Returns a string produced by the insert, such as a key.
        /// </summary>
        string Insert(T item);

        void Delete(T item);

        void Update(T item);

        IEnumerable Select();
    }
}
