using System;
using Pridemex.Foundation.Core;
using DevExpress.XtraReports.UI;

namespace Pridemex.Foundation.Report
{
    /// <summary>
    /// Report business over a TDesign layout: the printing of BaseXtraReport plus the result and
    /// global bags of a business (messages gathered in BuildResult, state from GlobalState.Current).
    /// </summary>
    public abstract class BaseReport<TDesign> : BaseXtraReport<TDesign>, IReportBusiness where TDesign : XtraReport
    {
        private readonly BuilderResult _buildResult;

        protected BaseReport()
        {
            _buildResult = new BuilderResult();
        }

        public BuilderResult BuildResult
        {
            get { return _buildResult; }
        }

        public GlobalState Global
        {
            get { return GlobalState.Current; }
        }

        public Result Resultado
        {
            get { return BuildResult.Resultado; }
        }

        public void AddErro(Exception ex)
        {
            BuildResult.AddErro(ex);
        }

        public void AddMensagem(EnumTipoResultado tipo, string mensagem)
        {
            BuildResult.AddMensagem(tipo, mensagem);
        }
    }
}
