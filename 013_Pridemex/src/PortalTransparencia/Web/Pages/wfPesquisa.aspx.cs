/*
 * Builds the site search results on the first request. The search term comes from the "id" query
 * value. It first adds portal pages shown to everyone whose name or title contains the term, then
 * files whose name matches through the file facade. Each result pairs a display name with a link
 * built on the portal's base URL. That base URL is the URLCliente parameter, or the current
 * request URL when the parameter is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Web;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.NewFramework;
using Pridemex.Domain.Facade;
using Pridemex.PortalTransparencia.Report;
using Pridemex.PortalTransparencia.Web.App_Util;
using DevExpress.Web.ASPxRoundPanel;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Domain.Entities;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfPesquisa : System.Web.UI.Page
    {
        /// <summary>
        /// Filled only inside the non-postback branch of Page_Load, so postbacks never assign it
        /// here.
        /// </summary>
        public List<ArquivoModel> Arquivo { get; set; }

        #region [ Eventos da página ]

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                string strPesquisa = Request.QueryString["id"];
                Arquivo = new List<ArquivoModel>();
                ITelaFacade telaFacade = FacadeFactory.Current.GetTela();
                IList<Tela> telas = telaFacade.ListarPorSistema();
                string url = "";
                Parametro cnpj = ParametroHelper.Obter(EnumTipoParametro.URLCliente);
                string UrlPortal = cnpj.Valor;

                // Only an exact empty string triggers the fallback to the current request URL.
                if (UrlPortal == "")
                {
                    UrlPortal = System.Web.HttpContext.Current.Request.Url.AbsoluteUri;
                }

                // Lower-casing both sides makes this a case-insensitive substring match, so the
                // term "contratos" matches the title "Lista de Contratos".
                telas = telas.Where(x => x.Exibicao == EnumTipoAcesso.Todos && (x.Nome.ToLower().Contains(strPesquisa.ToLower()) || x.Titulo.ToLower().Contains(strPesquisa.ToLower()))).ToList();
                foreach (Tela item in telas)
                {
                    // Pages with an empty path get no result entry, since there is no page to link
                    // to.
                    if (item.Caminho != "")
                    {
                        url = DownloadHelper.ObterURLPagina(UrlPortal, item.Caminho);
                        Arquivo.Add(new ArquivoModel() { URL = url, Descricao = item.Nome });
                    }
                }

                IPTArquivoFacade arquivoFacade = FacadeFactory.Current.GetPTArquivo();
                IList<PTArquivo> arquivos = arquivoFacade.ListarPorNome(strPesquisa);
                foreach (PTArquivo item in arquivos)
                {
                    // File links are built from the file's Id rather than from a path.
                    url = DownloadHelper.ObterURIArquivo(UrlPortal, item.Id);
                    Arquivo.Add(new ArquivoModel() { URL = url, Descricao = item.Nome });
                }
            }
        }

        #endregion
    }
}
