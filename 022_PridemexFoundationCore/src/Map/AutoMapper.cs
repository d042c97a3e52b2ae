namespace Pridemex.Foundation.Core.Map
{
    using Pridemex.NewFramework;

    /// <summary>
    /// Realiza o mapeamento entre entities e models.
    /// </summary>
    /// <typeparam name="TEntity">Entity type</typeparam>
    /// <typeparam name="TModel">Model type</typeparam>
    public class AutoMapper<TEntity, TModel> : IMapper<TEntity, TModel> where TEntity : IEntity
    {
        /// <summary>
        /// Realiza o mapeamento da entity para model.
        /// </summary>
        /// <param name="entity">Entity a ser mapeado.</param>
        /// <param name="model">Model a ser mapeado.</param>
        /// <returns>Retorna model mapeado.</returns>
        public virtual TModel MapToModel(TEntity entity, TModel model)
        {
            // Maps into the model that is passed in. Use the return value as the result.
            return MapHelper.Map<TEntity, TModel>(entity, model);
        }

        /// <summary>
        /// Realiza o mapeamento do model para entity.
        /// </summary>
        /// <param name="model">Model para mapear.</param>
        /// <param name="entity">Entity para mapear.</param>
        /// <returns>Retorna entity mapeada.</returns>
        public virtual TEntity MapToEntity(TModel model, TEntity entity)
        {
            // Mapping back goes through the same helper with the type arguments reversed.
            return MapHelper.Map<TModel, TEntity>(model, entity);
        }
    }
}
