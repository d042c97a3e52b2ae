namespace Pridemex.Foundation.Core
{
    using Pridemex.NewFramework;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Manipulador de lista de fontes de dados para entidades.
    /// </summary>
    /// <typeparam name="T">Tipo de objeto.</typeparam>
    public class EntitySourceHandler<T> : IEntitySourceHandler<T> where T : IEntity
    {
        /// <summary>
        /// Insere o item na lista.
        /// </summary>
        /// <param name="list">Lista.</param>
        /// <param name="item">Item.</param>
        /// <returns>Id do objeto.</returns>
        public object Insert(ICollection<T> list, T item)
        {
            list.AddItem(item);

            return item.Id;
        }

        /// <summary>
        /// Remove o item da lista.
        /// </summary>
        /// <param name="list">Lista.</param>
        /// <param name="item">Item.</param>
        public void Delete(ICollection<T> list, T item)
        {
            list.RemoveItem(item);
        }

        /// <summary>
        /// Atualiza o item na lista.
        /// </summary>
        /// <param name="list">Lista.</param>
        /// <param name="item">Item.</param>
        public void Update(ICollection<T> list, T item)
        {
            list.UpdateItem(item);
        }

        /// <summary>
        /// Enumera os elementos da lista.
        /// </summary>
        /// <param name="list">Lista de elementos.</param>
        /// <returns>Enumeração de elementos.</returns>
        public IEnumerable Select(ICollection<T> list)
        {
            // Deleted entities stay in the collection; this method only hides them from the
            // enumeration it returns.
            var datasource = list.AsEnumerable();

            if (datasource.HasItems())
            {
                // Only the first element's type is checked, so the filter is applied to all items
                // or none, based on that element alone.
                var type = datasource.TryGetElementType(0);

                if (type.IsAssignableTo<IMultiEntity>())
                {
                    // Items whose action carries the Excluido flag are dropped, even when other
                    // flags are set with it.
                    datasource = datasource.Where(x => x.GetAction().HasFlag(EnumTipoAcao.Excluido) == false);
                }
            }

            return datasource;
        }
    }
}
