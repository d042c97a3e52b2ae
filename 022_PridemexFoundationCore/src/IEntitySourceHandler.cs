using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Reads and writes entities for a data source control.
    /// </summary>
    public interface IEntitySourceHandler<T> : IDataSourceHandler<T>
    {
    }
}
