/*
 * Extends the generic settlement-document repository with a listing by fiscal year and code.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="LiquidacaoDocumento" />.
    /// </summary>
    public interface ILiquidacaoDocumentoRepository : IRepository<LiquidacaoDocumento>
    {
        /// <summary>
        /// Both keys are required and the result may hold several documents.
        /// </summary>
        IList<LiquidacaoDocumento> ListarPorCodigo(int exercicio, int codigo);
    }
}
