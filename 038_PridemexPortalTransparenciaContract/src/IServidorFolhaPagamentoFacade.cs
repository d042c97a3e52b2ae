/*
 * Declares the facade contract for ServidorFolhaPagamento, which offers listing only. Unlike the
 * business contract, it has no lookup by id.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="ServidorFolhaPagamento" />.
    /// </summary>
    public interface IServidorFolhaPagamentoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        IList<ServidorFolhaPagamento> Listar();
    }
}
