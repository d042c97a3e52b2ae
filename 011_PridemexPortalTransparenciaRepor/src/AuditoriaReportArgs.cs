/*
 * Holds one string and two DateTime values as settable properties on a ReportArgs subclass, with
 * no logic of its own.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report
{
    public class AuditoriaReportArgs : ReportArgs
    {
        public string NomUsuario { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        /// <summary>
        /// Assigns nothing, so NomUsuario starts null and both dates start at DateTime.MinValue.
        /// </summary>
        public AuditoriaReportArgs() { }
    }
}
