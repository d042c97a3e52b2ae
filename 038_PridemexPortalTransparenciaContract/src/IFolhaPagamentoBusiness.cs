/*
 * Business contract for payroll: lookup by id, full listing, and listings by year and month
 * filtered either by position code or by structure and servant codes.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="FolhaPagamento" />.
    /// </summary>
    public interface IFolhaPagamentoBusiness : IBusiness, IResultBag<Result>
    {
        FolhaPagamento Obter(int id);
        IList<FolhaPagamento> Listar();
        IList<FolhaPagamento> ListarCargoFuncao(int ano, int mes, int codigoCargoFuncao);
        /// <summary>
        /// Takes codigoEstrutAdm, which neither repository's ListarServidor accepts.
        /// </summary>
        IList<FolhaPagamento> ListarServidor(int ano, int mes, int codigoEstrutAdm, int codigoServidor);
    }
}
