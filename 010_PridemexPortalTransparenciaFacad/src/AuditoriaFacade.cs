/*
 * Exposes the audit report as a stream. The facade keeps an injected report object, passes the
 * caller's arguments to its Imprimir method and returns that stream unchanged.
 */
using System.IO;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Report;
using Pridemex.PortalTransparencia.Report.ReportSet;

namespace Pridemex.PortalTransparencia.Facade
{
    public class AuditoriaFacade : BaseFacade, IAuditoriaReportSet
    {
        private readonly IAuditoriaReport _rptAuditoria;

        public AuditoriaFacade(IAuditoriaReport rptAuditoria)
        {
            _rptAuditoria = rptAuditoria;
        }

        [AutoResult]
        public Stream ObterRelatorioAuditoria(AuditoriaReportArgs args)
        {
            return _rptAuditoria.Imprimir(args);
        }
    }
}
