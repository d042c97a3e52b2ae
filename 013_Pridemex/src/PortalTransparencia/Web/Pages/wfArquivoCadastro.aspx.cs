/*
 * Lets the user pick a screen from the combo box, shows that screen's file structure in a tree
 * list, and saves edits to it. On the first request it builds the list of screens the user may
 * pick: all screens for admins, otherwise only those whose name matches an applied rule. It then
 * binds the combo and loads the files. The combo and the tree read `Telas` and `Arquivos` through
 * their DataSearch handlers, so each property must be set before its control binds or raises a
 * search. Saving stamps every file with the selected screen and order 999, calls the facade, shows
 * its result and reloads.
 */
using Pridemex.Domain.Facade;
using Pridemex.Domain.Identity;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using DevExpress.Web.ASPxTreeList.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Pridemex.Domain.Entities;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    [Permit]
    public partial class wfArquivoCadastro : MainPage
    {
        #region _Properties

        [CheckNull]
        [Persist]
        protected IList<PTArquivo> Arquivos { get; set; }
        [CheckNull]
        [Persist]
        private List<UDataItem> Telas { get; set; }
        #endregion

        #region _Methods

        private void CarregarDados()
        {
            cbxTela.DataBind();
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            IPTArquivoFacade facade = FacadeFactory.Current.GetPTArquivo();

            // The selected value is converted to `EnumTela`, and the result replaces `Arquivos`,
            // which `customDataSource_DataSearch` hands to the tree.
            Arquivos = facade.ListarEstruturaPorTela(cbxTela.SelectedValue.GetEnum<EnumTela>());

            base.ExibeMensagem(facade.Resultado, false);
            // Raised only after `Arquivos` is reassigned; otherwise the tree would search the
            // previous list.
            tltArquivo.RaiseDataSearch();
        }

        private void Salvar()
        {
            Arquivos.ForEach(x =>
                {
                    // Every file in the list is stamped, including unchanged ones, with the
                    // current screen id.
                    x.IdTela = cbxTela.SelectedValue.AsInt();
                    x.Ordem = 999;
                });

            IPTArquivoFacade facade = FacadeFactory.Current.GetPTArquivo();

            facade.Salvar(Arquivos);

            base.ExibeMensagem(facade.Resultado, true);
            // Reloading makes the tree show what the facade now holds rather than the edited list.
            CarregarArquivos();
        }

        private IList<Regra> ListarRegrasPorUsuario()
        {
            IUsuarioFacade facade = DomainFactory.Current.GetUsuario();

            int idUsuario = base.UsuarioLogado.Usuario.Id;

            IList<Regra> lstRegras = facade.ListarRegraPorUsuario(idUsuario);

            // Only rules with `IsAplicado` set count toward screen access.
            return lstRegras.Where(x => x.IsAplicado).ToList();
        }

        private void ListarTelasPorUsuario()
        {
            // Either the session type `Admin` or the user's own `IsAdmin` flag grants every
            // screen.
            if (base.UsuarioLogado.Tipo == EnumUserType.Admin || base.UsuarioLogado.Usuario.IsAdmin)
            {
                Telas = EnumHelper.GetList<EnumTela>();
            }
            else
            {
                IList<Regra> lstRegra = this.ListarRegrasPorUsuario();

                List<UDataItem> lstCategorias = EnumHelper.GetList<EnumTela>();

                List<UDataItem> lstNovaCategoria = new List<UDataItem>();
                foreach (UDataItem dataItem in lstCategorias)
                {
                    // Matching ignores case, so a rule name that differs from the item text only
                    // in casing still grants the screen. The loop runs over enum items, so
                    // duplicate rules never duplicate a screen.
                    if (lstRegra.Select(x => x.Nome.ToLower()).Contains(dataItem.Text.ToLower()))
                    {
                        lstNovaCategoria.Add(dataItem);
                    }
                }

                Telas = lstNovaCategoria;
            }
        }
        #endregion

        #region _Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this, so `Telas` is not rebuilt and files are not reloaded here.
            if (!base.IsPostBack)
            {
                this.ListarTelasPorUsuario();
                this.CarregarDados();
            }
        }

        protected void cbxTela_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = Telas;
        }

        protected void cbxTela_ValueChanged(object sender, EventArgs e)
        {
            CarregarArquivos();
        }

        protected void tltArquivo_DataIniting(object sender, DataInitEventArgs e)
        {
            // Nodes added in the tree start visible and marked as not being data.
            PTArquivo objetoAtual = (PTArquivo)(e.NewValue);
            objetoAtual.IsExibir = true;
            objetoAtual.IsDados = false;
        }

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = Arquivos;
        }

        protected void tltArquivo_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            PTArquivo row = e.Value.CastAs<PTArquivo>(new PTArquivo());

            // When any child is a data node, every command cell except the `EDIT` column loses its
            // first control.
            bool isDados = row.Filhos.Any(x => x.IsDados);

            if (isDados)
            {
                foreach (object cell in e.Row.Cells)
                {
                    if (cell.IsOfType<TreeListCommandCell>())
                    {
                        TreeListCommandCell cmd = cell.CastAs<TreeListCommandCell>();
                        if (cmd.Column.Name != "EDIT")
                        {
                            cmd.Controls.RemoveAt(0);
                        }
                    }
                }
            }
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            this.Salvar();
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Unsaved tree edits are discarded by reloading from the facade.
            CarregarArquivos();
        }
        #endregion
    }
}
