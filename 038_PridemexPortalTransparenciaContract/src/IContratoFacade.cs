/*
 * Facade contract for contracts that exposes only the date-range search, so the business layer's
 * Obter and Listar are not reachable through it.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Contrato" />.
    /// </summary>
    public interface IContratoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// Same parameters, in the same order, as IContratoBusiness.Pesquisar.
        /// </summary>
        IList<Contrato> Pesquisar(DateTime inicial, DateTime final, int tipoContrato, int codigoFornecedor);
    }
}
