/*
 * Facade contract for tenders that exposes only the search, with the same signature as
 * ILicitacaoBusiness.Pesquisar.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Licitacao" />.
    /// </summary>
    public interface ILicitacaoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// modalidade and status are enums here, while the repository's attachment and winner
        /// queries take the modality as a string.
        /// </summary>
        IList<Licitacao> Pesquisar(DateTime inicial, DateTime final, EnumModalidade modalidade, EnumStatusLicitacao status, int fornecedor);
    }
}
