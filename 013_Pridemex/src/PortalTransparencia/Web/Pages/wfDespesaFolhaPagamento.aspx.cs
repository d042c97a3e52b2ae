/*
 * Lists the active file items registered for the payroll screen in a grid, lets the user download
 * one, and sorts and groups the grid's columns with custom comparers. On first load CarregarDados
 * binds the grid, which raises grvDespesaFolhaPagamento_DataSearch to fetch the items. Any grid
 * command then reaches Download with the row key. When the item no longer exists, an error is
 * shown and the grid is rebound so the stale row drops out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.PortalTransparencia.Core;
using DevExpress.Web.ASPxGridView;
using Pridemex.NewFramework;
using Pridemex.Foundation.Web;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfDespesaFolhaPagamento : BasePage
    {
        private void CarregarDados()
        {
            grvDespesaFolhaPagamento.DataBind();
        }

        /// <summary>
        /// Operação de download de arquivo.
        /// </summary>
        /// <param name="id">Id do arquivo.</param>
        private void Download(int id)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();

            ArquivoItem arquivo = facade.ObterItem(id);

            ExibeMensagem(facade.Resultado);

            if (arquivo != null)
            {
                // The stored name is appended to the mapped Arquivos folder, so NomArquivoItem is
                // read here as a name relative to that folder.
                string caminho = Server.MapPath("~/Arquivos/") + arquivo.NomArquivoItem;

                DownloadHelper.Download(caminho);
            }
            else
            {
                ExibeMensagem(Pridemex.Foundation.Core.EnumTipoResultado.Erro, PortalTransparenciaMessages.ArquivoDeletado);
                grvDespesaFolhaPagamento.DataBind();
            }
        }

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Custom sorting
            grvDespesaFolhaPagamento.CustomColumnSort += new DevExpress.Web.ASPxGridView.ASPxGridViewCustomColumnSortEventHandler(grvDespesaFolhaPagamento_CustomColumnSort);
            // Handlers are attached on every Page_Load, postbacks included, because event
            // subscriptions do not survive between requests; sorting uses MakeSort.
            grvDespesaFolhaPagamento.CustomColumnGroup += new DevExpress.Web.ASPxGridView.ASPxGridViewCustomColumnSortEventHandler(grvDespesaFolhaPagamento_CustomColumnGroup);

            // Initial data bind
            if (!this.IsPostBack)
            {
                CarregarDados();
            }
        }

        // Custom sorting 
        void grvDespesaFolhaPagamento_CustomColumnSort(object sender, DevExpress.Web.ASPxGridView.CustomColumnSortEventArgs e)
        {
            MakeSort(e);
        }

        void grvDespesaFolhaPagamento_CustomColumnGroup(object sender, DevExpress.Web.ASPxGridView.CustomColumnSortEventArgs e)
        {
            e.Handled = true;
            // Grouping compares values only, with no tiebreak, so equal values return 0 and fall
            // into the same group. Comparer.Default orders null before any other value.
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);
        }

        private static void MakeSort(DevExpress.Web.ASPxGridView.CustomColumnSortEventArgs e)
        {
            e.Handled = true;

            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);

            if (e.Result == 0)
            {
                // When the values are equal, the source row indexes decide, so ties keep source
                // order. For example, two rows both holding "Janeiro" at source indexes 3 and 7
                // give a negative result, and row 3 sorts first.
                e.Result = Comparer.Default.Compare(e.ListSourceRowIndex1, e.ListSourceRowIndex2);
            }
        }

        protected void grvDespesaFolhaPagamento_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();

            IList<ArquivoItem> list = facade.ListarAtivosPorTela(EnumTela.FolhaPagamento.AsInt());

            ExibeMensagem(facade.Resultado);

            e.DataSource = list;
        }

        protected void grvDespesaFolhaPagamento_DataCommand(object sender, Pridemex.NewFramework.Web.Controls.DataCommandEventArgs e)
        {
            // Every command is treated as a download of the row's key, whatever its name.
            int id = e.KeyValue.AsInt();

            Download(id);
        }

        protected void grvDespesaFolhaPagamento_Load(object sender, EventArgs e)
        {
            // Only rows at level 0, the outermost level, are expanded, so inner group rows keep
            // their state. This runs on every load of the grid.
            for (var i = 0; i < grvDespesaFolhaPagamento.VisibleRowCount; i++)
            {
                if (grvDespesaFolhaPagamento.GetRowLevel(i) == 0)
                {
                    grvDespesaFolhaPagamento.ExpandRow(i);
                }
            }
        }

        #endregion
    }
}
