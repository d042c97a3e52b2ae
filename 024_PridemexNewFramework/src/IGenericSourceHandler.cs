namespace Pridemex.NewFramework
{
    /// <summary>
    /// Data source handler that a control resolves from the container for any item type.
    /// </summary>
    public interface IGenericSourceHandler<T> : IDataSourceHandler<T>
    {
    }
}
