/*
 * Facade contract that exposes only the filtered listing of per diems and advances, with the same
 * parameters as the business overload.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="DiariaViagemAdiantamento" />.
    /// </summary>
    public interface IDiariaViagemAdiantamentoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// tipo is the EnumDiariaViagemAdiantamento value, and statusAdiantamento may be null.
        /// </summary>
        IList<DiariaViagemAdiantamento> Listar(DateTime inicial, DateTime final, EnumDiariaViagemAdiantamento tipo, int codigoFornecedor, EnumStatusAdiantamento? statusAdiantamento);
    }
}
