/*
 * Holds three settable string values and a boolean flag for IReportHeaderFields, with no logic.
 */
namespace Pridemex.Foundation.Core
{
    public class ReportHeaderFields : IReportHeaderFields
    {
        public string ValorCampo1 { get; set; }
        public string ValorCampo2 { get; set; }
        public string ValorCampo3 { get; set; }
        public bool IsExibeUsuario { get; set; }
    }
}
