/*
 * Business contract for tenders: lookup by id, full listing, and a search by date range, modality,
 * status and supplier.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Licitacao" />.
    /// </summary>
    public interface ILicitacaoBusiness : IBusiness, IResultBag<Result>
    {
        Licitacao Obter(int id);
        IList<Licitacao> Listar();
        /// <summary>
        /// fornecedor is a plain int code, unlike the enum-typed modality and status.
        /// </summary>
        IList<Licitacao> Pesquisar(DateTime inicial, DateTime final, EnumModalidade modalidade, EnumStatusLicitacao status, int fornecedor);
    }
}
