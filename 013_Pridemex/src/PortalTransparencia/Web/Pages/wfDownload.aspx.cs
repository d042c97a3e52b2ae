/*
 * Serves reports and attachments selected by a fixed-position code in the id query value.
 * Page_Load dispatches on the first three characters of the code. Each builder reads numbers,
 * dates and enum codes from set character positions and gets the content from a FacadeFactory
 * report or ArquivoHelper. It then hands the bytes to DownloadHandler.OpenFile, which opens the
 * file in a new window. ObterArquivo instead passes the record to DownloadHelper.Download.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Web.Pages;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public class wfDownload : Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            var query = this.Request.QueryString["id"];
            // A missing id, or one shorter than three characters, makes Substring throw. An
            // unrecognised prefix matches no case, and the page renders without starting any
            // download. Both Lic and Adi go to the licitacao report.
            switch(query.Substring(0, 3))
            {
                case "Not":
                    ObterRelatorioNota(query);
                    break;
                case "Anx":
                    ObterAnexo(query);
                    break;
                case "Arq":
                    ObterArquivo(query);
                    break;
                case "Cnv":
                    ObterRelatorioConvenio(query);
                    break;
                case "Lic":
					ObterRelatorioLicitacao(query);
                    break;
				case "Adi":					
		            ObterRelatorioLicitacao(query);
                    break;
            }
        }

        private void ObterRelatorioNota(string query)
        {

            System.IO.Stream arquivoRelatorio ;
            string nomeArquivo = string.Empty;

            // Layout after the prefix: chars 3-10 are the initial date (two two-character parts,
            // then a four-digit year at 7-10), 11-18 the final date, 19-20 the expense type, 21-40
            // empenho, 41-43 empenhoB and 44-53 liquidacao. Every field is parsed before the
            // switch, so the code must be at least 54 characters long whatever type it names.
            int exercicio = Convert.ToInt32(query.Substring(7, 4));
            // The fiscal year is the initial date's year, and it selects the main entity passed to
            // each report.
            int entidade = Pridemex.PortalTransparencia.Core.EntidadeHelper.ObterEntidadePrincipal(exercicio);
            // The parts are joined as "xx/xx/yyyy" and read by Convert.ToDateTime under the
            // current culture, which decides which part is the day.
            DateTime dtInicial = Convert.ToDateTime(query.Substring(3, 2) + "/" + query.Substring(5, 2) + "/" + query.Substring(7, 4));
            DateTime dtFinal = Convert.ToDateTime(query.Substring(11, 2) + "/" + query.Substring(13, 2) + "/" + query.Substring(15, 4));
            Pridemex.PortalTransparencia.Entities.EnumTipoDespesa tipo = Pridemex.NewFramework.EnumHelper.GetEnum<Pridemex.PortalTransparencia.Entities.EnumTipoDespesa>(query.Substring(19, 2));
            // Convert.ToInt32 accepts leading zeros, so a zero-padded 20-character field parses,
            // but its value must still fit in an Int32.
            int empenho = Convert.ToInt32(query.Substring(21, 20));
            int empenhoB = Convert.ToInt32(query.Substring(41, 3));
            int liquidacao = Convert.ToInt32(query.Substring(44, 10));
          

            // Each expense stage has its own report. Empenhada uses the empenho code, Liquidada
            // adds the liquidacao code and Paga adds empenhoB. Any other type produces no file.
            switch (tipo)
            {
                case Pridemex.PortalTransparencia.Entities.EnumTipoDespesa.Empenhada:
                    var argumentos = new Pridemex.PortalTransparencia.Report.NotaEmpenhoReportArgs
                    {
                        Entidade = entidade, Exercicio = exercicio, DataInicial = dtInicial, DataFinal = dtFinal, CodigoEmpenho = empenho

                    };

                    var relatorio = FacadeFactory.Current.GetNotaEmpenhoRelatorio();

                    arquivoRelatorio = relatorio.ObterRelatorioNotaEmpenho(argumentos);
                    nomeArquivo = string.Format("NotaEmpenho.pdf");
                    Handlers.DownloadHandler.OpenFile(arquivoRelatorio.GetBytes(), nomeArquivo);
                    break;
                case Pridemex.PortalTransparencia.Entities.EnumTipoDespesa.Liquidada:
                    var argsNL = new Pridemex.PortalTransparencia.Report.NotaLiquidacaoReportArgs()
                    {

                        Entidade = entidade,
                        Exercicio = exercicio,
                        DataInicial = dtInicial,
                        DataFinal = dtFinal,
                        CodigoEmpenho = empenho,
                        CodigoLiquidacao = liquidacao
                    };

                    var relNL = FacadeFactory.Current.GetNotaLiquidacaoRelatorio();

                    arquivoRelatorio = relNL.ObterRelatorioNotaLiquidacao(argsNL);
                    nomeArquivo = string.Format("NotaLiquidacao.pdf");
                    Handlers.DownloadHandler.OpenFile(arquivoRelatorio.GetBytes(), nomeArquivo);
                    break;
                case Pridemex.PortalTransparencia.Entities.EnumTipoDespesa.Paga:
                    var argsOP = new Pridemex.PortalTransparencia.Report.OrdemPagamentoReportArgs()
                    {
                        Entidade = entidade,
                        Exercicio = exercicio,
                        DataInicial = dtInicial,
                        DataFinal = dtFinal,
                        CodigoEmpenho = empenho,
                        CodigoEmpenhoB = empenhoB
                    };

                    var relOP = FacadeFactory.Current.GetOrdemPagamentoRelatorio();

                    arquivoRelatorio = relOP.ObterRelatorioOrdemPagamento(argsOP);
                    nomeArquivo = string.Format("OrdemPagamento.pdf");
                    Handlers.DownloadHandler.OpenFile(arquivoRelatorio.GetBytes(), nomeArquivo);
                    break;
               default:
                    break;
            }
        }

        private void ObterAnexo(string query)
        {
            // Char 3 selects the attachment kind and is matched case-insensitively through
            // ToUpper. Everything from char 4 on is the code, so "AnxL25" gives licitacao
            // attachment 25.
            int codigoAnexo = Convert.ToInt32(query.Substring(4));
            string tipoAnexo = query.Substring(3, 1);

            switch (tipoAnexo.ToUpper())
            { 
                case "C":
                        var anexoC = Pridemex.PortalTransparencia.Core.ArquivoHelper.ObterAnexo(Pridemex.PortalTransparencia.Entities.EnumTipoAnexo.Contrato, codigoAnexo);
                        // Both attachment kinds are offered as PDF, named from the attachment's
                        // Nome.
                        Handlers.DownloadHandler.OpenFile(anexoC.Arquivo, anexoC.Nome + ".pdf");
                        break;
                case "L":
                    var anexoL = Pridemex.PortalTransparencia.Core.ArquivoHelper.ObterAnexo(Pridemex.PortalTransparencia.Entities.EnumTipoAnexo.Licitacao, codigoAnexo);
                    Handlers.DownloadHandler.OpenFile(anexoL.Arquivo, anexoL.Nome + ".pdf");
                    break;
                default:
                        break;



            }
        }
        private void ObterArquivo(string query)
        {
            // Everything after the prefix is the file code; for example, "Arq42" reads 42.
            int codigoArquivo = Convert.ToInt32(query.Substring(3));

            var arquivo = Pridemex.PortalTransparencia.Core.ArquivoHelper.ObterArquivo(codigoArquivo);



            Web.App_Util.DownloadHelper.Download(arquivo);
        }

        private void ObterRelatorioConvenio(string query)
        {
            // Uses the nota positions: type at 19-20, year at 7-10, and a ten-character supplier
            // code at 35-44. The other characters are not read here.
            var tipo = Convert.ToInt32(query.Substring(19,2));
            var exercicio = Convert.ToInt32(query.Substring(7, 4));
            var credor = Convert.ToInt32(query.Substring(35,10));

            var argumentos = new Pridemex.PortalTransparencia.Report.Args.ConvenioReportArgs
            {

                TipoConvenio = tipo,
                Exercicio = exercicio,
                CodigoFornecedor = credor

            };
            var relatorio = FacadeFactory.Current.GetConvenioRelatorio();

            System.IO.Stream arquivoRelatorio = relatorio.ObterRelConvenio(argumentos);

            Handlers.DownloadHandler.OpenFile(arquivoRelatorio.GetBytes(), "Convenio.pdf");
        }
        private void ObterRelatorioLicitacao(string query)
        {
			// Uses the same date positions as the nota layout, with the modality at 19-20 and the
			// status at 21-22. strmodalidade is reused for the status code.
			string strmodalidade = query.Substring(19,2);
            Pridemex.PortalTransparencia.Entities.EnumModalidade modalidade = Pridemex.NewFramework.EnumHelper.GetEnum<Pridemex.PortalTransparencia.Entities.EnumModalidade>(strmodalidade);

            strmodalidade = query.Substring(21, 2);
            Pridemex.PortalTransparencia.Entities.EnumStatusLicitacao status = Pridemex.NewFramework.EnumHelper.GetEnum<Pridemex.PortalTransparencia.Entities.EnumStatusLicitacao>(strmodalidade);

			var argumentos = new Pridemex.PortalTransparencia.Report.Args.LicitacaoReportArgs();
			argumentos.DataInicial = Convert.ToDateTime(query.Substring(3, 2) + "/" + query.Substring(5, 2) + "/" + query.Substring(7, 4)); ;
            argumentos.DataFinal = Convert.ToDateTime(query.Substring(11, 2) + "/" + query.Substring(13, 2) + "/" + query.Substring(15, 4));
			argumentos.Modalidade = modalidade;
			argumentos.Status = status;
						           

            var relatorio = FacadeFactory.Current.GetLicitacaoRelatorio();

            System.IO.Stream arquivoRelatorio = relatorio.ObterRelLicitacao(argumentos);

            Handlers.DownloadHandler.OpenFile(arquivoRelatorio.GetBytes(), "Licitacao.pdf");
        }

        private void ObterRelatorioAdiantamento(string query)
        {
        }
    }
}
