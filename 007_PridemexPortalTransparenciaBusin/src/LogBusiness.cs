/*
 * Manages Log records: reads and listings forward to the repository, Salvar stamps the current
 * user and time before saving, and the user-and-date query widens its range to whole days.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    /// <summary>
    /// Representa camada de negócio de Log.
    /// </summary>
    public class LogBusiness : BaseBusiness, ILogBusiness
    {
        private readonly ILogRepository _repLog;

        /// <summary>
        /// Instancia uma nova camada de negócio de Log.
        /// </summary>
        public LogBusiness(ILogRepository repLog)
        {
            _repLog = repLog;
        }

        /// <inheritdoc/>
        public Log Obter(int id)
        {
            return _repLog.Obter(id);
        }

        /// <inheritdoc/>
        [TransactionScope]
        public void Salvar(Log log)
        {

            // Caller-supplied NomUsuario and DatLog are always replaced; the name comes from the
            // global "UserName" entry, or the helper's default when it is absent.
            log.NomUsuario = GlobalHelper.GetOrDefault<string>("UserName");
            // DateTime.Now records local machine time, not UTC.
            log.DatLog = DateTime.Now;
            _repLog.Salvar(log);
        }

        /// <inheritdoc/>
        [TransactionScope]
        public void Excluir(int id)
        {
            _repLog.Excluir(id);
        }

        /// <inheritdoc/>
        public IList<Log> Listar()
        {
            return _repLog.Listar();
        }

        /// <inheritdoc/>
        public IList<Log> ListarPorUsuarioEData(string nomUsuario, DateTime dataInicial, DateTime dataFinal)
        {
            // Start is cut to midnight: a start of 14:30 becomes 00:00:00 of that day.
            dataInicial = new DateTime(dataInicial.Year, dataInicial.Month, dataInicial.Day, 0, 0, 0);
            // End moves to 23:59:59 of its day, so an end of 08:00 still covers that whole day up
            // to that second.
            dataFinal = new DateTime(dataFinal.Year, dataFinal.Month, dataFinal.Day, 23, 59, 59);
            return _repLog.ListarPorUsuarioEData(nomUsuario, dataInicial, dataFinal);
        }
    }
}
