using System.Collections;
using System.Collections.Generic;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Interface para implementação de Data Source customizado e controlado
    /// </summary>
    public interface IDataSourceHandler<T>
    {
        /// <summary>
        /// Works on a collection the caller passes in rather than on a store it keeps itself.
        /// </summary>
        object Insert(ICollection<T> list, T item);

        void Delete(ICollection<T> list, T item);

        void Update(ICollection<T> list, T item);

        /// <summary>
        /// Returns a non-generic IEnumerable, so callers must cast the items.
        /// </summary>
        IEnumerable Select(ICollection<T> list);
    }
}
