/*
 * Adds to the generic Arquivo repository a listing by file type Id and a lookup by description.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Arquivo" />.
    /// </summary>
    public interface IArquivoRepository : IRepository<Arquivo>
    {
        IList<Arquivo> ListarPorTipoArquivo(int idTipoArquivo);
        /// <summary>
        /// The match key is the description string, not the Id.
        /// </summary>
        Arquivo ObterPorDescricao(string desArquivo);
    }
}
