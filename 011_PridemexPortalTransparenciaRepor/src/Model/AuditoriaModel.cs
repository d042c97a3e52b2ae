using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Model
{
    /// <summary>
    /// Modelo com o resumo de Auditoria - Log
    /// Utilizado nos relatorios de consulta e gerencia de usuarios
    /// </summary>
    public class AuditoriaModel
    {
        #region Properties

        public string NomUsuario { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        /// <summary>
        /// Can be null or empty when the user has no entries in the range, so readers should check
        /// it before iterating.
        /// </summary>
        public IList<Log> Log { get; set; }

        #endregion
    }
}
