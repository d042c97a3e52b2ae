/*
 * Public page listing, in a DevExpress grid, the active files tied to the OutrasInformacoes
 * screen, with a download per row. DataSearch supplies the rows. A row command hands the key to
 * Download, which fetches the item again and sends the file stored under ~/Arquivos/. Sorting and
 * grouping use the custom comparers below, and the grid's Load handler opens every top-level
 * group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pridemex.Foundation.Web;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.PortalTransparencia.Core;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using DevExpress.Web.ASPxGridView;


namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfOutrasInformacoes
        : BasePage
    {
        #region [ Methods ]

        private void CarregarDados()
        {
            grvOutrasInformacoes.DataBind();
        }

        private void Download(int id)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();
            ArquivoItem item = facade.ObterItem(id);
            ExibeMensagem(facade.Resultado);

            if (item != null)
            {
                // The path is the mapped folder followed by the item's stored file name.
                string path = Server.MapPath("~/Arquivos/") + item.NomArquivoItem;
                DownloadHelper.Download(path);
            }
            else
            {
                // No item for this id means it was removed after the list was shown. The alert is
                // followed by a rebind so the grid drops the stale row.
                ExibeMensagem(EnumTipoResultado.Alerta, PortalTransparenciaMessages.ArquivoDeletado);
                grvOutrasInformacoes.DataBind();
            }
        }

        #endregion [ Methods ]

        #region [ Events ]

        protected void Page_Load(object sender, EventArgs e)
        {
            // Code-attached handlers are not kept between requests, so they are wired on every
            // load, not only the first.
            grvOutrasInformacoes.CustomColumnSort += new ASPxGridViewCustomColumnSortEventHandler(grvOutrasInformacoes_CustomColumnSort);
            grvOutrasInformacoes.CustomColumnGroup += new ASPxGridViewCustomColumnSortEventHandler(grvOutrasInformacoes_CustomColumnGroup);

            if (!IsPostBack)
                CarregarDados();
        }

        private void grvOutrasInformacoes_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            MakeSort(e);
        }

        private void grvOutrasInformacoes_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
            // No tie-break by row index here: equal values must compare as 0 to share a group, and
            // a tie-break would give each row its own group.
            e.Handled = true;
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
        }

        /// <summary>
        /// Used for sorting; grouping compares the same values, so group order matches sort order. Ties fall back to
        /// the source row index, which gives a stable order. Comparer.Default puts null first.
        /// </summary>
        private static void MakeSort(CustomColumnSortEventArgs e)
        {
            // Setting Handled tells the grid to take Result instead of comparing the values
            // itself.
            e.Handled = true;
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
            if (e.Result == 0)
                e.Result = Comparer.Default.Compare(e.ListSourceRowIndex1, e.ListSourceRowIndex2);
        }

        protected void grvOutrasInformacoes_DataSearch(object sender, SearchEventArgs e)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();
            // The screen value selects which active files are listed.
            IList<ArquivoItem> lista = facade.ListarAtivosPorTela(((int)EnumTela.OutrasInformacoes).AsInt());

            ExibeMensagem(facade.Resultado);

            e.DataSource = lista;
        }


        protected void grvOutrasInformacoes_DataCommand(object sender, DataCommandEventArgs e)
        {
            // The row key is converted to the file item id.
            int id = e.KeyValue.AsInt();
            Download(id);
        }

        #endregion [ Events ]

        protected void grvOutrasInformacoes_Load(object sender, EventArgs e)
        {
            // Each expansion adds child rows and grows VisibleRowCount, which the condition
            // re-reads. Children are below level 0 and are skipped, and the remaining top-level
            // groups are reached at their new positions.
            for (int i = 0; i < grvOutrasInformacoes.VisibleRowCount; i++)
            {
                if (grvOutrasInformacoes.GetRowLevel(i) == 0)
                    grvOutrasInformacoes.ExpandRow(i);
            }
        }
    }
}
