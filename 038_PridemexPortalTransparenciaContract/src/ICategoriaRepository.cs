/*
 * Adds to the generic Categoria repository a listing narrowed to one exercicio.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Categoria" />.
    /// </summary>
    public interface ICategoriaRepository : IRepository<Categoria>
    {
        /// <summary>
        /// This overloads the inherited Listar() with an int exercicio, as IAcaoRepository.Listar
        /// does.
        /// </summary>
        IList<Categoria> Listar(int exercicio);
    }
}
