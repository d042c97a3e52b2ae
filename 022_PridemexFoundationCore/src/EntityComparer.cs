namespace Pridemex.Foundation.Core
{
    using Pridemex.NewFramework;

    /// <summary>
    /// Comparador de igualdade de entidades.
    /// </summary>
    /// <typeparam name="T">Tipo da entidade.</typeparam>
    public class EntityComparer<T> : IEqualsTo<T> where T : class, IEntity
    {
        /// <summary>
        /// Determina se o objeto especificado é igual ao objeto atual.
        /// </summary>
        /// <param name="x">Objeto x.</param>
        /// <param name="y">Objeto y.</param>
        /// <returns>true se o objeto especificado for igual ao objeto atual; caso contrário, false.</returns>
        public bool Equals(T x, T y)
        {
            // Versioned types compare by key and version, but only when a version comparer is
            // registered; otherwise they fall back to id.
            if (typeof(T).IsAssignableTo<IVersionEntity>())
            {
                var versionComparer = IoC.Resolve<IVersionEqualsTo<T>>();

                if (versionComparer.IsNotNull())
                {
                    return versionComparer.Equals(x, y);
                }
            }

            // x and y are dereferenced here, so a null argument throws.
            return x.Id == y.Id;
        }
    }
}
