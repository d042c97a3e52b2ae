/*
 * Declares the repository contract for TipoArquivo, adding a listing filtered by an idTela number
 * to the inherited IRepository members.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="TipoArquivo" />.
    /// </summary>
    public interface ITipoArquivoRepository : IRepository<TipoArquivo>
    {
        IList<TipoArquivo> ListarPorTela(int idTela);
    }
}
