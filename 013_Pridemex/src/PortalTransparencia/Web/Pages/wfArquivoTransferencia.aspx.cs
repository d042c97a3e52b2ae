/*
 * The page lets a user pick a screen in cbxTela and moves that screen's files from an origin tree
 * to one chosen node of a destination tree, using the PTArquivo facade. Both lists live in page
 * properties, and the trees get them back through the two data-search handlers. Origin nodes can
 * be selected only when their item is data, and destination nodes only when they are leaves. The
 * destination target is a single IsSelecionado flag set by btnSelecionar. After a successful
 * transfer, both lists are reloaded.
 */
namespace Pridemex.PortalTransparencia.Web.Pages
{
    using Pridemex.Domain.Web;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;
    using Pridemex.Foundation.Web;
    using Pridemex.NewFramework;
    using Pridemex.NewFramework.Web.Controls;
    using Pridemex.PortalTransparencia.Contract;
    using Pridemex.PortalTransparencia.Core;
    using Pridemex.PortalTransparencia.Entities;
    using DevExpress.Web.ASPxTreeList.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;

    /// <summary>Página de transferência de Arquivos</summary>
    [Permit]
    public partial class wfArquivoTransferencia : MainPage
    {
        /// <summary>
        /// Files of the selected screen; the origin tree's data source, replaced on every
        /// CarregarArquivos.
        /// </summary>
        [Persist]
        [CheckNull]
        protected IList<PTArquivo> Arquivos { get; set; }

        /// <summary>
        /// Destination structure of the selected screen; after AtualizarSelecionado, at most one
        /// item has IsSelecionado set.
        /// </summary>
        [Persist]
        [CheckNull]
        protected IList<PTArquivo> ArquivosDestino { get; set; }

        /// <summary>
        /// The combo is bound first, because both loaders read its SelectedValue to pick the
        /// screen.
        /// </summary>
        private void CarregarDados()
        {
            this.cbxTela.DataBind();

            this.CarregarArquivos();
            this.CarregarArquivosDestino();
        }

        private void CarregarArquivos()
        {
            IPTArquivoFacade service = FacadeFactory.Current.GetPTArquivo();
            // SelectedValue is converted to EnumTela; the facade's Resultado is shown whatever the
            // outcome.
            this.Arquivos = service.ListarPorTela(this.cbxTela.SelectedValue.GetEnum<EnumTela>());
            this.ExibeMensagem(service.Resultado, false);

            // Previous checks are cleared because the node set is being replaced.
            this.tltOrigem.UnselectAll();
            this.tltOrigem.RaiseDataSearch();
        }

        private void CarregarArquivosDestino()
        {
            IPTArquivoFacade service = FacadeFactory.Current.GetPTArquivo();
            this.ArquivosDestino = service.ListarEstruturaPorTela(this.cbxTela.SelectedValue.GetEnum<EnumTela>());
            this.ExibeMensagem(service.Resultado, false);

            this.tltDestino.RaiseDataSearch();
        }

        private void Salvar()
        {
            var origens = this.tltOrigem.GetSelectedNodes();
            // Only the first flagged item is used as the target.
            var destino = this.ArquivosDestino.Where(x => x.IsSelecionado).FirstOrDefault();
            // If no origin is checked or no destination is chosen, an error is shown and the
            // facade is not called.
            if (origens.HasNotItems() || destino.IsNull())
            {
                this.ExibeMensagem(EnumTipoResultado.Erro, PortalTransparenciaMessages.NenhumRegistroSelecionado);
                return;
            }

            // Each checked node's DataItem is cast back to the PTArquivo it was bound from.
            var arquivos = origens.Select(x => (PTArquivo)x.DataItem).ToList();

            IPTArquivoFacade service = FacadeFactory.Current.GetPTArquivo();
            service.Transferir(destino.Id, arquivos);

            this.ExibeMensagem(service.Resultado, true);
            // Lists reload only on success, so a failed transfer keeps the user's selections.
            if (service.Resultado.IsSucesso)
            {
                this.CarregarArquivos();
                this.CarregarArquivosDestino();
            }
        }

        private void SetNodeSelectionSettings()
        {
            var iterator = this.tltOrigem.CreateNodeIterator();
            // Walks every node until GetNext returns null.
            while (true)
            {
                var node = iterator.GetNext();
                if (node.IsNull())
                {
                    break;
                }

                var item = (PTArquivo)node.DataItem;
                // Only items flagged IsDados can be checked; the others act as grouping nodes.
                node.AllowSelect = item.IsDados;
            }
        }

        private void SetNodeSelectionSettingsDestino()
        {
            var iterator = this.tltDestino.CreateNodeIterator();
            while (true)
            {
                var node = iterator.GetNext();
                if (node.IsNull())
                {
                    break;
                }

                // Only leaf nodes can be selected in the destination tree.
                node.AllowSelect = !node.HasChildren;
            }
        }

        /// <summary>
        /// Example: id 7 sets IsSelecionado on the item with Id 7 and clears it on all others, so
        /// any earlier choice is dropped.
        /// </summary>
        private void AtualizarSelecionado(int id)
        {
            foreach (var item in this.ArquivosDestino)
            {
                item.IsSelecionado = item.Id == id;
            }

            this.tltDestino.RaiseDataSearch();
        }

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Data loads only on the first request, not on postbacks.
            if (!this.IsPostBack)
            {
                this.CarregarDados();
            }
        }

        protected void cbxTela_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetList<EnumTela>();
        }

        protected void cbxTela_ValueChanged(object sender, EventArgs e)
        {
            this.CarregarArquivos();
            this.CarregarArquivosDestino();
        }

        protected void tltOrigem_DataIniting(object sender, DataInitEventArgs e)
        {
            // A new origin node starts visible and not data, so SetNodeSelectionSettings makes it
            // unselectable.
            var novo = (PTArquivo)e.NewValue;
            novo.IsExibir = true;
            novo.IsDados = false;
        }

        protected void tltOrigem_DataBound(object sender, EventArgs e)
        {
            this.SetNodeSelectionSettings();
        }

        protected void tltDestino_DataBound(object sender, EventArgs e)
        {
            this.SetNodeSelectionSettingsDestino();
        }

        protected void customDataSourceOrigem_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = this.Arquivos;
        }

        protected void customDataSourceDestino_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = this.ArquivosDestino;
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            this.Salvar();
        }

        /// <summary>
        /// Cancel reloads and unchecks only the origin list; the destination choice is kept.
        /// </summary>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            this.CarregarArquivos();
        }

        protected void btnSelecionar_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            // CommandArgument carries the Id of the destination row to mark as selected.
            this.AtualizarSelecionado(e.CommandArgument.AsInt());
        }

        protected void tltDestino_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            // For rows that are data, or have any non-data child, the first control in each data
            // cell is removed.
            var value = e.Value.CastAs(new PTArquivo());
            if (value.Filhos.Any(x => !x.IsDados) || value.IsDados)
            {
                foreach (var cell in e.Row.Cells)
                {
                    if (cell.IsOfType<TreeListDataCell>())
                    {
                        var treeCell = cell.CastAs<TreeListDataCell>();
                        treeCell.Controls.RemoveAt(0);
                    }
                }
            }
        }

        #endregion Events
    }
}
