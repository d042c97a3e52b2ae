/*
 * Facade contract for payroll that exposes the two monthly listings with the same signatures as
 * IFolhaPagamentoBusiness.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="FolhaPagamento" />.
    /// </summary>
    public interface IFolhaPagamentoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        IList<FolhaPagamento> ListarCargoFuncao(int ano, int mes, int codigoCargoFuncao);
        /// <summary>
        /// ano and mes select the payroll month, and codigoEstrutAdm and codigoServidor narrow it.
        /// </summary>
        IList<FolhaPagamento> ListarServidor(int ano, int mes, int codigoEstrutAdm, int codigoServidor);
    }
}
