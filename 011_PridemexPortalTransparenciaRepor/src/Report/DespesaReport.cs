/*
 * Builds a heading from the expense type, record type and date range and stores it as the
 * "pTitulo" parameter. It then passes the source and export format on to the base class, which is
 * bound to the global::PortalTransparencia.rptDespesa layout.
 */
using System;
using System.Windows.Forms;
using Pridemex.Foundation.Report;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public class DespesaReport : BaseReport<global::PortalTransparencia.rptDespesa>, IDespesaReport
    {
        public Entities.EnumTipoDespesa TipoDespesa { get; set; }
        public int Entidade { get; set; }
        public int CodigoFornecedor { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public Entities.EnumTipoFicha Tipo { get; set; }
        public Entities.EnumFiltroDespesa Filtro { get; set; }
        public int CodigoFiltro { get; set; }

        public override System.IO.Stream Print(object source, EnumExportFormat format)
        {            
            string subtitulo = "DESPESA: {0} - TIPO: {1} - PERÍODO: {2} ATÉ {3}";
            // The properties are read only when Print runs, so set them before calling it.
            // GetDescription supplies the two enum texts, and the dates use the current culture's
            // short date pattern, e.g. "... PERÍODO: 01/03/2020 ATÉ 31/03/2020" under pt-BR.
            subtitulo = String.Format(subtitulo, 
                TipoDespesa.GetDescription(), Tipo.GetDescription(), 
                DataInicio.ToShortDateString(), DataFim.ToShortDateString());
            AddParameter("pTitulo", subtitulo);

            return base.Print(source, format);
        }

    }
}
