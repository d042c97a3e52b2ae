/*
 * Business contract for commitment accountability records: lookup by id, full listing, and the
 * advance documents of one commitment.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="EmpenhoPrestacaoConta" />.
    /// </summary>
    public interface IEmpenhoPrestacaoContaBusiness : IBusiness, IResultBag<Result>
    {
        EmpenhoPrestacaoConta Obter(int id);
        IList<EmpenhoPrestacaoConta> Listar();
        /// <summary>
        /// Same parameters as the facade and repository methods of this name.
        /// </summary>
        IList<EmpenhoPrestacaoConta> ListarAdiantamentoDocto(int Exercicio, int Empenho);
    }
}
