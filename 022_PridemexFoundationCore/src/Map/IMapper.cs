namespace Pridemex.Foundation.Core.Map
{
    /// <summary>
    /// Interface de uso para Mapper.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TModel"></typeparam>
    public interface IMapper<TEntity, TModel>
    {
        /// <summary>
        /// Copies entity data into the given model and returns it.
        /// </summary>
        TModel MapToModel(TEntity entity, TModel model);

        /// <summary>
        /// Copies model data into the given entity and returns it.
        /// </summary>
        TEntity MapToEntity(TModel model, TEntity entity);
    }
}
