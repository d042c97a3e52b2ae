/*
 * Prints the contract report with a subtitle naming the contract type and the period.
 * TipoContrato, DescricaoTipoContrato and both dates must be set before Print is called.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Report;
using Pridemex.Folha.Report.Layout;
using Pridemex.NewFramework;
using System;
using System.Drawing.Printing;
using System.IO;

namespace Pridemex.PortalTransparencia.Report.Report
{
    /// <summary>
    /// Document reporting.
    /// </summary>
    public class ContratoReport : BaseReport<rptContrato>, IContratoReport
    {
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }

        public int TipoContrato { get; set; }
        public string DescricaoTipoContrato { get; set; }
        public int CodigoFornecedor { get; set; }

        public override Stream Print(object source, EnumExportFormat format)
        {
            var sub = "TIPO: {0} - PERÍODO: {1} ATÉ {2}";

            sub = string.Format(sub, 
                (TipoContrato == 0 ? "TODOS" : DescricaoTipoContrato), 
                DataInicio.ToShortDateString(),
                DataFim.ToShortDateString());

            AddParameter("pSubtitulo", sub);

            return base.Print(source, format);
        }
    }
}
