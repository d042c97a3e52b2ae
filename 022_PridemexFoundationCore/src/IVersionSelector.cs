using System.Linq;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de seleção de versão por tipo.
    /// </summary>
    public interface IVersionSelector
    {
        /// <summary>
        /// Returns the version selected for the given type, or null when none is set.
        /// </summary>
        int? GetVersion(EnumVersionType type);

        void SetVersion(EnumVersionType type, int? version);
    }

    /// <summary>
    /// Interface de consulta por versão selecionada.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IVersionSelector<T>
    {
        /// <summary>
        /// Filters the query to the given version; null selects no specific version.
        /// </summary>
        IQueryable<T> QueryVersionSelector(int? version);
    }
}
