/*
 * The non-generic part holds a nullable int IdPai. The generic part adds typed Pai and Filhos
 * navigation properties.
 */
using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    public interface IHierarchical
    {
        int? IdPai { get; set; }
    }

    /// <summary>
    /// Interface de entidade hierárquica.
    /// </summary>
    public interface IHierarchical<T> : IHierarchical
        where T : IHierarchical
    {
        T Pai { get; set; }
        ICollection<T> Filhos { get; set; }
    }
}
