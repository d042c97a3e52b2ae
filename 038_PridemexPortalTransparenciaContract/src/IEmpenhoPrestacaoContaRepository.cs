/*
 * Extends the generic repository with an advance-document listing by Exercicio and Empenho.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="EmpenhoPrestacaoConta" />.
    /// </summary>
    public interface IEmpenhoPrestacaoContaRepository : IRepository<EmpenhoPrestacaoConta>
    {
        /// <summary>
        /// Unlike IDiariaViagemAdiantamentoRepository.ListarAdiantamentoDocto, this method takes
        /// Exercicio and Empenho rather than Empenho and Empenhob, and it returns accountability
        /// records.
        /// </summary>
        IList<EmpenhoPrestacaoConta> ListarAdiantamentoDocto(int Exercicio, int Empenho);
    }
}
