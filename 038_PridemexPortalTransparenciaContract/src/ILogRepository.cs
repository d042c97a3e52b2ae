/*
 * Extends the generic log repository with a query by user name and date range.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Log" />.
    /// </summary>
    public interface ILogRepository : IRepository<Log>
    {
        /// <summary>
        /// Same three parameters as the business and facade methods.
        /// </summary>
        IList<Log> ListarPorUsuarioEData(string nomUsuario, DateTime dataInicial, DateTime dataFinal);
    }
}
