/*
 * Holds three string header field values plus a boolean IsExibeUsuario flag.
 */
namespace Pridemex.Foundation.Core
{
    public interface IReportHeaderFields
    {
        string ValorCampo1 { get; set; }
        string ValorCampo2 { get; set; }
        string ValorCampo3 { get; set; }

        bool IsExibeUsuario { get; set; }
    }

}
