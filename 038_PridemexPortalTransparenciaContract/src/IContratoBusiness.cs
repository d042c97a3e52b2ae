/*
 * Business contract for contracts: lookup by id, full listing, and a search over a date range,
 * contract type and supplier code.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Contrato" />.
    /// </summary>
    public interface IContratoBusiness : IBusiness, IResultBag<Result>
    {
        Contrato Obter(int id);
        IList<Contrato> Listar();
        /// <summary>
        /// inicial and final bound the date range, and the parameters match the facade and
        /// repository Pesquisar.
        /// </summary>
        IList<Contrato> Pesquisar(DateTime inicial, DateTime final, int tipoContrato, int codigoFornecedor);
    }
}
