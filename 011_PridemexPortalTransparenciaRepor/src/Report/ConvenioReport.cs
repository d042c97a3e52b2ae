/*
 * Prints the agreement report with a subtitle naming the agreement type and the fiscal year.
 * TipoConvenio, DescricaoTipoConvenio and Exercicio must be set before Print is called.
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
    public class ConvenioReport : BaseReport<rptConvenio>, IConvenioReport
    {
        public int Exercicio { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }

        public int TipoConvenio { get; set; }
        public string DescricaoTipoConvenio { get; set; }
        public int CodigoFornecedor { get; set; }

        public override Stream Print(object source, EnumExportFormat format)
        {
            var sub = "TIPO: {0} - EXERCÍCIO: {1}";

            sub = string.Format(sub,
                (TipoConvenio == 0 ? "TODOS" : DescricaoTipoConvenio),
                Exercicio);

            AddParameter("pSubtitulo", sub);

            return base.Print(source, format);
        }
    }
}
