/*
 * Public page that lists the active files registered for the Planejamento screen in a DevExpress
 * grid and lets a visitor download them. Rows come from the DataSearch handler. A row command
 * sends the key to Download, which reloads the item and serves the file from ~/Arquivos/. Custom
 * handlers replace the grid's sort and group comparisons, and the grid's Load handler expands all
 * top-level groups.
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
    public partial class wfPlanejamento
        : BasePage
    {
        #region [ Methods ]

        private void CarregarDados()
        {
            grvPlanejamento.DataBind();
        }

        private void Download(int id)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();
            ArquivoItem item = facade.ObterItem(id);
            ExibeMensagem(facade.Resultado);

            if (item != null)
            {
                // The item's stored file name is joined to the mapped folder.
                string path = Server.MapPath("~/Arquivos/") + item.NomArquivoItem;
                DownloadHelper.Download(path);
            }
            else
            {
                // A missing item means the file record was deleted. After the alert the grid is
                // rebound to show the current list.
                ExibeMensagem(EnumTipoResultado.Alerta, PortalTransparenciaMessages.ArquivoDeletado);
                grvPlanejamento.DataBind();
            }
        }

        #endregion [ Methods ]

        #region [ Events ]

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers attached in code must be added again on each request, postbacks included,
            // because they are not kept between requests.
            grvPlanejamento.CustomColumnSort += new ASPxGridViewCustomColumnSortEventHandler(grvPlanejamento_CustomColumnSort);
            grvPlanejamento.CustomColumnGroup += new ASPxGridViewCustomColumnSortEventHandler(grvPlanejamento_CustomColumnGroup);

            if (!IsPostBack)
                CarregarDados();
        }

        private void grvPlanejamento_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            MakeSort(e);
        }

        private void grvPlanejamento_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
            // This deliberately has no row-index fallback: a 0 result is what places rows in the
            // same group, so a tie-break would break groups apart.
            e.Handled = true;
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
        }

        /// <summary>
        /// Used for sorting; grouping compares the same values, which keeps group order equal to
        /// sort order. Equal values are ordered by source row index for a stable result.
        /// Comparer.Default treats null as smallest.
        /// </summary>
        private static void MakeSort(CustomColumnSortEventArgs e)
        {
            // Handled makes the grid use the Result set here.
            e.Handled = true;
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
            // Example: two rows both holding 10, at source rows 0 and 4, compare as 0, so row 0
            // stays ahead of row 4.
            if (e.Result == 0)
                e.Result = Comparer.Default.Compare(e.ListSourceRowIndex1, e.ListSourceRowIndex2);
        }

        protected void grvPlanejamento_DataSearch(object sender, SearchEventArgs e)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();
            // Only files active for this screen are returned.
            IList<ArquivoItem> lista = facade.ListarAtivosPorTela(((int)EnumTela.Planejamento).AsInt());

            ExibeMensagem(facade.Resultado);

            e.DataSource = lista;
        }

        protected void grvPlanejamento_DataCommand(object sender, DataCommandEventArgs e)
        {
            // The row key is converted to the item id for Download.
            int id = e.KeyValue.AsInt();
            Download(id);
        }

        #endregion [ Events ]

        protected void grvPlanejamento_Load(object sender, EventArgs e)
        {
            // Expanding a group raises VisibleRowCount, and the loop re-reads it on each pass. The
            // newly shown rows are below level 0 and are left alone, while later top-level groups
            // are found at their shifted index.
            for (int i = 0; i < grvPlanejamento.VisibleRowCount; i++)
            {
                if (grvPlanejamento.GetRowLevel(i) == 0)
                    grvPlanejamento.ExpandRow(i);
            }
        }
    }
}
