/*
 * Public page listing, in a DevExpress grid, the active files for the PrestacaoContas screen, each
 * downloadable. The DataSearch handler supplies the rows. A row command passes the key to
 * Download, which fetches the item again and serves the file from ~/Arquivos/. Custom comparers
 * drive sorting and grouping, and the grid's Load handler expands every top-level group.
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
    public partial class wfPrestacaoContas
        : BasePage
    {
        #region [ Methods ]

        private void CarregarDados()
        {
            grvPrestacaoContas.DataBind();
        }

        private void Download(int id)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();
            ArquivoItem item = facade.ObterItem(id);
            ExibeMensagem(facade.Resultado);

            if (item != null)
            {
                // The mapped folder plus the stored file name gives the physical path.
                string path = Server.MapPath("~/Arquivos/") + item.NomArquivoItem;
                DownloadHelper.Download(path);
            }
            else
            {
                // No item means the record no longer exists. The grid is rebound so its rows match
                // current data.
                ExibeMensagem(EnumTipoResultado.Alerta, PortalTransparenciaMessages.ArquivoDeletado);
                grvPrestacaoContas.DataBind();
            }
        }

        #endregion [ Methods ]

        #region [ Events ]

        protected void Page_Load(object sender, EventArgs e)
        {
            // These subscriptions do not persist between requests, so they are renewed on every
            // load.
            grvPrestacaoContas.CustomColumnSort += new ASPxGridViewCustomColumnSortEventHandler(grvPrestacaoContas_CustomColumnSort);
            grvPrestacaoContas.CustomColumnGroup += new ASPxGridViewCustomColumnSortEventHandler(grvPrestacaoContas_CustomColumnGroup);

            if (!IsPostBack)
                CarregarDados();
        }

        private void grvPrestacaoContas_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            MakeSort(e);
        }

        private void grvPrestacaoContas_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
            // No tie-break on row index: rows with equal values must return 0 to land in one
            // group, so a tie-break would split them.
            e.Handled = true;
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
        }

        /// <summary>
        /// Used for sorting; grouping compares the same values, so their orders agree. Ties are
        /// broken by source row index to keep the order stable. Comparer.Default ranks null first.
        /// </summary>
        private static void MakeSort(CustomColumnSortEventArgs e)
        {
            // Handled tells the grid to use this Result.
            e.Handled = true;
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
            // Example: equal values from source rows 9 and 1 compare as 0, so row 1 is placed
            // first.
            if (e.Result == 0)
                e.Result = Comparer.Default.Compare(e.ListSourceRowIndex1, e.ListSourceRowIndex2);
        }

        protected void grvPrestacaoContas_DataSearch(object sender, SearchEventArgs e)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();
            // The screen value limits the list to files active for this page.
            IList<ArquivoItem> lista = facade.ListarAtivosPorTela(((int)EnumTela.PrestacaoContas).AsInt());

            ExibeMensagem(facade.Resultado);

            e.DataSource = lista;
        }

        protected void grvPrestacaoContas_DataCommand(object sender, DataCommandEventArgs e)
        {
            // KeyValue holds the row key, which is used as the file item id.
            int id = e.KeyValue.AsInt();
            Download(id);
        }

        #endregion [ Events ]

        protected void grvPrestacaoContas_Load(object sender, EventArgs e)
        {
            // Expanding a group adds visible child rows, and the loop re-reads VisibleRowCount to
            // cover them. Those rows sit below level 0 and are not expanded, while later top-level
            // groups are reached at their new index.
            for (int i = 0; i < grvPrestacaoContas.VisibleRowCount; i++)
            {
                if (grvPrestacaoContas.GetRowLevel(i) == 0)
                    grvPrestacaoContas.ExpandRow(i);
            }
        }
    }
}
