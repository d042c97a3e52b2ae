/*
 * Public listing page that shows the active files registered for the Licitacoes screen in a
 * DevExpress grid and lets a visitor download one. The grid gets its rows from the DataSearch
 * handler. A row command passes the row key to Download, which looks the file up again and sends
 * it from the ~/Arquivos/ folder. Custom sort and group handlers replace the grid's own
 * comparisons, and the grid's Load handler expands every top-level group.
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
    public partial class wfLicitacoesContratos
        : BasePage
    {
        #region [ Methods ]

        private void CarregarDados()
        {
            grvLicitacoesContratos.DataBind();
        }

        private void Download(int id)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();
            ArquivoItem item = facade.ObterItem(id);
            ExibeMensagem(facade.Resultado);

            if (item != null)
            {
                // The stored file name is appended to the mapped folder path.
                string path = Server.MapPath("~/Arquivos/") + item.NomArquivoItem;
                DownloadHelper.Download(path);
            }
            else
            {
                // A null item means the record is gone. The grid is rebound after the alert so the
                // stale row gives way to the current list.
                ExibeMensagem(EnumTipoResultado.Alerta, PortalTransparenciaMessages.ArquivoDeletado);
                grvLicitacoesContratos.DataBind();
            }
        }

        #endregion [ Methods ]

        #region [ Events ]

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers added in code do not carry over between requests, so they are attached on
            // every load, postbacks included, before the grid sorts or groups.
            grvLicitacoesContratos.CustomColumnSort += new ASPxGridViewCustomColumnSortEventHandler(grvLicitacoesContratos_CustomColumnSort);
            grvLicitacoesContratos.CustomColumnGroup += new ASPxGridViewCustomColumnSortEventHandler(grvLicitacoesContratos_CustomColumnGroup);

            if (!IsPostBack)
                CarregarDados();
        }

        private void grvLicitacoesContratos_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            MakeSort(e);
        }

        private void grvLicitacoesContratos_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
            // Unlike MakeSort, this has no row-index tie-break. A result of 0 puts two rows in the
            // same group, so breaking ties would split equal values into separate groups.
            e.Handled = true;
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
        }

        /// <summary>
        /// Used for sorting; grouping compares the same values, so groups come out in the same
        /// order as sorted rows. Equal values fall back to the source row index, which keeps the
        /// order stable. Comparer.Default puts null before any value.
        /// </summary>
        private static void MakeSort(CustomColumnSortEventArgs e)
        {
            // Handled makes the grid use Result instead of its own comparison.
            e.Handled = true;
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
            // Example: two rows with value "A" at source rows 3 and 7 compare as 0, so the indexes
            // decide and row 3 comes first.
            if (e.Result == 0)
                e.Result = Comparer.Default.Compare(e.ListSourceRowIndex1, e.ListSourceRowIndex2);
        }

        protected void grvLicitacoesContratos_DataSearch(object sender, SearchEventArgs e)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();
            // Only files active for this screen are listed.
            IList<ArquivoItem> lista = facade.ListarAtivosPorTela(((int)EnumTela.Licitacoes).AsInt());

            ExibeMensagem(facade.Resultado);

            e.DataSource = lista;
        }

        protected void grvLicitacoesContratos_DataCommand(object sender, DataCommandEventArgs e)
        {
            // KeyValue is the clicked row's key, used as the file item id.
            int id = e.KeyValue.AsInt();
            Download(id);
        }

        #endregion [ Events ]

        protected void grvLicitacoesContratos_Load(object sender, EventArgs e)
        {
            // Expanding a group shows its child rows and raises VisibleRowCount, which the loop
            // re-reads on each pass. Those children sit deeper than level 0 and are skipped, while
            // later top-level groups are still reached at their shifted index.
            for (int i = 0; i < grvLicitacoesContratos.VisibleRowCount; i++)
            {
                if (grvLicitacoesContratos.GetRowLevel(i) == 0)
                    grvLicitacoesContratos.ExpandRow(i);
            }
        }
    }
}
