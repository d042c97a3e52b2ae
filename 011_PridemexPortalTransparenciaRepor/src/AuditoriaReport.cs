using System.IO;
using System.Linq;
using Pridemex.Foundation.Report;
using Pridemex.NewFramework;
using PortalTransparencia;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// User audit log report: one heading for the user and period over every log entry.
    /// </summary>
    public class AuditoriaReport : BaseReport<rptAuditoria>, IAuditoriaReport
    {
        private readonly IAuditoriaReportQuery _query;

        public AuditoriaReport(IAuditoriaReportQuery query)
        {
            _query = query;
        }

        /// <summary>
        /// The query always returns one model carrying the whole log, so an empty result is a
        /// model without log entries.
        /// </summary>
        public Stream Imprimir(AuditoriaReportArgs args)
        {
            var auditorias = _query.ListarPorUsuarioEData(args);
            if (auditorias.All(a => a.Log.HasNotItems())) return null;

            var sub = "USUÁRIO: {0} - PERÍODO: {1} ATÉ {2}";
            sub = string.Format(sub, args.NomUsuario, args.DataInicial.ToShortDateString(), args.DataFinal.ToShortDateString());
            AddParameter("pSubtitulo", sub);

            return Print(auditorias, args.Format);
        }
    }
}
