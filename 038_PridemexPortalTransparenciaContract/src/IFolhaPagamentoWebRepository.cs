/*
 * Declares the same three payroll queries as IFolhaPagamentoRepository, as a separate contract
 * over the same FolhaPagamento entity.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="FolhaPagamento" />.
    /// </summary>
    public interface IFolhaPagamentoWebRepository : IRepository<FolhaPagamento>
    {
        /// <summary>
        /// The signatures match IFolhaPagamentoRepository member for member, including
        /// ListarServidor without a structure code.
        /// </summary>
        IList<FolhaPagamento> ListarCargoFuncao(int ano, int mes, int codigoCargoFuncao);
        IList<FolhaPagamento> ListarServidor(int ano, int mes, int codigoServidor);
        IList<int> ListarExercicios();
    }
}
