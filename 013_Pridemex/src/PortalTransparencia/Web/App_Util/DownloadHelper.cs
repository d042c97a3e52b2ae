/*
 * Sends files to the browser and builds links to transparency pages. Every Download overload ends
 * in DownloadHandler.OpenFile with a byte array and a file name, taken from a PTArquivo or from a
 * file on disk; a PDF request for a stored text file sends its Texto as a .txt instead of its
 * stored bytes. Each ObterURI method cuts the current URL back with ObterURLPadrao. It then
 * appends a page and one id value made of a short prefix and zero-padded fields joined with no
 * separators, so field widths alone mark where each value begins.
 */
using System;
using System.Web;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Web.Handlers;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Web.App_Util
{

    /// <summary>
    /// Utilidade para efetuar download no servidor a partir do banco de dados.
    /// </summary>
    /// <remarks>
    /// Retorna dados binários.
    /// </remarks>
    public static class DownloadHelper
    {
        /// <summary>
        /// Faz download do arquivo.
        /// </summary>
        /// <param name="arq">Entidade PTArquivo</param>
        /// <param name="format">Formato da exportação</param>
        public static void Download(PTArquivo arq, EnumExportFormat format)
        {
            // Only a PDF request for a file whose stored name maps to the Text format takes the
            // text path; every other combination sends the stored bytes unchanged.
            if (PortalTransparencia.Core.StringHelper.GetExportFormat(arq.Nome) == EnumExportFormat.Text && format == EnumExportFormat.PDF)
            {
                DownloadHelper.DownloadTexto(arq);
            }
            else
            {
                DownloadHelper.Download(arq);
            }
        }

        /// <summary>
        /// Faz download do arquivo.
        /// </summary>
        /// <param name="arq">Entidade PTArquivo</param>
        public static void Download(PTArquivo arq)
        {
            // Sends the stored bytes as they are, named after Nome rather than the display name.
            DownloadHandler.OpenFile(arq.Dados, arq.Nome);
        }

        /// <summary>
        /// Faz download de um arquivo gravado no servidor.
        /// </summary>
        /// <param name="path">Caminho físico do arquivo</param>
        public static void Download(string path)
        {
            // The whole file is read into memory first, and only the last path segment is offered
            // as the name. A missing file throws from ReadAllBytes before OpenFile is reached.
            DownloadHandler.OpenFile(System.IO.File.ReadAllBytes(path), System.IO.Path.GetFileName(path));
        }

        /// <summary>
        /// Faz download do arquivo do tipo texto.
        /// </summary>
        /// <param name="arq">Entidade PTArquivo</param>
        public static void DownloadTexto(PTArquivo arq)
        {
            // Sends Texto rather than Dados, so a display name of "Balanco" downloads as
            // "Balanco.txt".
            byte[] dados = GetBytes(arq.Texto);
            DownloadHandler.OpenFile(dados, arq.NomeExibicao + ".txt");
        }

        /// <summary>
        /// Obtem os dados binários de uma stringa.
        /// </summary>
        /// <param name="str">Stringa</param>
        /// <returns>Instância de retorno</returns>
        public static byte[] GetBytes(String str)
        {
            // Copies the string's UTF-16 code units raw, two bytes per char in machine byte order
            // with no byte-order mark; "ab" yields 4 bytes, an empty string an empty array, and a
            // null string throws.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public static string ObterURLPagina(string url, string pagina)
        {
            // Keeps url up to but excluding its last '/', and pagina from its last '/' on, so
            // ".../app/wfA.aspx" with "~/wfB.aspx" gives ".../app/wfB.aspx". If either string has
            // no '/', LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
            int i = url.LastIndexOf('/');
            int j = pagina.LastIndexOf('/');
            string s1 = url.Substring(0, i);
            string s2 = pagina.Substring(j);
            return s1 + s2;
        }

        public static string ObterURLPadrao(string url)
        {
            // Drops the last '/' and all after it, so ".../app/wfA.aspx" becomes ".../app"; a url
            // without '/' throws.
            int i = url.LastIndexOf('/');
            return url.Substring(0, i);
        }

        public static string ObterURIAnexoContrato(string url, int id)
        {
            // The three file links share wfDownload.aspx and differ only in the prefix before the
            // unpadded id (AnxC, AnxL or Arq); id 42 gives "AnxC42".
            return ObterURLPadrao(url) + "/wfDownload.aspx?id=AnxC" + id;
        }

        public static string ObterURIAnexoLicitacao(string url, int id)
        {
            return ObterURLPadrao(url) + "/wfDownload.aspx?id=AnxL" + id;
        }

        public static string ObterURIArquivo(string url, int id)
        {
            return ObterURLPadrao(url) + "/wfDownload.aspx?id=Arq" + id;
        }

        public static string ObterURIReceita(string url, DateTime dataInicial, DateTime dataFinal, EnumTipoReceita tipo, bool isValor)
        {
            // The id is "Rec", both dates as ddMMyyyy, a 2-digit type and 1 or 0 for isValor; type
            // 3 with isValor true ends in "031". PadLeft never truncates, so a value of 100 would
            // widen its field and shift what follows.
            return ObterURLPadrao(url) +
                "/wfReceita.aspx?id=Rec" +
                dataInicial.ToString("ddMMyyyy") +
                dataFinal.ToString("ddMMyyyy") +
                tipo.GetIntValue().ToString().PadLeft(2, '0') +
                (isValor ? "1" : "0");
        }

        public static string ObterURIDespesa(string url, DateTime dataInicial, DateTime dataFinal, EnumTipoDespesa tipoDespesa, EnumTipoFicha tipo, EnumFiltroDespesa filtroDespesa, int codigoFiltro, int codigoFornecedor)
        {
            // The EnumTipoFicha value is written before tipoDespesa, the reverse of the parameter
            // order, then the 2-digit filter and two 10-digit codes: 42 characters after "Des".
            return ObterURLPadrao(url) +
                "/wfDespesa.aspx?id=Des" +
                dataInicial.ToString("ddMMyyyy") +
                dataFinal.ToString("ddMMyyyy") +
                tipo.GetIntValue().ToString().PadLeft(2, '0') +
                tipoDespesa.GetIntValue().ToString().PadLeft(2, '0') +
                filtroDespesa.GetIntValue().ToString().PadLeft(2, '0') +
                codigoFiltro.ToString().PadLeft(10, '0') +
                codigoFornecedor.ToString().PadLeft(10, '0');
        }

        public static string ObterURINotaDespesa(string url, DateTime dataInicial, DateTime dataFinal, EnumTipoDespesa tipo, int empenho, int empenhob, int? liquidacao)
        {
            // This note link targets wfDownload.aspx, not a list page. A null liquidacao formats
            // as an empty string and pads to ten zeros, the same text as a value of 0.
            return ObterURLPadrao(url) +
                "/wfDownload.aspx?id=Not" +
                dataInicial.ToString("ddMMyyyy") +
                dataFinal.ToString("ddMMyyyy") +
                tipo.GetIntValue().ToString().PadLeft(2, '0') +
                empenho.ToString().PadLeft(20, '0') +
                empenhob.ToString().PadLeft(3, '0') +
                liquidacao.ToString().PadLeft(10, '0');
        }

        public static string ObterURIContrato(string url, DateTime dataInicial, DateTime dataFinal, int tipoContrato, int codigoFornecedor)
        {
            // tipoContrato is a plain int but is padded to 2 digits like the enum fields.
            return ObterURLPadrao(url) +
                "/wfContrato.aspx?id=Cnt" +
                dataInicial.ToString("ddMMyyyy") +
                dataFinal.ToString("ddMMyyyy") +
                tipoContrato.ToString().PadLeft(2, '0') +
                codigoFornecedor.ToString().PadLeft(10, '0');
        }

        public static string ObterURIConvenio(string url, int exercicio, int tipoConvenio, int codigoFornecedor)
        {
            // exercicio is appended unpadded, so its digit count decides where the type and
            // supplier code start.
            return ObterURLPadrao(url) +
                "/wfConvenio.aspx?id=Cnv" +
                exercicio +
                tipoConvenio.ToString().PadLeft(2, '0') +
                codigoFornecedor.ToString().PadLeft(10, '0');
        }

        public static string ObterURILicitacao(string url, DateTime dataInicial, DateTime dataFinal, EnumModalidade modalidade, EnumStatusLicitacao statusLicitacao)
        {
            return ObterURLPadrao(url) +
                "/wfLicitacao.aspx?id=Lic" +
                dataInicial.ToString("ddMMyyyy") +
                dataFinal.ToString("ddMMyyyy") +
                modalidade.GetIntValue().ToString().PadLeft(2, '0') +
                statusLicitacao.GetIntValue().ToString().PadLeft(2, '0');
        }

        public static string ObterURIDiariaViagemAdiantamento(string url, DateTime dataInicial, DateTime dataFinal, EnumDiariaViagemAdiantamento tipoAdiantamento, int codigoFornecedor)
        {
            return ObterURLPadrao(url) +
                "/wfViagemDiariaAdiantamento.aspx?id=VDA" +
                dataInicial.ToString("ddMMyyyy") +
                dataFinal.ToString("ddMMyyyy") +
                tipoAdiantamento.GetIntValue().ToString().PadLeft(2, '0') +
                codigoFornecedor.ToString().PadLeft(10, '0');
        }

        public static string ObterURIFolhaPagamento(string url, int exercicio, int periodo, int codigoDepartamento, int codigoServidor)
        {
            // All four payroll links use the prefix Fol; period 7 becomes "07", and the department
            // and servidor codes take 10 digits each.
            return ObterURLPadrao(url) +
                "/wfFolhaPagamento.aspx?id=Fol" +
                exercicio.ToString() + 
                periodo.ToString().PadLeft(2, '0') + 
                codigoDepartamento.ToString().PadLeft(10, '0') +
                codigoServidor.ToString().PadLeft(10, '0');
        }

        public static string ObterURIFolhaPagamentoServidor(string url, int exercicio, int periodo, int codigoDepartamento, int codigoServidor)
        {
            // Same id layout as ObterURIFolhaPagamento; only the page differs.
            return ObterURLPadrao(url) +
                "/wfFolhaPagamentoServidor.aspx?id=Fol" +
                exercicio.ToString() +
                periodo.ToString().PadLeft(2, '0') +
                codigoDepartamento.ToString().PadLeft(10, '0') +
                codigoServidor.ToString().PadLeft(10, '0');
        }

        public static string ObterURIFolhaPagamentoMatricula(string url, int exercicio, int periodo, int codigoDepartamento, int codigoServidor)
        {
            return ObterURLPadrao(url) +
                "/wfFolhaPagamentoMatricula.aspx?id=Fol" +
                exercicio.ToString() +
                periodo.ToString().PadLeft(2, '0') +
                codigoDepartamento.ToString().PadLeft(10, '0') +
                codigoServidor.ToString().PadLeft(10, '0');
        }

        public static string ObterURIFolhaPagamentoCargoFuncao(string url, int exercicio, int periodo, int cargoFuncao)
        {
            // Shorter Fol layout: exercicio, 2-digit period and 10-digit cargoFuncao only.
            return ObterURLPadrao(url) +
                "/wfFolhaPagamentoCargoFuncao.aspx?id=Fol" +
                exercicio.ToString() +
                periodo.ToString().PadLeft(2, '0') +
                cargoFuncao.ToString().PadLeft(10, '0');
        }
    }
}
