/*
 * Lets a user attach files to items of a chosen screen, where items and files live in one
 * persisted list told apart by IsDados and linked through IdPai. On the first request the screen
 * list is built from the user's applied rules and the files for the selected screen are loaded.
 * Picking an item sets IdSelecionado, which marks one entry as Pai and unlocks the form. An upload
 * stores the name and bytes, and Save then adds a file or updates a summary in memory and sends
 * the whole list to the facade. Deletions are confirmed first and run directly through the facade,
 * and every successful write reloads the list.
 */
namespace Pridemex.PortalTransparencia.Web.Pages
{
    using Pridemex.Domain.Entities;
    using Pridemex.Domain.Facade;
    using Pridemex.Domain.Identity;
    using Pridemex.Domain.Web;
    using Pridemex.Foundation.Core.Aspect;
    using Pridemex.Foundation.Web;
    using Pridemex.NewFramework;
    using Pridemex.NewFramework.Web.Controls;
    using Pridemex.PortalTransparencia.Contract;
    using Pridemex.PortalTransparencia.Core;
    using Pridemex.PortalTransparencia.Entities;
    using Pridemex.PortalTransparencia.Web.App_Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Permit]
    public class wfArquivoUpload : MainPage
    {
        protected System.Web.UI.UpdatePanel uppCadastroArquivo;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;
        protected ComboBox cbxTela;
        protected TreeList tltTeste;
        protected System.Web.UI.UpdatePanel uppGridArquivo;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel3;
        protected Button btnPesquisar;
        protected QuickUpload uplArquivo;
        protected TextBox txtArquivo;
        protected Memo txtResumo;
        protected Button btnSalvar;
        protected Button btnCancelar;
        protected GridView gvwArquivo;
        protected CustomObjectDataSource customDataSource;
        protected LoadingProgress LoadingProgress1;

        /// <summary>
        /// Every entry for the current screen, both items and their files, kept across postbacks.
        /// Adds and edits change only this list until Salvar sends it.
        /// </summary>
        [Persist]
        [CheckNull]
        protected IList<PTArquivo> Arquivos { get; set; }

        /// <summary>
        /// Id of the file being edited or awaiting delete confirmation; 0 means the next save adds
        /// a new file.
        /// </summary>
        [Persist]
        [CheckNull]
        private int IdArquivo { get; set; }

        [Persist]
        [CheckNull]
        private int IdSelecionado { get; set; }

        [Persist]
        [CheckNull]
        private List<UDataItem> Telas { get; set; }

        [Persist]
        [CheckNull]
        private String FileName { get; set; }

        [Persist]
        [CheckNull]
        private Byte[] Bytes { get; set; }

        /// <summary>
        /// Falls back to a new PTArquivo when nothing is selected, so callers such as
        /// AdicionarArquivo and the grid filter can read Id without a null check.
        /// </summary>
        protected PTArquivo Pai
        {
            get
            {
                var arquivo = this.Arquivos
                    .Where(x => x.IsSelecionado)
                    .FirstOrDefault();

                return arquivo ?? new PTArquivo();
            }
        }

        #region Methods


        private void CarregarDados()
        {
            this.cbxTela.DataBind();
            this.CarregarArquivos();
        }

        /// <summary>
        /// Reloads the list, which drops unsaved in-memory changes, then reapplies the selection
        /// and resets the form.
        /// </summary>
        private void CarregarArquivos()
        {
            var facade = FacadeFactory
                .Current
                .GetPTArquivo();

            this.Arquivos = facade.ListarPorTela(this.cbxTela.SelectedValue.GetEnum<EnumTela>());
            this.ExibeMensagem(facade.Resultado, false);


            // An empty list with a screen chosen means there is no item to attach files to, so the
            // user is warned.
            if (this.cbxTela.SelectedValue != null && this.Arquivos.Count == 0)
            {
                this.ExibeMensagem(Foundation.Core.EnumTipoResultado.Alerta,
                    "É necessário cadastrar um item antes de anexar arquivos.");
            }

            this.AtualizarSelecionado();

        }

        /// <summary>
        /// Sends the whole list, and the facade receives every entry with its Acao flag. A reload
        /// follows only on success, so after a failure the pending changes stay in memory.
        /// </summary>
        private void Salvar()
        {
            var facade = FacadeFactory
                .Current
                .GetPTArquivo();

            facade.Salvar(this.Arquivos);



            this.ExibeMensagem(facade.Resultado, true);

            if (facade.Resultado.IsSucesso)
            {
                this.CarregarArquivos();
            }
        }

        /// <summary>
        /// IdArquivo is persisted because the confirmation callback runs in a later request. The
        /// parameterless overload reads the id back from there.
        /// </summary>
        private void ExcluirArquivo(Int32 id)
        {
            IdArquivo = id;
            this.ExibeMensagemConfirmacao(PortalTransparenciaMessages.ConfirmaExclusaoArquivoAnexado, this.ExcluirArquivo);
        }

        private void ExcluirArquivo()
        {
            var facade = FacadeFactory
                .Current
                .GetPTArquivo();

            facade.Excluir(IdArquivo);
            this.ExibeMensagem(facade.Resultado, true);

            if (facade.Resultado.IsSucesso)
            {
                this.CarregarArquivos();
            }
        }

        /// <summary>
        /// Setting IdArquivo sends the next save down the update branch. Search is disabled because
        /// an edit changes only the summary and never the file content.
        /// </summary>
        private void EditarArquivo(Int32 id)
        {
            var arquivo = this.Arquivos.Where(x => x.Id == id).FirstOrDefault();

            IdArquivo = id;
            this.txtResumo.Text = arquivo.Resumo;
            this.txtArquivo.Text = arquivo.Nome;
            this.btnPesquisar.ClientEnabled = false;
        }

        /// <summary>
        /// Builds the new file under the selected item and only adds it to the in-memory list;
        /// Salvar persists it. Ordem 999 is a fixed value, and text is extracted from the bytes
        /// only when the cleaned name resolves to PDF.
        /// </summary>
        public void AdicionarArquivo()
        {
            var arquivo = new PTArquivo
            {
                Acao = Foundation.Core.EnumTipoAcao.Adicionado,
                Nome = UploadHelper.FileNameCleaner(this.FileName),
                IdTela = cbxTela.SelectedValue.AsInt(),
                IdPai = this.Pai.Id,
                IsDados = true,
                IsExibir = true,
                Dados = Bytes,
                Ordem = 999,
                Resumo = this.txtResumo.Text,
                Texto = PortalTransparencia.Core.StringHelper.GetExportFormat(UploadHelper.FileNameCleaner(this.FileName)) == EnumExportFormat.PDF ? Core.PdfHelper.GetString(Bytes) : null,
            };

            this.Arquivos.Add(arquivo);
        }


        /// <summary>
        /// Marks only the entry whose Id matches IdSelecionado. Limpar must run before Bloquear:
        /// Limpar re-enables search, and Bloquear then disables it again when nothing is selected.
        /// </summary>
        private void AtualizarSelecionado()
        {
            foreach (var item in this.Arquivos)
            {
                item.IsSelecionado = item.Id == IdSelecionado;
            }

            this.Limpar();
            this.Bloquear();
            this.gvwArquivo.RaiseDataSearch();
            this.tltTeste.RaiseDataSearch();
        }

        private void Limpar()
        {
            this.FileName = null;
            this.Bytes = null;

            this.IdArquivo = 0;
            this.txtResumo.Text = String.Empty;
            this.txtArquivo.Text = String.Empty;
            this.btnPesquisar.ClientEnabled = true;
        }

        private void Bloquear()
        {
            // Search, save and summary stay enabled only while an item is selected, so a file
            // can't be added without a parent.
            var isEnabled = this.Arquivos.Any(x => x.IsSelecionado);
            this.btnPesquisar.ClientEnabled = isEnabled;
            this.btnSalvar.ClientEnabled = isEnabled;
            this.txtResumo.ClientEnabled = isEnabled;
        }

        private IList<Regra> ListarRegrasPorUsuario()
        {
            var facade = DomainFactory
                .Current
                .GetUsuario();

            var userId = this.UsuarioLogado.Usuario.Id;

            var regras = facade.ListarRegraPorUsuario(userId);
            return regras.Where(x => x.IsAplicado).ToList();
        }

        /// <summary>
        /// Admins see every screen. Other users see a screen only when its text equals the name of
        /// one of their applied rules, ignoring case; for example, a rule named "ABC" grants a
        /// screen whose text is "abc".
        /// </summary>
        private void ListarTelasPorUsuario()
        {
            if (this.UsuarioLogado.Tipo == EnumUserType.Admin
                || this.UsuarioLogado.Usuario.IsAdmin)
            {
                this.Telas = EnumHelper.GetList<EnumTela>();
            }

            else
            {
                var regras = ListarRegrasPorUsuario();
                var enuns = EnumHelper.GetList<EnumTela>();
                var acessos = new List<UDataItem>();

                foreach (var e in enuns)
                {
                    if (regras.Select(x => x.Nome.ToLower())
                        .Contains(e.Text.ToLower()))
                        acessos.Add(e);
                }

                this.Telas = acessos;
            }
        }

        #endregion

        #region Events


        protected void Page_Load(object sender, EventArgs e)
        {
            // Later postbacks rely on the persisted Telas and Arquivos, so the load runs only on
            // the first request.
            if (!this.IsPostBack)
            {
                ListarTelasPorUsuario();
                CarregarDados();
            }
        }

        protected void cbxTela_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = this.Telas;
        }

        protected void cbxTela_ValueChanged(object sender, EventArgs e)
        {
            // A new screen starts with no selection, so the form is locked until an item is
            // picked.
            IdSelecionado = 0;
            this.CarregarArquivos();
        }

        protected void btnSelecionar_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            IdSelecionado = e.CommandArgument.AsInt();
            this.AtualizarSelecionado();
        }

        protected void tltTeste_DataIniting(object sender, DataInitEventArgs e)
        {
            var entity = (PTArquivo)e.NewValue;
            entity.IsExibir = true;
        }

        /// <summary>
        /// Supplies only the non-file entries, meaning the items.
        /// </summary>
        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = this.Arquivos.Where(x => x.IsDados == false).ToList();
        }

        protected void gvwArquivo_DataSearch(object sender, SearchEventArgs e)
        {
            // The grid lists files of the selected item, hiding entries marked Excluido.
            e.DataSource = this.Arquivos
                .Where(x => x.IdPai == Pai.Id && x.IsDados
                && !(x.Acao == Foundation.Core.EnumTipoAcao.Excluido));
        }

        /// <summary>
        /// Any command other than these two is ignored.
        /// </summary>
        protected void gvwArquivo_DataCommand(object sender, DataCommandEventArgs e)
        {
            var id = e.KeyValue.AsInt();

            switch (e.CommandName)
            {
                case "EXCLUIR":
                    this.ExcluirArquivo(id);
                    break;
                case "EDITAR":
                    this.EditarArquivo(id);
                    break;
            }
        }

        /// <summary>
        /// For a file row, or an item that has non-file children, the first control of each data
        /// cell is removed. As a result only leaf items keep it.
        /// </summary>
        protected void tltTeste_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            var entity = e.Value.CastAs<PTArquivo>(new PTArquivo());

            if (entity.Filhos.Any(x => x.IsDados == false) || entity.IsDados == true)
            {
                foreach (var item in e.Row.Cells)
                {
                    if (item.IsOfType<DevExpress.Web.ASPxTreeList.Internal.TreeListDataCell>())
                    {
                        var cell = item.CastAs<DevExpress.Web.ASPxTreeList.Internal.TreeListDataCell>();
                        cell.Controls.RemoveAt(0);
                    }
                }
            }
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            // IdArquivo 0 means add, which needs a completed upload first. Any other value updates
            // the summary of the file being edited.
            if (IdArquivo == 0)
            {
                if (String.IsNullOrEmpty(this.FileName))
                {
                    this.ExibeMensagem(Foundation.Core.EnumTipoResultado.Alerta,
                        "É necessário selecionar um arquivo.");
                    return;
                }

                this.AdicionarArquivo();
            }
            else
            {
                var arquivo = this.Arquivos
                    .Where(x => x.Id == IdArquivo)
                    .FirstOrDefault();

                // Flags the entry as changed so the facade updates it. Resetting IdArquivo makes
                // the next save add again.
                arquivo.Acao = Foundation.Core.EnumTipoAcao.Alterado;
                arquivo.Resumo = this.txtResumo.Text;

                this.IdArquivo = 0;
            }

            this.Salvar();
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            this.uplArquivo.Show();
        }
        /// <summary>
        /// Runs when the upload finishes; the name and bytes are persisted so they are still there
        /// when Save is clicked in a later request.
        /// </summary>
        protected void uplArquivo_UploadComplete(object sender, UploadCompleteEventArgs e)
        {
            this.FileName = e.File.FileName;
            this.Bytes = e.File.Content.GetBytes();
        }

        /// <summary>
        /// Shows the stored file name once the upload has completed.
        /// </summary>
        protected void uplArquivo_UploadCompleted(object sender, UploadCompletedEventArgs e)
        {
            this.txtArquivo.Text = this.FileName;
        }


        /// <summary>
        /// Clears the pending upload and any edit in progress without reloading the list.
        /// </summary>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Limpar();
        }

        #endregion
    }
}
