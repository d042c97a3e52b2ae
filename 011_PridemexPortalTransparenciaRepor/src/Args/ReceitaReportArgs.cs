/*
 * Carries the Receita report filters on a ReportArgs subclass: an EnumTipoReceita, Exercicio and
 * Entidade ints, a Movimentacao flag, and a DataInicial to DataFinal range.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Args
{
    /// <summary>
    /// Classe de relatorio de filtros de Receitas
    /// </summary>
    public class ReceitaReportArgs : ReportArgs
    {
        public EnumTipoReceita TipoReceita { get; set; }
        public int Exercicio { get; set; }
        public int Entidade { get; set; }
        public bool Movimentacao { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
    }
}
