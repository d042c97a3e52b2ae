/*
 * Builds a date-range heading from DataInicio and DataFim and stores it under "pTitulo". It then
 * lets the base class print the source using the
 * global::PortalTransparencia.rptReceitaExtraorcamentaria layout.
 */
using System;
using System.Windows.Forms;
using Pridemex.Foundation.Report;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public class ReceitaExtraorcamentariaReport : BaseReport<global::PortalTransparencia.rptReceitaExtraorcamentaria>, IReceitaExtraorcamentariaReport
    {
        public int Exercicio { get; set; }
        public int Entidade { get; set; }
        public bool Movimentacao { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }

        public override System.IO.Stream Print(object source, EnumExportFormat format)
        {            
            string subtitulo = "RECEITA EXTRA-ORÇAMENTÁRIA DE {0} ATÉ {1}";
            // The parameter name is "pTitulo", not "pSubtitulo". The dates are read when Print
            // runs, and an unset DateTime would print as its default value, 01/01/0001 in a pt-BR
            // short date.
            subtitulo = String.Format(subtitulo, 
                DataInicio.ToShortDateString(), DataFim.ToShortDateString());
            AddParameter("pTitulo", subtitulo);

            return base.Print(source, format);
        }

    }
}
