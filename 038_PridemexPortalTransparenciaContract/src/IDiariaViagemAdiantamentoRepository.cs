/*
 * Extends the generic repository with separate queries for per diems and for advances, plus a
 * document listing keyed by commitment.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="DiariaViagemAdiantamento" />.
    /// </summary>
    public interface IDiariaViagemAdiantamentoRepository : IRepository<DiariaViagemAdiantamento>
    {
        IList<DiariaViagemAdiantamento> ListarDiariaViagem(int entidade, DateTime inicial, DateTime final, int codigoFornecedor);
        /// <summary>
        /// Only the advance query takes the nullable status, matching the business and facade
        /// parameter.
        /// </summary>
        IList<DiariaViagemAdiantamento> ListarAdiantamento(int entidade, DateTime inicial, DateTime final, int codigoFornecedor, EnumStatusAdiantamento? statusAdiantamento);
        /// <summary>
        /// Keyed only by Empenho and Empenhob, with no entity code or dates.
        /// </summary>
        IList<DiariaViagemAdiantamento> ListarAdiantamentoDocto(int Empenho, int Empenhob);
    }
}
