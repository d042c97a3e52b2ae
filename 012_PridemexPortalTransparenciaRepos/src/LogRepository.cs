/*
 * Repository for Log entries that adds a search by exact user name over a range of whole days.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.PortalTransparencia.Repository
{
    public class LogRepository : Foundation.Core.Data.EntityRepository<Log>,
        ILogRepository
    {
        public IList<Log> ListarPorUsuarioEData(string nomUsuario, DateTime dataInicial, DateTime dataFinal)
        {
            // Only the date parts are kept, so both end days count in full: a start of day D at
            // 14:30 and an end of day E at 09:00 become D 00:00:00 and E 23:59:59.
            dataInicial = new DateTime(dataInicial.Year, dataInicial.Month, dataInicial.Day, 0, 0, 0);
            dataFinal = new DateTime(dataFinal.Year, dataFinal.Month, dataFinal.Day, 23, 59, 59);
            return this.Query()
                .Where(x => x.NomUsuario == nomUsuario
                    && x.DatLog >= dataInicial
                    && x.DatLog <= dataFinal)
                .ToList();
        }
    }
}
