/*
 * Business contract for per diems, travel and advances: lookup by id, full listing, and a filtered
 * listing by period, kind, supplier and an optional advance status.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="DiariaViagemAdiantamento" />.
    /// </summary>
    public interface IDiariaViagemAdiantamentoBusiness : IBusiness, IResultBag<Result>
    {
        DiariaViagemAdiantamento Obter(int id);
        IList<DiariaViagemAdiantamento> Listar();
        /// <summary>
        /// statusAdiantamento is nullable, so callers can leave it out; unlike the repository
        /// queries, this overload takes no entity code.
        /// </summary>
        IList<DiariaViagemAdiantamento> Listar(DateTime inicial, DateTime final, EnumDiariaViagemAdiantamento tipo, int codigoFornecedor, EnumStatusAdiantamento? statusAdiantamento);
    }
}
