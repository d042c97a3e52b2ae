/*
 * Declares the business contract for ServidorFolhaPagamento: lookup by id and full listing, plus
 * the inherited Result bag.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="ServidorFolhaPagamento" />.
    /// </summary>
    public interface IServidorFolhaPagamentoBusiness : IBusiness, IResultBag<Result>
    {
        ServidorFolhaPagamento Obter(int id);
        IList<ServidorFolhaPagamento> Listar();
    }
}
