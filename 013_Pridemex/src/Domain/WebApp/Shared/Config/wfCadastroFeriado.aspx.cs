/*
 * Code-behind for a page that records special dates (with a name, description, type and optional
 * time range) for the day chosen in the filter control. The grid lists entries for that day;
 * selecting a row fetches the entry through the facade and fills the form, Salvar copies the form
 * back and saves it, and deletion runs only after a confirmation callback. The Data property holds
 * the entry being edited and is shared by every handler. Limpar resets the form and reruns the
 * grid search.
 */
using System;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Domain.WebApp.Shared.Config
{
    public partial class wfCadastroFeriado : MainPage
    {
        [Persist]
        [CheckNull]
        public DataEspecial Data
        {
            get;
            set;
        }

        #region Métodos

        private void Salvar()
        {
            // Only the day part of the filter is kept, so the chosen times are added to midnight
            // of that day.
            var data = dteFiltro.Date.Date;
            var horaDe = tmeHoraDe.DateTime.TimeOfDay;
            var horaAte = tmeHoraAte.DateTime.TimeOfDay;

            // With the time box checked, a filter day plus 08:30 gives that day at 08:30, and
            // HoraFim gets the end time. Unchecked, the start is midnight of the day and HoraFim
            // is null.
            Data.HoraInicio = ckbHora.Checked ? (data + horaDe) : data;
            Data.HoraFim = ckbHora.Checked ? ConvertHelper.ToNDateTime(data + horaAte) : null;
            Data.Nome = ConvertHelper.ToString(txtNome.Value);
            Data.Descricao = ConvertHelper.ToString(txtDescricao.Value);
            Data.Tipo = EnumHelper.GetEnum<EnumTipoDataEspecial>(ddlTipo.SelectedValue);

            var facade = DomainFactory.Current.GetDataEspecial();
            facade.Salvar(this.Data);
            ExibeMensagem(facade.Resultado, true);

            // The form is cleared only on success, so a failed save keeps the user's input for
            // correction.
            if (facade.Resultado.IsSucesso)
            {
                Limpar();
            }
        }

        private void Limpar()
        {
            Data = null;
            txtDescricao.Value = null;
            txtNome.Value = null;
            ddlTipo.SelectedValue = null;
            ckbHora.Checked = false;
            liHora.Visible = false;
            tmeHoraAte.Value = null;
            tmeHoraDe.Value = null;

            // Refreshing the grid calls grvDataEspecial_DataSearch, which lists entries for the
            // current filter date.
            grvDataEspecial.RaiseDataSearch();
        }

        private void Carregar()
        {
            // Loads the form only for an entry with a positive Id. Otherwise the form is left as
            // it is.
            if (Data.Id > 0)
            {
                txtNome.Value = Data.Nome;
                txtDescricao.Value = Data.Descricao;
                ddlTipo.SelectedValue = Data.Tipo;
                // The time section is shown only when both HoraInicioReal and HoraFim are set. The
                // start input is then filled from HoraInicio.
                if (Data.HoraInicioReal.IsNotNull() && Data.HoraFim.IsNotNull())
                {
                    ckbHora.Checked = true;
                    liHora.Visible = true;
                    tmeHoraDe.Value = Data.HoraInicio;
                    tmeHoraAte.Value = Data.HoraFim;
                }
                else
                {
                    ckbHora.Checked = false;
                    liHora.Visible = false;
                }
            }
        }

        private void Excluir(Int32 id)
        {
            Limpar();
            Data.Id = id;
            // The overload below is passed as the callback, so the delete runs only after
            // confirmation. Data.Id carries the row's id between the two calls.
            this.ExibeMensagemConfirmacao(DomainMessages.ConfirmarExclusao, Excluir);
        }

        private void Excluir(object sender, MessageEventArgs e)
        {
            var facade = DomainFactory.Current.GetDataEspecial();
            facade.Excluir(this.Data.Id);
            this.ExibeMensagem(facade.Resultado, true);
            Limpar();
        }

        #endregion

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Binding triggers ddlTipo_DataSearch to fill the type list with the enum values.
                ddlTipo.DataBind();
                liHora.Visible = false;
            }
        }

        protected void ddlTipo_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetList<EnumTipoDataEspecial>();
        }

        protected void grvDataEspecial_DataSearch(object sender, SearchEventArgs e)
        {
            var data = dteFiltro.Date;

            var facade = DomainFactory.Current.GetDataEspecial();
            e.DataSource = facade.ListarPorData(data);
            ExibeMensagem(facade.Resultado, false);
        }

        protected void grvDataEspecial_DataSelecting(object sender, DataSelectEventArgs e)
        {
            var id = e.KeyValue.AsInt();

            var facade = DomainFactory.Current.GetDataEspecial();
            Data = facade.Obter(id);
            ExibeMensagem(facade.Resultado, false);

            Carregar();
        }

        protected void grvDataEspecial_DataDeleting(object sender, DataDeleteEventArgs e)
        {
            var id = e.KeyValue.AsInt();
            Excluir(id);
        }

        protected void dteFiltro_ValueChanged(object sender, EventArgs e)
        {
            // Changing the filter date discards any edit and reloads the grid for the new day.
            Limpar();
        }

        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Limpar();
        }

        protected void ckbHora_CheckedChanged(object sender, EventArgs e)
        {
            // Only visibility changes here. Salvar reads ckbHora.Checked to decide whether times
            // are stored.
            liHora.Visible = ckbHora.Checked;
        }
        #endregion

    }
}
