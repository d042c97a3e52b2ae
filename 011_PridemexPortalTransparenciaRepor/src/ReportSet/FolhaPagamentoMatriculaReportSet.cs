/*
 * Produces the payroll by registration report as a stream, picking one of four injected report
 * objects from TipoExibicaoSalario. The query runs first. Only when it returns rows is the chosen
 * report given the year, month and administrative structure code and description, and then asked
 * to print the list in the requested format. The other three reports are not touched on that call.
 */
using System.Collections.Generic;
using System.IO;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;
using Pridemex.PortalTransparencia.Report.Report;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public class FolhaPagamentoMatriculaReportSet : IFolhaPagamentoMatriculaReportSet
    {
        /// <summary>
        /// There are four report fields, one for each branch of the switch below. Each keeps the
        /// parameter values from the last call that selected it.
        /// </summary>
        private IFolhaPagamentoMatriculaReport _report;
        private IFolhaPagamentoMatriculaSalarioBaseReport _reportBase;
        private IFolhaPagamentoMatriculaSalarioBrutoReport _reportBruto;
        private IFolhaPagamentoMatriculaSalarioLiquidoReport _reportLiquido;
        private IFolhaPagamentoReportQuery _query;

        public FolhaPagamentoMatriculaReportSet(IFolhaPagamentoMatriculaReport rptFolhaPagamentoMatricula,
                                        IFolhaPagamentoMatriculaSalarioBaseReport rptFolhaPagamentoMatriculaSalarioBase,
                                        IFolhaPagamentoMatriculaSalarioBrutoReport rptFolhaPagamentoMatriculaSalarioBruto,
                                        IFolhaPagamentoMatriculaSalarioLiquidoReport rptFolhaPagamentoMatriculaSalarioLiquido,
                                        IFolhaPagamentoReportQuery query)
        {
            this._report = rptFolhaPagamentoMatricula;
            this._reportBase = rptFolhaPagamentoMatriculaSalarioBase;
            this._reportBruto = rptFolhaPagamentoMatriculaSalarioBruto;
            this._reportLiquido = rptFolhaPagamentoMatriculaSalarioLiquido;
            this._query = query;
        }

        /// <summary>
        /// Nothing is written to any report before the list is known to have items. An empty result
        /// therefore returns null with all four reports left as they were.
        /// </summary>
        public Stream ObterRelFolhaPagamentoMatricula(FolhaPagamentoReportArgs args)
        {
            Stream reportStream = null;

            IList<FolhaPagamentoModel> lista = _query.ListarFolhaPagamentos(args);
            if (lista.HasNotItems())
                return null;

            // For example, SalarioBruto sends the list to _reportBruto along with the year, month
            // and structure values. The list itself is the same whichever branch runs.
            switch (args.TipoExibicaoSalario)
            {
                case EnumTipoExibicaoSalario.SalarioBase:
                    this._reportBase.Ano = args.Ano;
                    this._reportBase.Mes = args.Mes;
                    this._reportBase.CodigoEstrutAdm = args.CodigoEstrutAdm;
                    this._reportBase.DescricaoEstrutAdm = args.DescricaoEstrutAdm;
                    reportStream = ((IReporting)_reportBase).Print(lista, args.Format);
                    break;
                case EnumTipoExibicaoSalario.SalarioBruto:
                    this._reportBruto.Ano = args.Ano;
                    this._reportBruto.Mes = args.Mes;
                    this._reportBruto.CodigoEstrutAdm = args.CodigoEstrutAdm;
                    this._reportBruto.DescricaoEstrutAdm = args.DescricaoEstrutAdm;
                    reportStream = ((IReporting)_reportBruto).Print(lista, args.Format);
                    break;
                case EnumTipoExibicaoSalario.SalarioLiquido:
                    this._reportLiquido.Ano = args.Ano;
                    this._reportLiquido.Mes = args.Mes;
                    this._reportLiquido.CodigoEstrutAdm = args.CodigoEstrutAdm;
                    this._reportLiquido.DescricaoEstrutAdm = args.DescricaoEstrutAdm;
                    reportStream = ((IReporting)_reportLiquido).Print(lista, args.Format);
                    break;
                // Any other TipoExibicaoSalario value, including a number cast to the enum that no
                // member names, goes to the general _report.
                default:
                    this._report.Ano = args.Ano;
                    this._report.Mes = args.Mes;
                    this._report.CodigoEstrutAdm = args.CodigoEstrutAdm;
                    this._report.DescricaoEstrutAdm = args.DescricaoEstrutAdm;
                    reportStream = ((IReporting)_report).Print(lista, args.Format);
                    break;
            }
            
            // reportStream is assigned in every branch, because default covers all remaining
            // values, so its initial null only matters when the list is empty.
            return reportStream;
        }
    }

}
