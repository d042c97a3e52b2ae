/*
 * Carries the Despesa report filters on a ReportArgs subclass; unlike the Contrato and Convenio
 * args, the type, ficha kind and filter choice are enums from the entities namespace rather than
 * plain ints, with Entidade, CodigoFornecedor and CodigoFiltro kept as ints.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Args
{
    /// <summary>
    /// Classe de relatorio de filtros de Despesas
    /// </summary>
    public class DespesaReportArgs : ReportArgs
    {
        public EnumTipoDespesa TipoDespesa { get; set; }
        public int Entidade { get; set; }
        public int CodigoFornecedor { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public EnumTipoFicha Tipo { get; set; }
        public EnumFiltroDespesa Filtro { get; set; }
        public int CodigoFiltro { get; set; }
    }
}
