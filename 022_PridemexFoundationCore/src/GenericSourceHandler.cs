namespace Pridemex.Foundation.Core
{
    using Pridemex.NewFramework;
    using Pridemex.Foundation.Core.Map;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Manipulador de lista de fontes de dados genérico.
    /// </summary>
    /// <typeparam name="T">Tipo de objeto.</typeparam>
    public class GenericSourceHandler<T> : IGenericSourceHandler<T>
    {
        /// <summary>
        /// Manipulador de entidades.
        /// </summary>
        private IEntitySourceHandler<T> _entityHandler;

        /// <summary>
        /// Inicializa uma nova instância.
        /// </summary>
        public GenericSourceHandler()
        {
            // The entity handler is resolved only for IEntity types; if it is not registered, the
            // field stays null and the entity branches below throw.
            if (typeof(T).IsAssignableTo<IEntity>())
            {
                _entityHandler = IoC.TryResolve<IEntitySourceHandler<T>>();
            }
        }

        /// <summary>
        /// Insere o item na lista.
        /// </summary>
        /// <param name="list">Lista.</param>
        /// <param name="item">Item.</param>
        /// <returns>Id do item.</returns>
        public object Insert(ICollection<T> list, T item)
        {
            if (typeof(T).IsAssignableTo<IEntity>())
            {
                return _entityHandler.Insert(list, item);
            }
            else
            {
                list.Add(item);

                // Non-entity items have no id, so the hash code is returned in its place and later
                // used to find the item again.
                return item.GetHashCode();
            }
        }

        /// <summary>
        /// Remove o item da lista.
        /// </summary>
        /// <param name="list">Lista.</param>
        /// <param name="item">Item.</param>
        public void Delete(ICollection<T> list, T item)
        {
            if (typeof(T).IsAssignableTo<IEntity>())
            {
                _entityHandler.Delete(list, item);
            }
            else
            {
                list.Remove(item);
            }
        }

        /// <summary>
        /// Atualiza o item na lista.
        /// </summary>
        /// <param name="list">Lista.</param>
        /// <param name="item">Item.</param>
        public void Update(ICollection<T> list, T item)
        {
            if (typeof(T).IsAssignableTo<IEntity>())
            {
                _entityHandler.Update(list, item);
            }
            else
            {
                // The match is by hash code, so the first item with an equal hash is updated, and
                // a type that does not override GetHashCode only matches the same instance.
                var guid = item.GetHashCode();
                var current = list.FirstOrDefault(x => x.GetHashCode() == guid);

                if (current.IsNotNull())
                {
                    // The new values are copied onto the stored item, so the stored reference
                    // stays the same.
                    MapHelper.Map(item, current);
                }
            }
        }

        /// <summary>
        /// Enumera os elementos da lista.
        /// </summary>
        /// <param name="list">Lista de elementos.</param>
        /// <returns>Enumeração de elementos.</returns>
        public IEnumerable Select(ICollection<T> list)
        {
            if (typeof(T).IsAssignableTo<IEntity>())
            {
                return _entityHandler.Select(list);
            }
            else
            {
                return list;
            }
        }
    }
}
