/*
 * Extends the generic commitment repository with an item listing and ObterEmpenhoAnterior.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Empenho" />.
    /// </summary>
    public interface IEmpenhoRepository : IRepository<Empenho>
    {
        /// <summary>
        /// codigoEmpenhoB defaults to null, so the business layer's two-argument call binds to it
        /// directly.
        /// </summary>
        IList<EmpenhoItem> ListarEmpenhoItem(int exercicio, int codigoEmpenho, int? codigoEmpenhoB = null);
        /// <summary>
        /// Takes the year, a date, ficha, both commitment codes and an EnumTipoEmpenho.
        /// </summary>
        Empenho ObterEmpenhoAnterior(int exercicio, DateTime data, int ficha, int codigoEmpenho, int codigoEmpenhoB, EnumTipoEmpenho tipo);
    }
}
