/*
 * Business contract for log entries with full read and write access: lookup, save, delete,
 * listing, and a filter by user name and date range.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Log" />.
    /// </summary>
    public interface ILogBusiness : IBusiness, IResultBag<Result>
    {
        Log Obter(int id);
        void Salvar(Log log);
        void Excluir(int id);
        IList<Log> Listar();
        /// <summary>
        /// dataInicial and dataFinal bound the period, and nomUsuario is passed as a string.
        /// </summary>
        IList<Log> ListarPorUsuarioEData(string nomUsuario, DateTime dataInicial, DateTime dataFinal);
    }
}
