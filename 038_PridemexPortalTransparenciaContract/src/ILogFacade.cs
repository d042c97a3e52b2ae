/*
 * Facade contract for log entries that matches ILogBusiness member for member, so each call can be
 * passed on with the same arguments.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Log" />.
    /// </summary>
    public interface ILogFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        void Salvar(Log Log);
        Log Obter(int id);
        void Excluir(int id);
        IList<Log> Listar();
        /// <summary>
        /// Same signature as the business and repository methods of this name.
        /// </summary>
        IList<Log> ListarPorUsuarioEData(string nomUsuario, DateTime dataInicial, DateTime dataFinal);
    }
}
