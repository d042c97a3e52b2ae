/*
 * Builds a subtitle from the modality, the status and a date range, stores it as "pSubtitulo", and
 * delegates printing to the base class, which is bound to the rptLicitacao layout.
 */
using System;
using System.Windows.Forms;
using Pridemex.Foundation.Report;
using Pridemex.Folha.Report.Layout;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public class LicitacaoReport : BaseReport<rptLicitacao>, ILicitacaoReport
    {
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public Entities.EnumModalidade Modalidade { get; set; }
        public Entities.EnumStatusLicitacao Status { get; set; }

        public override System.IO.Stream Print(object source, EnumExportFormat format)
        {            
            string subtitulo = "MODALIDADE: {0} - STATUS: {1} - PERÍODO: {2} ATÉ {3}";
            subtitulo = String.Format(subtitulo, 
                Modalidade != Entities.EnumModalidade.Indefinido ? Modalidade.GetDescription() : "TODOS",
                Status != Entities.EnumStatusLicitacao.Indefinido ? Status.GetDescription() : "TODOS",
                DataInicio.ToShortDateString(), DataFim.ToShortDateString());
            AddParameter("pSubtitulo", subtitulo);            

            return base.Print(source, format);
        }

    }
}
